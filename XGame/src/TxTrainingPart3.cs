/*
 * Plays a scripted poker hand by feeding hand-built table messages into the client's own receive
 * path, as if a server had sent them. StartTraining launches TrainingLogic as a coroutine. The
 * coroutine alternates timed waits for the scripted opponents with WaitUntil pauses on the guide
 * panel's CanMoveNext, and it calls ContinueGuide each time the turn reaches the player. When the
 * script ends, it calls the training system's CompletedTraining, which calls this object's
 * CompletedTraining to open the examination panel. BreakTraining stops the coroutine, pushes a
 * leave-table message and closes the guide panel. TxTrainingTriger is a separate MonoBehaviour
 * that forwards TrigerNext to a UnityEvent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Part3 新手训练-流程
/// </summary>
public class TxTrainingPart3 : ITraining
{
    /// <summary>
    /// Handle of the running script; it is null while idle. StartTraining only launches when it is
    /// null, and BreakTraining resets it to null.
    /// </summary>
    private Coroutine m_Current;
    /// <summary>
    /// Guide panel opened by the script. Its CanMoveNext gates each of the player's steps, and
    /// BreakTraining closes it.
    /// </summary>
    private Panel_TxGuide m_PanelGuide;

    /// <summary>
    /// Part3 新手训练-逻辑
    /// </summary>
    private IEnumerator TrainingLogic()
    {
        // Seat numbers for the player (p1) and the four scripted opponents; they are not
        // contiguous, and the dealer index is set to p5, which is seat 7.
        int p1 = 0;
        int p2 = 1;
        int p3 = 2;
        int p4 = 4;
        int p5 = 7;
        // Seeds the table: every seat starts with 5000 chips and the big blind is 100. Seat p1
        // carries the player's own level, VIP, name and ID, while the opponents get ids -1 to -4
        // and integer Random.Range(1,50) levels, so 1 to 49.
        GameApp.Client.OnRecvMessage(new F2CSendTxTableInfosMessage()
        {
            DIndex = p5,
            Type = (int)TexasPokerModel.Normal,
            Turn = 0,
            TurnInterval = 10,
            Stage = 23,
            BigBlind = 100,
            SeatInfos = new List<SeatInfo>()
            {
                new SeatInfo() { ChipSum = 5000,PlayerIcon = "1",PlayerLevel = GameApp.MainPlayer.Level,VipLevel  = GameApp.MainPlayer.Vip,PlayerName = GameApp.MainPlayer.Name,PlayerId = GameApp.MainPlayer.ID,SeatNo=p1,Operate=(int)TexasPokerOperation.None,PlayerState=(int)PlayerState.Playing },
                new SeatInfo() { ChipSum = 5000,PlayerIcon = "2",PlayerLevel = Random.Range(1,50),VipLevel  = 1,PlayerName = XLocale.Lan(1301),PlayerId = -1,SeatNo=p2,Operate=(int)TexasPokerOperation.None,PlayerState=(int)PlayerState.Playing },
                new SeatInfo() { ChipSum = 5000,PlayerIcon = "4",PlayerLevel = Random.Range(1,50),VipLevel  = 1,PlayerName = XLocale.Lan(1302),PlayerId = -2,SeatNo=p3,Operate=(int)TexasPokerOperation.None,PlayerState=(int)PlayerState.Playing },
                new SeatInfo() { ChipSum = 5000,PlayerIcon = "3",PlayerLevel = Random.Range(1,50),VipLevel  = 1,PlayerName = XLocale.Lan(1303),PlayerId = -3,SeatNo=p4,Operate=(int)TexasPokerOperation.None,PlayerState=(int)PlayerState.Playing },
                new SeatInfo() { ChipSum = 5000,PlayerIcon = "65",PlayerLevel = Random.Range(1,50),VipLevel = 1,PlayerName = XLocale.Lan(1304),PlayerId = -4,SeatNo=p5,Operate=(int)TexasPokerOperation.None,PlayerState=(int)PlayerState.Playing },
            },
            PotInfos = new List<TxPotInfo>(),
            PokerInfos = new List<TxPokerInfo>(),
        });

        // Keeps the big blind at the same 100 that the table info set.
        GameApp.Client.OnRecvMessage(new F2CUpdateBigBlindMessage() { NowBigBlind = 100, WaitSecToChange = -1 });

        // Waits one frame after the setup messages, before the guide panel is opened.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.WAIT_FOR_START });
        yield return null;

        m_PanelGuide = GameApp.Gui.OpenUI<Panel_TxGuide>("Panel_TxGuide");
        // If the guide panel fails to open, the script breaks the whole training through the
        // training system, which calls this object's BreakTraining and clears the current
        // training.
        if (m_PanelGuide == null)
        {
            GameApp.TrainingSystem.BreakTraining();
            yield break;
        }
        // StartGuide(3) starts this part's guide. The table panel's TrainingProgress is also set
        // to 3, but only if that panel is already open.
        m_PanelGuide.StartGuide(3);
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out var panel))
        {
            panel.TableData.TrainingProgress.Value = 3;
        }

        //1.动画通知底牌位置
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // From here on, each player decision follows the same pattern: the script waits on
        // CanMoveNext, then plays the player's action itself.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.PRE_FLOP });

        //搞特殊处理
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Blind, ChipInfo = new TxPlayerChipInfo() { ChipBet = 50, ChipTotal = 4950, SeatNo = p1 } });
        // Blinds: p1 posts 50 and p2 posts 100, and each ChipTotal is 5000 minus that seat's bet.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Blind, ChipInfo = new TxPlayerChipInfo() { ChipBet = 100, ChipTotal = 4900, SeatNo = p2 } });

        // Deals the hand: seat 127 carries the board, which is empty at this point. Only p1 gets a
        // real card value; every opponent seat is sent the same 0xffff.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage()
        {
            PokerInfos = new List<TxPokerInfo>()
            {
                new TxPokerInfo(){SeatNo=127,Cards=0x0000,PokerState=0},//公共牌
                new TxPokerInfo(){SeatNo=p1,Cards=0x181C,PokerState=0},//底牌0
                new TxPokerInfo(){SeatNo=p2,Cards=0xffff,PokerState=0},//底牌1
                new TxPokerInfo(){SeatNo=p3,Cards=0xffff,PokerState=0},//底牌2
                new TxPokerInfo(){SeatNo=p4,Cards=0xffff,PokerState=0},//底牌3
                new TxPokerInfo(){SeatNo=p5,Cards=0xffff,PokerState=0},//底牌4
            }
        });

        yield return new WaitForSeconds(1.0f);

        //通知state可投注
        GameApp.Client.OnRecvMessage(new F2CUpdatePlayerStateMessage() { PlayerId = GameApp.MainPlayer.ID, CurState = (int)PlayerState.Playing });

        //2.通知开始投注动画
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.BETTING_ROUND_PRE_FLOP });

        // Pre-flop action starts at p3, after the blinds. Each opponent turn shows a 10-second
        // timer, waits 1.5 s, then calls 100, which leaves 4900.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p3 });
        yield return new WaitForSeconds(1.5f);
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 100, ChipTotal = 4900, SeatNo = p3 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p4 });
        yield return new WaitForSeconds(1.5f);
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 100, ChipTotal = 4900, SeatNo = p4 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p5 });
        yield return new WaitForSeconds(1.5f);
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 100, ChipTotal = 4900, SeatNo = p5 } });

        // The turn reaches the player, and ContinueGuide hands control to the guide panel until it
        // reports CanMoveNext.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p1 });
        m_PanelGuide.ContinueGuide();

        //3.选择BB跟注
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);
        // Plays the player's call for the panel: 100 bet with 4900 left, matching the other seats.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 100, ChipTotal = 4900, SeatNo = p1 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p2 });
        yield return new WaitForSeconds(1.5f);
        // After p2's call, all five seats have 100 in, so the next pot update shows 5 × 100 = 500.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 100, ChipTotal = 4900, SeatNo = p2 } });
        //发送投注边池
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage() { PotInfos = new List<TxPotInfo>() { new TxPotInfo() { PotId = 0, ChipSum = 500 } } });

        //4.翻牌圈
        yield return new WaitForSeconds(1.0f);
        // Flop: the progress state changes first, then the board value for seat 127 is sent.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.FLOP_ROUND });

        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage()
        {
            PokerInfos = new List<TxPokerInfo>()
            {
                new TxPokerInfo(){SeatNo=127,Cards=0x1A2E43,PokerState=0},//公共牌
            }
        });
        yield return new WaitForSeconds(1.5f);
        // Opens flop betting and gives the first turn to the player.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.BETTING_ROUND_FLOP_ROUND });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p1 });
        m_PanelGuide.ContinueGuide();

        //5.翻牌圈投注-》第一个check
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);
        // The player checks: ChipBet 0, and the stack stays at 4900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Check, ChipInfo = new TxPlayerChipInfo() { ChipBet = 0, ChipTotal = 4900, SeatNo = p1 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p2 });
        yield return new WaitForSeconds(1.5f);
        // p2 folds and keeps its 4900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Fold, ChipInfo = new TxPlayerChipInfo() { ChipBet = 0, ChipTotal = 4900, SeatNo = p2 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p3 });
        yield return new WaitForSeconds(1.5f);
        // p3 bets 500, dropping from 4900 to 4400. p4 then calls that amount and p5 folds, keeping
        // 4900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Raise, ChipInfo = new TxPlayerChipInfo() { ChipBet = 500, ChipTotal = 4400, SeatNo = p3 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p4 });
        yield return new WaitForSeconds(1.5f);
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 500, ChipTotal = 4400, SeatNo = p4 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p5 });
        yield return new WaitForSeconds(1.5f);
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Fold, ChipInfo = new TxPlayerChipInfo() { ChipBet = 0, ChipTotal = 4900, SeatNo = p5 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p1 });
        // With p2 and p5 out, the player faces the 500 bet.
        m_PanelGuide.ContinueGuide();

        //6.跟注
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);
        // The player calls 500 and is left with 4400.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 500, ChipTotal = 4400, SeatNo = p1 } });

        yield return new WaitForSeconds(1.0f);
        // Each pot update carries that round's bets: here 3 × 500 = 1500 from p1, p3 and p4.
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage() { PotInfos = new List<TxPotInfo>() { new TxPotInfo() { PotId = 0, ChipSum = 1500 } } });

        //7.转牌圈
        yield return new WaitForSeconds(1.0f);
        // Turn round: the state change and board update follow the same order as on the flop.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.TURN_ROUND });

        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage()
        {
            PokerInfos = new List<TxPokerInfo>()
            {
                new TxPokerInfo(){SeatNo=127,Cards=0x1B1A2E43,PokerState=0},//公共牌
            }
        });
        yield return new WaitForSeconds(1.0f);
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.BETTING_ROUND_TURN_ROUND });

        // The player acts first again on this street.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p1 });
        m_PanelGuide.ContinueGuide();

        //8.回合轮投注-》第一个check
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);
        // The player checks and keeps 4400.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Check, ChipInfo = new TxPlayerChipInfo() { ChipBet = 0, ChipTotal = 4400, SeatNo = p1 } });

        // p2 and p5 have folded, so the turn order goes p1, p3, p4.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p3 });
        yield return new WaitForSeconds(1.5f);
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Check, ChipInfo = new TxPlayerChipInfo() { ChipBet = 0, ChipTotal = 4400, SeatNo = p3 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p4 });
        yield return new WaitForSeconds(1.5f);
        // p4 bets 1000, dropping from 4400 to 3400.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Raise, ChipInfo = new TxPlayerChipInfo() { ChipBet = 1000, ChipTotal = 3400, SeatNo = p4 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p1 });
        m_PanelGuide.ContinueGuide();

        //9.跟注
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);
        // The player calls 1000 and is left with 3400. p3 then calls as well.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 1000, ChipTotal = 3400, SeatNo = p1 } });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p3 });
        yield return new WaitForSeconds(1.5f);
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Call, ChipInfo = new TxPlayerChipInfo() { ChipBet = 1000, ChipTotal = 3400, SeatNo = p3 } });
        //发送投注边池
        yield return new WaitForSeconds(1.0f);
        // This round's pot: 1000 each from p1, p3 and p4 = 3000.
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage() { PotInfos = new List<TxPotInfo>() { new TxPotInfo() { PotId = 0, ChipSum = 3000 } } });

        //10.河牌圈
        yield return new WaitForSeconds(1.0f);
        // River: state change, board update, then the player's turn.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.RIVER_ROUND });

        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage()
        {
            PokerInfos = new List<TxPokerInfo>()
            {
                new TxPokerInfo(){SeatNo=127,Cards=0x171B1A2E43,PokerState=0},//公共牌
            }
        });
        yield return new WaitForSeconds(1.5f);
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.BETTING_ROUND_RIVER_ROUND });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p1 });
        m_PanelGuide.ContinueGuide();

        //11.回合轮投注-》最后allin
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);
        // The player goes all in with the whole 3400 stack, leaving ChipTotal 0.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.AllIn, ChipInfo = new TxPlayerChipInfo() { ChipBet = 3400, ChipTotal = 0, SeatNo = p1 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p3 });
        yield return new WaitForSeconds(1.5f);
        // p3 folds and keeps 3400.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.Fold, ChipInfo = new TxPlayerChipInfo() { ChipBet = 0, ChipTotal = 3400, SeatNo = p3 } });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage() { RemainTime = 10, SeatNo = p4 });
        yield return new WaitForSeconds(1.5f);
        // p4 matches with its own 3400 stack.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage() { Operate = (int)TexasPokerOperation.AllIn, ChipInfo = new TxPlayerChipInfo() { ChipBet = 3400, ChipTotal = 0, SeatNo = p4 } });

        yield return new WaitForSeconds(1.0f);
        // Pot for the river: 3400 from each of the two all-in players = 6800.
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage() { PotInfos = new List<TxPotInfo>() { new TxPotInfo() { PotId = 0, ChipSum = 6800 } } });

        yield return new WaitForSeconds(1.0f);
        // Showdown: the two remaining hands are resent with PokerState 1. p1 shows the same value
        // it was dealt.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage()
        {
            PokerInfos = new List<TxPokerInfo>()
            {
                new TxPokerInfo(){SeatNo=p1,Cards=0x181C,PokerState=1},//底牌0
                new TxPokerInfo(){SeatNo=p4,Cards=0x4E3E,PokerState=1},//底牌1
            }
        });
        yield return new WaitForSeconds(1.0f);

        // Hands control back to the guide panel before the result is shown.
        m_PanelGuide.ContinueGuide();

        //12.游戏结束结算
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);
        // Clearing: the state changes, then the result is sent.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage() { State = (int)TexasPokerTableProgress.CLEARING });

        // The player takes the single pot, number 0, with 11800, which is the sum of the four pot
        // updates: 500 + 1500 + 3000 + 6800.
        GameApp.Client.OnRecvMessage(new F2CSendGameResultMessage()
        {
            DistributionResults = new List<PotDistributionResult>()
            {
                new PotDistributionResult() {PotNo = 0 , PlayerDistributionInfos = new List<PlayerDistributionInfo>() {new PlayerDistributionInfo() { PlayerId = GameApp.MainPlayer.ID,SeatNo = p1, ChipNum = 11800}} }
            }
        });

        yield return new WaitForSeconds(1.5f);
        // After the end notice, the script ends by going through the training system, which calls
        // this object's CompletedTraining and drops it as the current training.
        GameApp.Client.OnRecvMessage(new F2CNoticeGameEndMessage());
        //通知结束
        GameApp.TrainingSystem.CompletedTraining();

    }
    /// <summary>
    /// 开始训练
    /// </summary>
    public ITraining StartTraining()
    {
        // A second call while the script is running returns the same object without starting
        // another coroutine.
        if (m_Current == null)
        {
            m_Current = GameApp.EnterCoroutine(TrainingLogic());
        }
        return this;
    }
    /// <summary>
    /// 打断训练逻辑
    /// </summary>
    public ITraining BreakTraining()
    {
        // Stops the script wherever it is paused, whether in a timed wait or waiting on
        // CanMoveNext.
        if (m_Current != null)
        {
            GameApp.ExitCoroutine(m_Current);
        }
        m_Current = null;

        // Pushed on every break, even when no script was running. TrainingSystem.Clear clears the
        // client right after its break.
        GameApp.Client.OnRecvMessage(new G2CTellClientFightServerLeaveTableMessage());

        if (m_PanelGuide != null)
        {
            // The panel reference is cleared whether or not a panel had been opened.
            GameApp.Gui.CloseUI(m_PanelGuide, false);
        }
        m_PanelGuide = null;
        return this;
    }
    /// <summary>
    /// 完成训练
    /// </summary>
    public ITraining CompletedTraining()
    {
        // Runs once the script has finished: it opens the examination panel and calls PassPart3 on
        // it.
        var panel = GameApp.Gui.OpenUI<Panel_TxExaminations>("Panel_TxExaminations");
        panel.PassPart3();
        return this;
    }

}

/// <summary>
/// 触发特性，Unity逻辑相关
/// </summary>
public class TxTrainingTriger : MonoBehaviour
{
    /// <summary>
    /// 触发事件
    /// </summary>
    public class TxTrainingTrigerEvent : UnityEngine.Events.UnityEvent { }
    /// <summary>
    /// Created with the component, so listeners can be added before the first TrigerNext.
    /// </summary>
    public TxTrainingTrigerEvent OnTrigerNext = new TxTrainingTrigerEvent();
    public void TrigerNext()
    {
        // Covers calls made after OnDestroy has set the event to null.
        if (OnTrigerNext == null)
            return;
        OnTrigerNext.Invoke();
    }
    /// <summary>
    /// Removes every listener and drops the event, so nothing keeps a reference to them once the
    /// component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        OnTrigerNext.RemoveAllListeners();
        OnTrigerNext = null;
    }
}
