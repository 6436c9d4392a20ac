/// <summary>
/// F2C返回用户自定义语句
/// </summary>
public class F2CResSendMySentenceMessage: XDatagramMessage
{
        /// <summary>
        /// 0x1403 is the reply to request 0x1402 and must match the id passed to RegisterMessage in
        /// TxinteractionSystemMessagePool.
        /// </summary>
        public override short MessageId { get { return 0x1403; } }

	/// <summary>
	/// Id
	/// </summary>
	public  long    SourceId;

	/// <summary>
	/// 昵称
	/// </summary>
	public  string    SourceName;

	/// <summary>
	/// 内容
	/// </summary>
	public  string    Content;

	/// <summary>
	/// Fields are read in the same order Serialize writes them (id, name, content); changing either
	/// side alone misreads every later field.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
	 r.Read(out SourceId);

	 r.Read(out SourceName);

	 r.Read(out Content);

	}

	public override void Serialize(XDatagramWriter w)
	{
	 w.Write(SourceId);

	 w.Write(SourceName);

	 w.Write(Content);

	}
}
