/*
 * Carries Texas Hold'em traffic between the client and two servers. Table lookup and ticket info
 * go to the game server, and betting, chip exchange, dash, dealer tips and show-card choices go to
 * the room server. Incoming table messages feed Panel_TexasTable. Only the table-info message
 * opens that panel and sets its mode, so other table updates are lost until that message has
 * arrived. Knockout and championship results build an XTable with keys such as Model, No,
 * RewardChip and IsTie for the win panel, or call the lose panel directly. Ticket info is fetched
 * on entering the game and kept in ChampionTickets.
 */
using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Client side of Texas Hold'em messaging. C2G/C2F methods send to the game or room server. G2C/F2C
/// handlers apply replies and mostly do nothing unless the table panel is open.
/// </summary>
public class TexasPokerSystem : KernelSystem
{
    /// <summary>
    /// Each ticket reply swaps in a whole new dictionary rather than merging, so a stage left out
    /// of a later reply is gone from the map.
    /// </summary>
    public Dictionary<int, ChampionTicketInfo> ChampionTickets { get; private set; }

    public override void Clear()
    {
    }

    /// <summary>
    /// There is nothing to set up, so initialisation always reports success.
    /// </summary>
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

    public override void OnEnterGame()
    {
        base.OnEnterGame();

        // Ticket info is asked for on every entry into the game, so ChampionTickets stays null
        // until the reply comes.
        this.C2GReqChampionTicketInfo();
    }

    public void C2GFindUsableTXPokerTable(int txType, int tableStage, int seatCapacity)
    {
        // The three arguments are copied into the message now, and the lambda below sends that
        // same message object later.
        C2GFindUsableTXPokerTableMessage msg = new C2GFindUsableTXPokerTableMessage();
        msg.TxType = txType;
        msg.TableStage = tableStage;
        msg.SeatCapacity = seatCapacity;
        Panel_WaitingTips panel = GameApp.Gui.OpenUI<Panel_WaitingTips>("Panel_WaitingTips");
        // The find request is sent through the waiting panel rather than at once; its timing
        // arguments belong to ShowTime.
        panel.ShowTime(() =>
        {
            GameApp.Client.Send2Game(msg);
        }, 1.5d, 10);
    }

    /// <summary>
    /// type is a TexasPokerOperation cast to int. raise is the chip amount, which the betting
    /// widget fills from its slider value when it sends a Raise.
    /// </summary>
    public void C2FTXPokerOperation(int type, long raise)
    {
        C2FTXPokerOperationMessage msg = new C2FTXPokerOperationMessage();
        msg.Type = type;
        msg.Raise = raise;
        GameApp.Client.Send2Room(msg);
    }

    public void F2CUpdatePotTurnInfos(F2CUpdatePotTurnInfosMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            // Pot updates go to the panel as a list, and nothing is kept here.
            panel.AddPots(msg.PotInfos);
        }
    }

    public void F2CSendGameResult(F2CSendGameResultMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.SendGameResult(msg.DistributionResults,msg.ParticipatorInfos);
        }

    }

    public void F2CSendTxTableInfos(F2CSendTxTableInfosMessage msg)
    {
        Panel_TexasTable panel;
        // Table info is the only table message that opens the panel. The mode is set only when
        // opening, and a later table info keeps the existing mode.
        if (!GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel = GameApp.Gui.OpenUI<Panel_TexasTable>("Panel_TexasTable");
            // The model comes from casting the raw message type. Stage, turn and turn interval are
            // given to the panel only here.
            panel.SetModel((TexasPokerModel)msg.Type,msg.Stage,msg.Turn,msg.TurnInterval);
        }
        // The -1 wait is passed when no blind change is pending; big blind updates pass the real
        // wait in seconds.
        panel.UpdateBigBlind(msg.BigBlind, -1);
        // Seats, cards and pots from this same message are applied after the blind and before the
        // banker index is set.
        panel.SendTableInfo(msg.SeatInfos, msg.PokerInfos, msg.PotInfos);
        panel.UpdateBanker(msg.DIndex);
        
    }
    

    public void F2CAddSeatInfo(F2CAddSeatInfoMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.UpdateSeatInfo(msg.SeatInfo);
        }
    }

    public void F2CRemoveSeatInfo(F2CRemoveSeatInfoMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.RemoveSeatPlayer(msg.Index);
        }
    }

    /// <summary>
    /// Every knockout rank opens the win panel, with no split into win and lose as in the
    /// championship handler. It opens even when the table panel is closed.
    /// </summary>
    public void G2CSendKnockOutRank(G2CSendKnockOutRankMessage msg)
    {
        XTable table = new XTable();
        table["Model"] = TexasPokerModel.Knockout;
        table["No"] = msg.KnockOutRank;
        table["RewardChip"] = msg.Awards;
        table["IsTie"] = msg.IsTie;
        GameApp.Gui.OpenUI<Panel_WinMatch>("Panel_WinMatch", table);
    }

    public void F2CUpdateBigBlind(F2CUpdateBigBlindMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            // Unlike the table-info path, this passes the real wait in seconds until the blind
            // changes.
            panel.UpdateBigBlind(msg.NowBigBlind, msg.WaitSecToChange);
        }
    }

    public void F2CSendRemainSeatSize(F2CSendRemainSeatSizeMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable",out panel))
        {
            // Zero seats left closes the waiting panel. Only knockout and championship tables show
            // the remaining-player wait.
            if (msg.RemainSeatSize == 0)
            {
                // This closes the wait panel by name, and does nothing more if the panel was not
                // open.
                GameApp.Gui.CloseUI("Panel_WaitMachBegin");
            }
            else if (panel.TableData.Model.Value == TexasPokerModel.Knockout || 
                     panel.TableData.Model.Value == TexasPokerModel.Championship)
            {
                Panel_WaitMachBegin wait = GameApp.Gui.OpenUI<Panel_WaitMachBegin>("Panel_WaitMachBegin");
                // The wait panel takes model, level and turn from the open table's data, so it
                // shows the table the player sits at.
                wait.SetMatchInfo(panel.TableData.Model.Value, panel.TableData.Level.Value, panel.TableData.Turn.Value);
                wait.UpdatePlayerNumber(msg.RemainSeatSize);
            }
        }
    }

    public void F2CDashSuccess(F2CDashSuccessMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            // This is the reply to C2FDash. The panel switches tables locally after the server
            // confirms.
            panel.ChangeTable();
        }
    }
    
    public void G2CSendchampionRank(G2CSendchampionRankMessage msg)
    {
        // Only turn 2 with rank 1 to 3 counts as a win. Every other result opens the lose panel,
        // and IsTie is read there as 1 meaning tie.
        bool isChampion = msg.TurnNo == 2 && msg.ChampionRank < 4;
        if (isChampion)
        {
            XTable table = new XTable();
            table["Model"] = TexasPokerModel.Championship; 
            table["No"] = msg.ChampionRank; 
            table["RewardChip"] = msg.ChipAwards; 
            table["IsTie"] = msg.IsTie; 
            // Gold fields go only to the win panel, and the lose panel receives GoldenNum but not
            // GoldenAwards.
            table["RewardGold"] = msg.GoldenAwards; 
            table["TotalGold"] = msg.GoldenNum;
            table["Turn"] = msg.TurnNo;
            GameApp.Gui.OpenUI<Panel_WinMatch>("Panel_WinMatch", table);
        }
        else
        {
            Panel_LoseMatch losePanel = GameApp.Gui.OpenUI<Panel_LoseMatch>("Panel_LoseMatch");
            // The Unity object test skips a missing or destroyed panel.
            if (losePanel)
            {
                losePanel.SetNoInfo(msg.TableStage,msg.TurnNo,msg.ChampionRank,msg.ChipAwards,msg.GoldenNum,msg.IsTie == 1);
            }
        }
    }

    public void C2GBuySecondTurnTicket( ChampionTicketInfo ticketInfo)
    {
        // Buying a ticket sends no server message here. It hands the ticket's item, product and
        // cash to the payment helper under the Champion recharge type.
        SDKHelper.Pay(RechargeSystem.ERechargeType.Champion, ticketInfo.ItemId, ticketInfo.ProductId, ticketInfo.Cash);
    }
    
    public void F2CNoticeNotEnoughChips(F2CNoticeNotEnoughChipsMessage msg)
    {
        // Opens chip selection only once while it is already open.
        if (!GameApp.Gui.IsOpenUI("Panel_SelectChip"))
        {
            Panel_SelectChip select = GameApp.Gui.OpenUI<Panel_SelectChip>("Panel_SelectChip");
            select.SetModelInfo(msg.Stage);
        }
    }

    /// <summary>
    /// isAuto is passed as an int flag, exactly as given.
    /// </summary>
    public void C2FExchangeChips(long chipsNum,int isAuto)
    {
        C2FExchangeChipsMessage msg = new C2FExchangeChipsMessage
        {
            ChipsNum = chipsNum,
            IsAuto = isAuto,
        };
        GameApp.Client.Send2Room(msg);
    }
    
    /// <summary>
    /// The message has no fields. The server answers with F2CDashSuccess when the change succeeds.
    /// </summary>
    public void C2FDash()
    {
        C2FDashMessage msg = new C2FDashMessage();
        GameApp.Client.Send2Room(msg);
    }

    public void F2CTxUpdateTableProgress(F2CTxUpdateTableProgressMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            // The raw state is cast to TexasPokerTableProgress with no range check.
            panel.UpdateProgress((TexasPokerTableProgress) msg.State);
        }
    }
    
    public void F2CTxSendTurnChange(F2CTxSendTurnChangeMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.SendTurnChange(msg.SeatNo, msg.RemainTime);
        }
    }

    public void F2CTxNotifyChipChange(F2CTxNotifyChipChangeMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            // Operate is cast to TexasPokerOperation, the same enum the client sends in
            // C2FTXPokerOperation.
            panel.NotifyChipChange((TexasPokerOperation) msg.Operate , msg.ChipInfo);
        }
    }

    public void F2CTxSendPokerInfos(F2CTxSendPokerInfosMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.SendPokerInfos(msg.PokerInfos,true);
        }
    }
    
    public void F2CNoticeGameStart(F2CNoticeGameStartMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.UpdateBanker(msg.BankerIndex);
            // The start sound plays only when the table panel is open, together with the banker
            // update.
            GameAudio.Play(GlobalConstValue.AudioConfigID_12);
        }
    }

    public void F2CNoticeGameEnd(F2CNoticeGameEndMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.OneRoundGameEnd();
        }
    }

    /// <summary>
    /// The server's answer comes back as F2CSendRewardDealerResult, which carries the seat and the
    /// amount.
    /// </summary>
    public void C2FReqRewardDealer()
    {
        C2FReqRewardDealerMessage msg = new C2FReqRewardDealerMessage();
        GameApp.Client.Send2Room(msg);
    }

    public void F2CSendRewardDealerResult(F2CSendRewardDealerResultMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.RewardDealer(msg.SeatNo,msg.RewardNum);
        }
    }
    
    public void F2CSendChangeShowCardResult(F2CSendChangeShowCardResultMessage msg)
    {
    }

    /// <summary>
    /// The player is found by id here, unlike the seat-number keyed updates.
    /// </summary>
    public void F2CUpdatePlayerState(F2CUpdatePlayerStateMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            // CurState is cast to PlayerState with no range check.
            panel.UpdatePlayerState(msg.PlayerId,(PlayerState) msg.CurState);
        }
    }

    public void F2CSendGameResultByRank(F2CSendGameResultByRankMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.SendGameResultByRank(msg.Ranks,msg.Participators,msg.Exp);
        }
    }

    /// <summary>
    /// showHandCards is sent unchanged as a long. Its reply handler, F2CSendChangeShowCardResult,
    /// applies nothing.
    /// </summary>
    public void C2FReqChangeShowCardAfterFold(long showHandCards)
    {
        C2FReqChangeShowCardAfterFoldMessage msg = new C2FReqChangeShowCardAfterFoldMessage()
        {
            ShowHandCards = showHandCards
        };
        GameApp.Client.Send2Room(msg);
    }
    public void F2CUpdatePlayerBriefSeatInfo(F2CUpdatePlayerBriefSeatInfoMessage msg)
    {
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel))
        {
            panel.UpdateBriefSeatInfo(msg.SeatNo,msg.BriefSeatInfo);
        }
    }
    
    public void F2CNotifyCanShowDown(F2CNotifyCanShowDownMessage msg)
    {
        Panel_TexasTable panel;
        SeatPlayerModel model;
        // The handler needs both the open table and seat data for the player's own seat. If either
        // is missing, the message is dropped.
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out panel) && panel.TableData.TryGetSeatInfoData(panel.TableData.MySeatNo.Value,out model))
        {
            var cards = TexasPoker.ParseSByte(msg.CurShowDown);
            // An empty list hides both hole cards with -1. Any other list is read as two cards, so
            // one card would throw.
            if (cards.Count == 0)
            {
                model.EyesState[0] = -1;
                model.EyesState[1] = -1;
            }
            else
            {
                model.EyesState[0] = cards[0];
                model.EyesState[1] = cards[1];
            }
            
                
            // ShowEyes is set true even when both cards are -1, so the panel gets the hidden state
            // through EyesState rather than through ShowEyes.
            model.ShowEyes.Value = true;
        }
        
    }

    /// <summary>
    /// The reply is handled by G2CResChampionTicketInfo, which fills ChampionTickets.
    /// </summary>
    public void C2GReqChampionTicketInfo()
    {
        C2GReqChampionTicketInfoMessage msg = new C2GReqChampionTicketInfoMessage();
        GameApp.Client.Send2Game(msg);
    }

    public void G2CResChampionTicketInfo(G2CResChampionTicketInfoMessage msg)
    {
        // Keyed by Stage; two tickets with the same stage make ToDictionary throw.
        ChampionTickets = msg.ChampionTicket.ToDictionary(v => v.Stage);
    }
}
