/// <summary>
/// Sends like requests to the game server and hands like results to the player-info panel; its
/// lifecycle overrides do nothing.
/// </summary>
public class LikeSystem : KernelSystem
{   
    /// <summary>
    /// 点赞
    /// </summary>
    /// <param name="playerId"></param>
    public void C2GReqLikeSomeone(long playerId)
    {
        C2GReqLikeSomeoneMessage msg = new C2GReqLikeSomeoneMessage
        {
            Liked = playerId,
        };
        GameApp.Client.Send2Game(msg);
    }
    /// <summary>
    /// 获得赞数更新
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendLikeResult(G2CSendLikeResultMessage msg)
    {
        Panel_PlayerInfo ui;
        // If the player-info panel is not open, the result is dropped rather than kept for later.
        if (GameApp.Gui.IsOpenUI<Panel_PlayerInfo>("Panel_PlayerInfo", out ui))
        {
            ui.ReceiveAddLike(msg.Liked);
        }
    }
    public override void Clear()
    {
         
    }

    public override bool Init()
    {
       
        return true;
    }

    public override void OnQuit()
    {
         
    }

    public override void OnUpdate(float timespan)
    {
          
    }
}
