/// <summary>
/// C2F请求发送自定义语句
/// </summary>
public class C2FReqSendMySentenceMessage: XDatagramMessage
{
	/// <summary>
	/// 内容
	/// </summary>
	public  string    Content;

	public override short MessageId { get { return 0x1402; } }

	/// <summary>
	/// Deserialize and Serialize each handle only Content, so any field added later must be read
	/// and written in the same order.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
	 r.Read(out Content);

	}

	public override void Serialize(XDatagramWriter w)
	{
	 w.Write(Content);

	}
}
