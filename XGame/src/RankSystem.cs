/*
 * Stores each rank list by type as it arrives and redraws Panel_Rank if it is open. GetRanks
 * returns a new empty list for a type not yet received, so callers never get null. The enum values
 * are the ints sent in requests and received in replies.
 */
using System.Collections.Generic;

/// <summary>
/// The rank lists (most chips, most wins), asked for when Panel_Rank shows one.
/// </summary>
public class RankSystem : KernelSystem
{
    public enum ERankType
    {
        Chips = 1,
        Win = 2,
    }

    public Dictionary<ERankType, List<RankInfo>> Ranks = new Dictionary<ERankType, List<RankInfo>>();

    public override bool Init() { return true; }
    public override void OnQuit() { }
    public override void OnUpdate(float timespan) { }

    public override void Clear()
    {
        Ranks.Clear();
    }

    public List<RankInfo> GetRanks(ERankType type)
    {
        List<RankInfo> list;
        return Ranks.TryGetValue(type, out list) ? list : new List<RankInfo>();
    }

    public void C2GReqRankList(ERankType type)
    {
        GameApp.Client.Send2Game(new C2GReqRankListMessage { RankType = (int)type });
    }

    public void G2CSendRankList(G2CSendRankListMessage msg)
    {
        // A null list is stored as empty. A RankType outside the enum is still stored under its
        // cast value.
        Ranks[(ERankType)msg.RankType] = msg.Ranks ?? new List<RankInfo>();
        Panel_Rank panel;
        if (GameApp.Gui.IsOpenUI<Panel_Rank>("Panel_Rank", out panel))
        {
            panel.UpdateList();
        }
    }
}
