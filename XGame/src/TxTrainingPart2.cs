/*
 * Plays a scripted Texas hold'em hand for a tutorial by feeding hand-built server messages into
 * GameApp.Client.OnRecvMessage from a coroutine, with timed Unity waits between messages.
 * StartTraining starts TrainingLogic through GameApp.EnterCoroutine and keeps the handle in
 * m_Current. BreakTraining uses that handle to stop the script, injects a leave-table message and
 * closes the guide panel. While the script runs, it opens Panel_TxGuide and pauses at several
 * points: it calls ContinueGuide, then blocks until CanMoveNext returns true, so the guide panel
 * decides when each scripted action is replayed. When the hand ends, the script reports to
 * GameApp.TrainingSystem, and this class's CompletedTraining opens the examinations panel and
 * marks part 2 passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Training step for part 2: one full hand of five seats, from the deal through pre-flop, flop,
/// turn and river betting to the payout. The coroutine and BreakTraining share m_Current and
/// m_PanelGuide, so stopping the hand also clears both.
/// </summary>
public class TxTrainingPart2 : ITraining
{
    /// <summary>
    /// Handle of the running TrainingLogic coroutine; null when nothing has been started or after
    /// BreakTraining, which is how StartTraining avoids launching the script twice.
    /// </summary>
    private Coroutine m_Current;
    /// <summary>
    /// Guide panel opened by the script; its CanMoveNext gates every pause in the hand, and
    /// BreakTraining closes it if it is still set.
    /// </summary>
    private Panel_TxGuide m_PanelGuide;

    public TxTrainingPart2()
    {
    }

    /// <summary>
    /// Sends every table event of the hand in a fixed order, so each message must come after the
    /// state it depends on. For example, blinds follow the PRE_FLOP progress state, cards follow
    /// the blinds, and each chip change follows the turn change naming that seat. Chip totals in
    /// the messages are computed by hand from the 5000 starting stacks, so changing one amount
    /// means updating every later ChipTotal for that seat and the pot sums.
    /// </summary>
    private IEnumerator TrainingLogic()
    {
        //设置玩家椅子位置
        int pos0 = 0;
        int pos1 = 1;
        int pos2 = 2;
        // Seat numbers are not consecutive: pos3 is seat 4 and pos4 is seat 7. The variable names
        // give the order in which seats act, starting from pos0, the local player, and seat
        // numbers wrap from 7 back to 0.
        int pos3 = 4;
        int pos4 = 7;

        //收到开始发牌消息
        GameApp.Client.OnRecvMessage(new F2CSendTxTableInfosMessage
        {
            DIndex = pos3,
            Type = (int)TexasPokerModel.Normal,
            Turn = 0,
            TurnInterval = 10,
            Stage = 23,
            BigBlind = 100,
            SeatInfos = new List<SeatInfo>
            {
                new SeatInfo
                {
                    // Every seat starts with 5000 chips; all later ChipTotal values are this
                    // figure minus the chips that seat has put in, e.g. 5000 - 50 = 4950 for the
                    // small blind.
                    ChipSum=5000,
                    PlayerIcon="1",
                    PlayerLevel=GameApp.MainPlayer.Level,
                    VipLevel=GameApp.MainPlayer.Vip,
                    PlayerName=GameApp.MainPlayer.Name,
                    PlayerId=GameApp.MainPlayer.ID,
                    SeatNo=pos0,
                    Operate=(int)TexasPokerOperation.None,
                    PlayerState=(int)PlayerState.Playing,
                },
                new SeatInfo
                {
                    ChipSum=5000,
                    PlayerIcon="2",
                    PlayerLevel=Random.Range(1,50),
                    VipLevel=1,
                    PlayerName =XLocale.Lan(1301),
                    PlayerId=-1,
                    SeatNo=pos1,
                    Operate=(int)TexasPokerOperation.None,
                    PlayerState=(int)PlayerState.Playing,
                },
                new SeatInfo
                {
                    ChipSum=5000,
                    PlayerIcon="4",
                    PlayerLevel=Random.Range(1,50),
                    VipLevel=1,
                    PlayerName=XLocale.Lan(1302),
                    PlayerId=-2,
                    SeatNo=pos2,
                    Operate=(int)TexasPokerOperation.None,
                    PlayerState=(int)PlayerState.Playing,
                },
                new SeatInfo
                {
                    ChipSum=5000,
                    PlayerIcon="3",
                    PlayerLevel=Random.Range(1,50),
                    VipLevel=1,
                    PlayerName=XLocale.Lan(1303),
                    PlayerId=-3,
                    SeatNo=pos3,
                    Operate=(int)TexasPokerOperation.None,
                    PlayerState=(int)PlayerState.Playing,
                },
                new SeatInfo
                {
                    ChipSum=5000,
                    PlayerIcon="65",
                    PlayerLevel=Random.Range(1,50),
                    VipLevel=1,
                    PlayerName=XLocale.Lan(1304),
                    PlayerId=-4,
                    SeatNo=pos4,
                    Operate=(int)TexasPokerOperation.None,
                    PlayerState=(int)PlayerState.Playing,
                },
            },
            PotInfos = new List<TxPotInfo>(),
            PokerInfos = new List<TxPokerInfo>(),
        });

        //大盲改变
        GameApp.Client.OnRecvMessage(new F2CUpdateBigBlindMessage
        {
            NowBigBlind = 100,
            WaitSecToChange = -1,
        });


        // Puts the table into its waiting-for-start state after the table snapshot and blind
        // level, before any blinds or cards are sent.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.WAIT_FOR_START
        });

        // Lets one frame pass after the opening messages before the guide panel is opened.
        yield return null;

        //训练指引界面
        m_PanelGuide = GameApp.Gui.OpenUI<Panel_TxGuide>("Panel_TxGuide");
        // If the guide panel cannot be opened, the whole training is broken off through the
        // training system and the script ends here, because every later step waits on this panel.
        if (m_PanelGuide == null)
        {
            GameApp.TrainingSystem.BreakTraining();
            yield break;
        }
        // Starts the guide at step 2; the same number is written into the table's training
        // progress below.
        m_PanelGuide.StartGuide(2);

        // The training progress is only set when the table panel is already open; otherwise the
        // step is skipped silently.
        Panel_TexasTable table;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out table))
        {
            table.TableData.TrainingProgress.Value = 2;
        }

        //等待发牌
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // Shows the card-combination panel for the next guide step; it is closed again by name
        // once the guide allows the next step.
        GameApp.Gui.OpenUI<Panel_TxCombination>("Panel_TxCombination");
        m_PanelGuide.ContinueGuide();

        //等待下一步
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        //大小盲
        GameApp.Gui.CloseUI("Panel_TxCombination", false);

        // Enters the pre-flop state. The dealer index is pos3 (seat 4), and the blinds that follow
        // go to the next two seats in order, seat 7 and then seat 0.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.PRE_FLOP,
        });

        // Small blind from pos4: 5000 - 50 = 4950.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Blind,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 50,
                ChipTotal = 4950,
                SeatNo = pos4,
            },
        });

        // Big blind from the local player at pos0: 5000 - 100 = 4900, which is why the player can
        // later check pre-flop with a bet of 100.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Blind,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 100,
                ChipTotal = 4900,
                SeatNo = pos0,
            },
        });

        // First deal: the board entry carries 0, the player's own seat gets a concrete value, and
        // the four other seats get 0xFFFF, all with PokerState 0.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo
                {
                    // The board slot is addressed with seat 127 (the table's BOARD_SEAT_NO) instead of a real seat
                    // number. The same convention is used for every community card update below.
                    SeatNo=127,
                    Cards=0,
                    PokerState=0,
                },
                new TxPokerInfo
                {
                    SeatNo=pos0,
                    Cards=0x1746,
                    PokerState=0,
                },
                new TxPokerInfo
                {
                    SeatNo=pos1,
                    Cards=0xFFFF,
                    PokerState=0,
                },
                new TxPokerInfo
                {
                    SeatNo=pos2,
                    Cards=0xFFFF,
                    PokerState=0,
                },
                new TxPokerInfo
                {
                    SeatNo=pos3,
                    Cards=0xFFFF,
                    PokerState=0,
                },
                new TxPokerInfo
                {
                    SeatNo=pos4,
                    Cards=0xFFFF,
                    PokerState=0,
                },
            }
        });

        yield return new WaitForSeconds(1f);

        // Second deal message, one second later: the other four seats get concrete values with
        // PokerState 1. The player's seat is left out and keeps what the first message set.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo
                {
                    // Board entry again with an empty card value, now with PokerState 1 like the
                    // seats in this message.
                    SeatNo=127,
                    Cards=0,
                    PokerState=1,
                },
                new TxPokerInfo
                {
                    SeatNo=pos1,
                    Cards=0x294B,
                    PokerState=1,
                },
                new TxPokerInfo
                {
                    SeatNo=pos2,
                    Cards=0x194A,
                    PokerState=1,
                },
                new TxPokerInfo
                {
                    SeatNo=pos3,
                    Cards=0x321A,
                    PokerState=1,
                },
                new TxPokerInfo
                {
                    SeatNo=pos4,
                    Cards=0x2B1D,
                    PokerState=1,
                },
            }
        });

        // Pause before betting; the player's state is refreshed to Playing before the betting
        // round starts.
        yield return new WaitForSeconds(1f);

        //开始下注回合
        GameApp.Client.OnRecvMessage(new F2CUpdatePlayerStateMessage
        {
            PlayerId = GameApp.MainPlayer.ID,
            CurState = (int)PlayerState.Playing
        });

        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.BETTING_ROUND_PRE_FLOP
        });

        // Each opponent turn is announced with 10 seconds, matching the table's TurnInterval of
        // 10. The scripted action then follows after 1.5 seconds, well inside that window.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos1,
        });

        yield return new WaitForSeconds(1.5f);

        // pos1 calls the big blind: ChipBet is 100 and 5000 - 100 = 4900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Call,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 100,
                ChipTotal = 4900,
                SeatNo = pos1,
            },
        });


        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos2,
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Call,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 100,
                ChipTotal = 4900,
                SeatNo = pos2,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos3,
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Call,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 100,
                ChipTotal = 4900,
                SeatNo = pos3,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos4,
        });

        yield return new WaitForSeconds(1.5f);

        // ChipBet holds the seat's total bet for the round, not the extra amount. pos4 had posted
        // 50, calls up to 100, and its total drops from 4950 to 4900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Call,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 100,
                ChipTotal = 4900,
                SeatNo = pos4,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos0,
        });

        // The turn is now the player's. The guide advances and the script holds until CanMoveNext
        // is true; only then is the player's check replayed.
        m_PanelGuide.ContinueGuide();

        //等待下一步
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // The player checks with ChipBet 100, the big blind already posted, so the player's total
        // stays at 4900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Check,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 100,
                ChipTotal = 4900,
                SeatNo = pos0,
            },
        });

        // Pot after pre-flop: five seats at 100 each gives 500.
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage
        {
            PotInfos = new List<TxPotInfo>
            {
                new TxPotInfo
                {
                    PotId=0,
                    ChipSum=500,
                },
            },
        });

        yield return new WaitForSeconds(1f);

        //发公共牌
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.FLOP_ROUND
        });

        // Flop: the board entry now carries a non-zero card value. The turn and river messages
        // later reuse this value in their low bytes and add one more byte above it each time.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo
                {
                    // Board seat number for the flop cards.
                    SeatNo=127,
                    Cards=0x2D4533,
                    PokerState=0,
                },
            }
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.BETTING_ROUND_FLOP_ROUND,
        });

        // After the flop, betting opens at pos4 (seat 7), the first seat after the dealer at seat
        // 4.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos4,
        });

        yield return new WaitForSeconds(1.5f);

        // pos4 bets 200 on the flop: 4900 - 200 = 4700.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Bet,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 200,
                ChipTotal = 4700,
                SeatNo = pos4,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos0
        });

        // The player's flop turn is another guide stop; the player's call is only replayed after
        // CanMoveNext returns true.
        m_PanelGuide.ContinueGuide();

        //等待下一步
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // The player calls 200: 4900 - 200 = 4700.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Call,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 200,
                ChipTotal = 4700,
                SeatNo=pos0,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos1,
        });

        yield return new WaitForSeconds(1.5f);

        // A fold sends ChipBet 0 and leaves the total unchanged at 4900, so pos1 keeps only its
        // pre-flop loss.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Fold,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4900,
                SeatNo=pos1,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos2,
        });

        yield return new WaitForSeconds(1.5f);

        // pos2 calls 200, 4900 - 200 = 4700, leaving pos4, the player and pos2 in the hand.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Call,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 200,
                ChipTotal = 4700,
                SeatNo = pos2,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos3,
        });

        yield return new WaitForSeconds(1.5f);

        // pos3 also folds at 4900, which closes the flop round with three seats left.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Fold,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4900,
                SeatNo = pos3,
            },
        });

        yield return new WaitForSeconds(1f);

        // 600 equals this round's three contributions of 200. Together with the 500 from pre-flop
        // it makes the 1100 paid out at the end.
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage
        {
            PotInfos = new List<TxPotInfo>
            {
                new TxPotInfo
                {
                    PotId=0,
                    ChipSum=600,
                },
            },
        });

        yield return new WaitForSeconds(1f);

        //第三轮
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.TURN_ROUND,
        });

        // Turn card added to the board value; it keeps the flop value in its lower bytes.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo
                {
                    SeatNo=127,
                    Cards=0x382D4533,
                    PokerState=0,
                },
            },
        });

        yield return new WaitForSeconds(1f);

        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.BETTING_ROUND_TURN_ROUND,
        });

        // On the turn only pos4, the player and pos2 act, in that order. Folded seats get no turn
        // messages.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos4,
        });

        yield return new WaitForSeconds(1.5f);

        // A check sends ChipBet 0, and the total stays at 4700 from the flop.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Check,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4700,
                SeatNo = pos4
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos0,
        });

        // The player's turn on the turn round is a guide stop before the player's check is
        // replayed.
        m_PanelGuide.ContinueGuide();

        //等待下一步
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Check,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4700,
                SeatNo = pos0,
            },
        });

        // The turn round skips pos1 and pos3 because both folded on the flop.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos2,
        });

        yield return new WaitForSeconds(1.5f);

        // pos2's check ends the turn round. No pot update is sent after it because all three
        // checks added 0 chips.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Check,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4700,
                SeatNo = pos2,
            },
        });

        yield return new WaitForSeconds(1f);

        //第四轮
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.RIVER_ROUND,
        });

        // River card added to the board value. This literal is larger than 32 bits, so the Cards
        // field must be a 64-bit type for the assignment to compile.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo
                {
                    SeatNo=127,
                    Cards=0x44382D4533,
                    PokerState=0,
                },
            },
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.BETTING_ROUND_RIVER_ROUND,
        });

        // pos4 again acts first and checks, then the turn passes to the player.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos4,
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Check,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4700,
                SeatNo = pos4,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos0
        });

        // Guide stop before the player's river bet is replayed.
        m_PanelGuide.ContinueGuide();

        //等待下一步
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        //玩家下注
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Bet,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 1100,
                ChipTotal = 3600,
                SeatNo = pos0,
            },
        });

        // After the player's river bet of 1100, leaving 4700 - 1100 = 3600, the turn goes to pos2
        // and then pos4. Both fold, so the player is the only seat left.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos2,
        });

        yield return new WaitForSeconds(1.5f);

        // pos2 folds and keeps 4700.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Fold,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4700,
                SeatNo = pos2,
            },
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage
        {
            RemainTime = 10,
            SeatNo = pos4,
        });

        yield return new WaitForSeconds(1.5f);

        // pos4 folds and keeps 4700; no one has called the player's 1100.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Fold,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4700,
                SeatNo = pos4,
            },
        });

        yield return new WaitForSeconds(1f);

        // One more guide stop after both folds, before the result is shown.
        m_PanelGuide.ContinueGuide();

        //等待下一步
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // Resets the player's seat: ChipBet goes to 0 and ChipTotal goes back to 4700, which is
        // 3600 + 1100, the total before the river bet.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage
        {
            Operate = (int)TexasPokerOperation.Blind,
            ChipInfo = new TxPlayerChipInfo
            {
                ChipBet = 0,
                ChipTotal = 4700,
                SeatNo = pos0,
            },
        });

        //比牌结束
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.CLEARING,
        });


        // Result for pot 0: a single winner.
        GameApp.Client.OnRecvMessage(new F2CSendGameResultMessage
        {
            DistributionResults = new List<PotDistributionResult>
            {
                new PotDistributionResult
                {
                    PotNo=0,
                    PlayerDistributionInfos=new List<PlayerDistributionInfo>
                    {
                        new PlayerDistributionInfo
                        {
                            // The local player is paid 1100, the 500 pre-flop pot plus the 600
                            // flop pot.
                            PlayerId=GameApp.MainPlayer.ID,
                            SeatNo=pos0,
                            ChipNum=1100,
                        },
                    },
                },
            },
        });

        yield return new WaitForSeconds(1.5f);

        // After a short pause the game-end notice is injected, and then the training system is
        // told that this part is finished.
        GameApp.Client.OnRecvMessage(new F2CNoticeGameEndMessage());

        GameApp.TrainingSystem.CompletedTraining();
    }

    /// <summary>
    /// Starts the scripted hand at most once. A second call while m_Current is set does nothing,
    /// and the same instance is returned either way so calls can be chained.
    /// </summary>
    public ITraining StartTraining()
    {
        if (m_Current == null)
        {
            m_Current = GameApp.EnterCoroutine(TrainingLogic());
        }
        return this;
    }

    /// <summary>
    /// Stops the script wherever it is paused and clears the handle so StartTraining could start it
    /// again.
    /// </summary>
    public ITraining BreakTraining()
    {
        if (m_Current != null)
        {
            GameApp.ExitCoroutine(m_Current);
        }
        m_Current = null;

        // Injects a leave-table message through the same client entry point used for the scripted
        // hand, so the table is left even when the script was stopped halfway.
        GameApp.Client.OnRecvMessage(new G2CTellClientFightServerLeaveTableMessage());

        // The guide panel is closed only if the script got far enough to open it; the field is
        // cleared in every case.
        if (m_PanelGuide != null)
        {
            GameApp.Gui.CloseUI(m_PanelGuide, false);
        }
        m_PanelGuide = null;
        return this;
    }

    /// <summary>
    /// Opens the examinations panel and records part 2 as passed on it; it returns this instance
    /// like the other ITraining calls.
    /// </summary>
    public ITraining CompletedTraining()
    {
        Panel_TxExaminations panel = GameApp.Gui.OpenUI<Panel_TxExaminations>
            ("Panel_TxExaminations");
        panel.PassPart2();
        return this;
    }
}
