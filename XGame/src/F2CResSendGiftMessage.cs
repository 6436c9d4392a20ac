using System.Collections.Generic;

/// <summary>
/// F2C返回赠送的礼物
/// </summary>
public class F2CResSendGiftMessage: XDatagramMessage
{
        /// <summary>
        /// 0x1405 must match the id this class is registered under in
        /// TxinteractionSystemMessagePool.
        /// </summary>
        public override short MessageId { get { return 0x1405; } }

	/// <summary>
	/// 发起方id
	/// </summary>
	public  long    SourceId;

	/// <summary>
	/// 礼物id
	/// </summary>
	public  int    GiftId;

	/// <summary>
	/// 接收方id 0为全体
	/// </summary>
	public  List<long>  TargetIds = new List<long>();

	/// <summary>
	/// Read order mirrors Serialize: source, gift, then the target list, whose length framing comes
	/// from the reader and writer.
	/// </summary>
	public override void Deserialize(XDatagramReader r)
	{
	 r.Read(out SourceId);

	 r.Read(out GiftId);

	 r.Read(out TargetIds);

	}

	public override void Serialize(XDatagramWriter w)
	{
	 w.Write(SourceId);

	 w.Write(GiftId);

	 w.Write(TargetIds);

	}
}
