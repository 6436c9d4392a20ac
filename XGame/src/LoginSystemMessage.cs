/// <summary>
///     协议号内容类   1024 * 0 代表 0 模块号段内容
/// </summary>
public class C2GLoginGameMessage : XDatagramMessage
{
    public const short OP = 512; // 1024 * 0 + 512
    public override short MessageId { get { return OP; } }
    public string Account;
    public string Password;
    public string ChanelType;
    /// <summary>
    /// Filled from Application.platform cast to int, so it carries Unity's RuntimePlatform enum
    /// value.
    /// </summary>
    public int DriPlatform;
    /// <summary>
    /// Filled from XLocale.Language cast to int.
    /// </summary>
    public int Lang;
    /// <summary>
    /// LoginSystem leaves this null when the caller passes no value.
    /// </summary>
    public string Param;
    /// <summary>
    /// Reads fields in exactly the order Serialize writes them; changing one side without the
    /// other, or without the server, misaligns every later field.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Account);
        r.Read(out Password);
        r.Read(out ChanelType);
        r.Read(out DriPlatform);
        r.Read(out Lang);
        r.Read(out Param);
    }
    /// <summary>
    /// The wire order is set here, not by the order of the object initializer in LoginSystem.
    /// </summary>
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Account);
        w.Write(Password);
        w.Write(ChanelType);
        w.Write(DriPlatform);
        w.Write(Lang);
        w.Write(Param);
    }
}
public class G2CLoginGameResultMessage : XDatagramMessage
{
    public const short OP = 513; // 1024 * 0 + 513
    public override short MessageId { get { return OP; } }
    /// <summary>
    /// Passed unchanged to SDKHelper.LoginResult.
    /// </summary>
    public sbyte ErrorId;
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out ErrorId);
    }
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ErrorId);
    }
}
public class G2CNotifyNewPlayerInputNameMessage : XDatagramMessage
{
    public const short OP = 517; // 1024 * 0 + 517
    public override short MessageId { get { return OP; } }
    /// <summary>
    /// LoginSystem copies this into Panel_CreateName.AccountId.
    /// </summary>
    public long AccountId;
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out AccountId);
    }
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(AccountId);
    }
}

public class C2GReqCheckNameMessage : XDatagramMessage
{
    public const short OP = 518; // 1024 * 0 + 518
    public override short MessageId { get { return OP; } }
    public long AccountId;
    public string NickName;
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out AccountId);
        r.Read(out NickName); 
    }
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(AccountId);
        w.Write(NickName);
    }
}
public class G2CResCheckNameResultMessage : XDatagramMessage
{
    public const short OP = 519; // 1024 * 0 + 519
    public override short MessageId { get { return OP; } }
    /// <summary>
    /// LoginSystem treats 0 as accepted and shows any other value inside a localized notice.
    /// </summary>
    public int Result;
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out Result);
    }
    public override void Serialize(XDatagramWriter w)
    {
        w.Write(Result);
    }
}
