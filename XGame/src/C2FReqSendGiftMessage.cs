/// <summary>
/// C2F请求送礼
/// </summary>
public class C2FReqSendGiftMessage: XDatagramMessage
{
	/// <summary>
	/// 礼物id
	/// </summary>
	public  int    GiftId;

	/// <summary>
	/// 对方id 0为全体
	/// </summary>
	public  long    TargetId;

	/// <summary>
	/// Request 0x1404; its reply 0x1405 is registered with F2CResSendGiftMessage.
	/// </summary>
	public override short MessageId { get { return 0x1404; } }

	public override void Deserialize(XDatagramReader r)
	{
	 r.Read(out GiftId);

	 r.Read(out TargetId);

	}

	/// <summary>
	/// GiftId is written before TargetId; Deserialize must read them in that same order.
	/// </summary>
	public override void Serialize(XDatagramWriter w)
	{
	 w.Write(GiftId);

	 w.Write(TargetId);

	}
}
