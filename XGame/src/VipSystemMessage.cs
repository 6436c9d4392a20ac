/*
 * Defines the five VIP network messages and registers the incoming ones. The two client requests,
 * 4608 for panel info and 4611 for claiming the reward, carry no payload. Message 4609 carries
 * level and points, 4610 carries reward amount and remaining days, and 4612 is an empty claim
 * result. The order of fields in Serialize and Deserialize is the wire layout, so both sides must
 * read and write them in the same order. VipSystemMessagePool registers only the three
 * server-to-client messages with their VipSystemHandler callbacks.
 */
using XNetwork;

/// <summary>
/// 请求Vip界面信息
/// </summary>
public class C2GReqPlayerVipInfoPanelMessage : XDatagramMessage
{
    public override short MessageId
    {
        get
        {
            return 4608;
        }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}

/// <summary>
/// Vip界面信息返回
/// </summary>
public class G2CSendPlayerVipInfoPanelMessage : XDatagramMessage
{
    public int CurrLevel;
    public int Point;

    public override short MessageId
    {
        get
        {
            return 4609;
        }
    }

    /// <summary>
    /// Reads CurrLevel then Point, the same order Serialize writes them.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out CurrLevel);
        r.Read(out Point);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(CurrLevel);
        w.Write(Point);
    }
}

/// <summary>
/// 每日Vip返奖信息
/// </summary>
public class G2CSendVipCardRewardMessage : XDatagramMessage
{
    public long ReturnCount;
    public int RemainDays;

    public override short MessageId
    {
        get
        {
            return 4610;
        }
    }

    /// <summary>
    /// Reads a long amount followed by an int day count; reversing them would misread the payload.
    /// </summary>
    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out ReturnCount);
        r.Read(out RemainDays);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(ReturnCount);
        w.Write(RemainDays);
    }
}

/// <summary>
/// 请求领取Vip返奖
/// </summary>
public class C2GReqReceiveVipCardRewardMessage : XDatagramMessage
{
    public override short MessageId
    {
        get
        {
            return 4611;
        }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}

/// <summary>
/// 领取Vip返奖结果
/// </summary>
public class G2CSendReceiveVipResultMessage : XDatagramMessage
{
    public override short MessageId
    {
        get
        {
            return 4612;
        }
    }

    public override void Deserialize(XDatagramReader r)
    {
    }

    public override void Serialize(XDatagramWriter w)
    {
    }
}

/// <summary>
/// Vip系统消息注册
/// </summary>
public class VipSystemMessagePool : IMessagePool
{
    /// <summary>
    /// Only the incoming IDs get handlers; 4608 and 4611 are only sent.
    /// </summary>
    public void Register(XMessagePool pool)
    {
        // Each ID given here must equal that message's MessageId.
        pool.RegisterMessage<G2CSendPlayerVipInfoPanelMessage>(4609, VipSystemHandler.G2CSendPlayerVipInfoPanelHandler);
        pool.RegisterMessage<G2CSendVipCardRewardMessage>(4610, VipSystemHandler.G2CSendVipCardRewardHandler);
        pool.RegisterMessage<G2CSendReceiveVipResultMessage>(4612, VipSystemHandler.G2CSendReceiveVipResultHandler);
    }
}
