//
// 德州扑克玩法引导（客户端训练窗口）第一章
//


using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a fixed five-seat Texas hold'em hand as a tutorial by building server-style messages in
/// code and passing them to GameApp.Client.OnRecvMessage, so the table reacts as the script
/// dictates. StartTraining runs TrainingLogic as a coroutine and keeps its handle in m_Current. The
/// coroutine opens Panel_TxGuide, then repeatedly pushes table events, calls ContinueGuide and
/// blocks on CanMoveNext until the guide lets it go on. Preflop, flop, turn and river are played
/// out with timed bot actions, and the run ends by calling
/// GameApp.TrainingSystem.CompletedTraining. BreakTraining stops the coroutine, sends a leave-table
/// message and closes the guide; CompletedTraining opens the exam panel and marks part one passed.
/// </summary>
public class TxTrainingPart1 : ITraining
{
    /// <summary>
    /// Handle returned by GameApp.EnterCoroutine for the running script. StartTraining starts a run
    /// only while this is null, and BreakTraining passes it to GameApp.ExitCoroutine and then
    /// resets it.
    /// </summary>
    private Coroutine   m_Current;
    /// <summary>
    /// Guide panel opened inside TrainingLogic. Every ContinueGuide and CanMoveNext step in the
    /// script goes through it, and BreakTraining closes it and sets it back to null.
    /// </summary>
    private Panel_TxGuide m_PanelGuide; 

    /// <summary>
    /// Nothing is prepared here; all table and seat data is built when TrainingLogic runs.
    /// </summary>
    public TxTrainingPart1()
    {
    }

    /// <summary>
    /// Coroutine that plays the whole scripted hand in a fixed order. Each stage sends messages
    /// through OnRecvMessage, hands a step to the guide with ContinueGuide, then yields on
    /// CanMoveNext, so the hand only moves on when the guide allows it. The WaitForSeconds gaps
    /// space out the bot actions between guide steps.
    /// </summary>
    IEnumerator TrainingLogic()
    {
        // Seat numbers for the local player (pos0) and the four bots; pos3 and pos4 hold seats 4
        // and 7, not 3 and 4. Every later message addresses seats through these variables, so
        // changing a value here moves that player consistently through the whole script.
        int pos0 = 0;
        int pos1 = 1;
        int pos2 = 2;
        int pos3 = 4;
        int pos4 = 7;

        // Five seated players, each starting with 5000 chips: the local player, filled from
        // GameApp.MainPlayer, and four bots with localized names, ids -1 to -4 and levels from the
        // integer Random.Range(1, 50), which gives 1 to 49. The game result at the end credits id
        // -2 at pos2, so that pairing must stay in step with this list.
        var seatInfos = new List<SeatInfo>
        {
            new SeatInfo()
            {
                ChipSum          = 5000,
                PlayerIcon       = "1",
                PlayerName       = GameApp.MainPlayer.Name,
                PlayerId         = GameApp.MainPlayer.ID,
                PlayerLevel      = GameApp.MainPlayer.Level,
                VipLevel         = GameApp.MainPlayer.Vip,
                SeatNo           = pos0,
                Operate          = (int)TexasPokerOperation.AllIn,
                PlayerState      = (int)PlayerState.Sit,
            },
            new SeatInfo()
            {
                ChipSum          = 5000,
                PlayerIcon       = "2",
                PlayerName       = XLocale.Lan(1301),
                PlayerId         = -1,
                PlayerLevel      = Random.Range(1, 50),
                VipLevel         = 1,
                SeatNo           = pos1,
                Operate          = (int)TexasPokerOperation.AllIn,
                PlayerState      = (int)PlayerState.Sit,
            },
            new SeatInfo()
            {
                ChipSum          = 5000,
                PlayerIcon       = "4",
                PlayerName       = XLocale.Lan(1302),
                PlayerId         = -2,
                PlayerLevel      = Random.Range(1, 50),
                VipLevel         = 1,
                SeatNo           = pos2,
                Operate          = (int)TexasPokerOperation.AllIn,
                PlayerState      = (int)PlayerState.Sit,
            },
            new SeatInfo()
            {
                ChipSum          = 5000,
                PlayerIcon       = "3",
                PlayerName       = XLocale.Lan(1303),
                PlayerId         = -3,
                PlayerLevel      = Random.Range(1, 50),
                VipLevel         = 1,
                SeatNo           = pos3,
                Operate          = (int)TexasPokerOperation.AllIn,
                PlayerState      = (int)PlayerState.Sit,
            },
            new SeatInfo()
            {
                ChipSum          = 5000,
                PlayerIcon       = "65",
                PlayerName       = XLocale.Lan(1304),
                PlayerId         = -4,
                PlayerLevel      = Random.Range(1, 50),
                VipLevel         = 1,
                SeatNo           = pos4,
                Operate          = (int)TexasPokerOperation.AllIn,
                PlayerState      = (int)PlayerState.Sit,
            },
        };

        // 首先发送一包配置（table主要信息+player主要信息）
        var tableInfos = new F2CSendTxTableInfosMessage
        {
            DIndex         = 2,
            Type           = (int)TexasPokerModel.Normal,
            Turn           = 0,
            TurnInterval   = 10,
            Stage          = 23,
            BigBlind       = 100,
            SeatInfos      = seatInfos,
            PotInfos       = new List<TxPotInfo>(),
            PokerInfos     = new List<TxPokerInfo>(),
        };
        // The table snapshot goes out before any other message, with the five seats, a big blind
        // of 100 and empty pot and card lists that later packets fill in.
        GameApp.Client.OnRecvMessage(tableInfos);

        GameApp.Client.OnRecvMessage(new F2CUpdateBigBlindMessage
        {
            NowBigBlind       = 100,
            WaitSecToChange   = -1,
        });
        // The table starts in WAIT_FOR_START. PRE_FLOP is sent only after the player completes the
        // first guide step.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.WAIT_FOR_START,
        });

        // Lets one frame pass between sending the setup messages and opening the guide panel,
        // which is also when Panel_TexasTable is looked up.
        yield return null;

        m_PanelGuide = GameApp.Gui.OpenUI<Panel_TxGuide>("Panel_TxGuide");

        // Every later step waits on the guide's CanMoveNext, so without the panel the script
        // cannot advance. The run is instead handed to GameApp.TrainingSystem.BreakTraining, and
        // the coroutine ends here.
        if(m_PanelGuide == null)
        {
            GameApp.TrainingSystem.BreakTraining();
            yield break;
        }
        // Starts the guide at 1. From here on, each ContinueGuide call advances the guide, and
        // each WaitUntil(CanMoveNext) holds the script until that call returns true.
        m_PanelGuide.StartGuide(1);

        // 设置引导进度
        Panel_TexasTable table;
        // TrainingProgress is set to 1 only when the table panel is open. If it is not open, the
        // script carries on without setting it.
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out table))
        {
            table.TableData.TrainingProgress.Value = 1;
        }

        // First pause for the player: nothing at the table changes until the guide's opening step
        // is finished.
        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.PRE_FLOP,
        });

        // 模拟玩家操作
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 50,
                ChipTotal    = 4950,
                SeatNo       = pos3,
            },
            Operate = (int)TexasPokerOperation.AllIn
        });
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 100,
                ChipTotal    = 4900,
                SeatNo       = pos4,
            },
            Operate = (int)TexasPokerOperation.AllIn
        });

        // Hands the next step to the guide once both blinds are on the table.
        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // First card packet: one entry for seat 127 and one for each of the five player seats, all
        // with PokerState 0. Only pos0 carries its own Cards value here; the four bots share the
        // same one.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo()
                {
                    SeatNo          = 127,
                    Cards           = 0,
                    PokerState      = 0,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos0,
                    Cards           = 14101,
                    PokerState      = 0,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos1,
                    Cards           = 65535,
                    PokerState      = 0,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos2,
                    Cards           = 65535,
                    PokerState      = 0,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos3,
                    Cards           = 65535,
                    PokerState      = 0,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos4,
                    Cards           = 65535,
                    PokerState      = 0,
                },
            },
        });

        // One second between the two card packets.
        yield return new WaitForSeconds(1f);

        // Second card packet, with PokerState 1 for seat 127 and the four bots, each bot with its
        // own Cards value. pos0 is left out, so the first packet is the only card entry ever sent
        // for the local player.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo()
                {
                    SeatNo          = 127,
                    Cards           = 0,
                    PokerState      = 1,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos1,
                    Cards           = 9780,
                    PokerState      = 1,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos2,
                    Cards           = 11594,
                    PokerState      = 1,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos3,
                    Cards           = 18454,
                    PokerState      = 1,
                },
                new TxPokerInfo()
                {
                    SeatNo          = pos4,
                    Cards           = 6477,
                    PokerState      = 1,
                },
            },
        });

        yield return new WaitForSeconds(1f);
        // The guide step follows one second after the second packet.
        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // Puts the local player back in the Sit state before the preflop betting round is
        // announced.
        GameApp.Client.OnRecvMessage(new F2CUpdatePlayerStateMessage
        {
            PlayerId      = GameApp.MainPlayer.ID,
            CurState      = (int)PlayerState.Sit,
        });
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.BETTING_ROUND_PRE_FLOP,
        });

        // Preflop action opens on pos0. The script waits for the guide before sending pos0's call,
        // so the player's guide step takes the place of their move.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos0,
        });

        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // pos0 calls the big blind: stake 100, leaving 5000 − 100 = 4900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 100,
                ChipTotal    = 4900,
                SeatNo       = pos0,
            },
            Operate = (int)TexasPokerOperation.Call,
        });

        // Each bot's action follows the same pattern: a turn change with RemainTime 10, a 1.5
        // second wait, then a chip change. pos1, pos2 and pos3 each call to 100 and are left with
        // 4900.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos1,
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 100,
                ChipTotal    = 4900,
                SeatNo       = pos1,
            },
            Operate = (int)TexasPokerOperation.Call,
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos2,
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 100,
                ChipTotal    = 4900,
                SeatNo       = pos2,
            },
            Operate = (int)TexasPokerOperation.Call,
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos3,
        });

        yield return new WaitForSeconds(1.5f);

        // pos3 already had 50 in from its blind. The call reports the full 100 stake and 4900
        // remaining, not an extra 100 on top.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 100,
                ChipTotal    = 4900,
                SeatNo       = pos3,
            },
            Operate = (int)TexasPokerOperation.Call,
        });

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos4,
        });

        yield return new WaitForSeconds(1.5f);

        // pos4 reports the same 100 stake and 4900 total it had after the big blind, with the
        // Check operation.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 100,
                ChipTotal    = 4900,
                SeatNo       = pos4,
            },
            Operate = (int)TexasPokerOperation.Check,
        });

        // Preflop pot: five players × 100 = 500 in pot 0.
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage()
        {
            PotInfos = new List<TxPotInfo>
            {
                new TxPotInfo()
                {
                    ChipSum       = 500,
                    PotId         = 0,
                }
            }
        });

        yield return new WaitForSeconds(1f);

        // The guide gets a step after the pot has been shown for one second.
        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // Flop stage: the progress message is sent first, then a card packet with only the seat
        // 127 entry.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.FLOP_ROUND,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo()
                {
                    SeatNo          = 127,
                    Cards           = 3352395,
                    PokerState      = 0,
                },
            },
        });

        // A 1.5 second pause after the flop cards before the guide step.
        yield return new WaitForSeconds(1.5f);

        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // Flop betting opens on pos0 again, with a guide step before the player's action.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.BETTING_ROUND_FLOP_ROUND,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos0,
        });

        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // pos0 bets 500. From this round on, ChipTotal counts down from the previous round's
        // remainder: 4900 − 500 = 4400.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 500,
                ChipTotal    = 4400,
                SeatNo       = pos0,
            },
            Operate = (int)TexasPokerOperation.Bet,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos1,
        });
        yield return new WaitForSeconds(1.5f);

        // pos1 folds with a stake of 0, keeping 4900. The guide step right after it pauses the
        // script on the fold.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 0,
                ChipTotal    = 4900,
                SeatNo       = pos1,
            },
            Operate = (int)TexasPokerOperation.Fold,
        });
        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // After the fold, action continues with pos2, pos3 and pos4, each at a stake of 500 and
        // 4400 left.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos2,
        });
        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 500,
                ChipTotal    = 4400,
                SeatNo       = pos2,
            },
            Operate = (int)TexasPokerOperation.Call,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos3,
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 500,
                ChipTotal    = 4400,
                SeatNo       = pos3,
            },
            Operate = (int)TexasPokerOperation.Call,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos4,
        });
        yield return new WaitForSeconds(1.5f);

        // pos4 is sent with the Check operation, while its stake and total (500 and 4400) match
        // the three calls.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 500,
                ChipTotal    = 4400,
                SeatNo       = pos4,
            },
            Operate = (int)TexasPokerOperation.Check,
        });
        yield return new WaitForSeconds(1f);

        // Flop pot value sent is 2000, the four 500 stakes from pos0, pos2, pos3 and pos4. pos1
        // folded and added nothing.
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage()
        {
            PotInfos = new List<TxPotInfo>
            {
                new TxPotInfo()
                {
                    ChipSum       = 2000,
                    PotId         = 0,
                }
            }
        });

        yield return new WaitForSeconds(1f);

        // Turn stage: a progress message, then another card packet with only the seat 127 entry.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.TURN_ROUND,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo()
                {
                    SeatNo          = 127,
                    Cards           = 439560011,
                    PokerState      = 0,
                },
            },
        });

        yield return new WaitForSeconds(1f);

        // Turn betting opens on pos0, again gated by a guide step.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.BETTING_ROUND_TURN_ROUND,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos0,
        });

        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // pos0 checks: stake 0, total unchanged at 4400.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 0,
                ChipTotal    = 4400,
                SeatNo       = pos0,
            },
            Operate = (int)TexasPokerOperation.Check,
        });
        // Turn order goes from pos0 straight to pos2. pos1 folded on the flop and is given no turn
        // from here on.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos2,
        });
        yield return new WaitForSeconds(1.5f);

        // pos2 bets 500: 4400 − 500 = 3900. pos3 and pos4 then call the same 500 and also drop to
        // 3900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 500,
                ChipTotal    = 3900,
                SeatNo       = pos2,
            },
            Operate = (int)TexasPokerOperation.Bet,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos3,
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 500,
                ChipTotal    = 3900,
                SeatNo       = pos3,
            },
            Operate = (int)TexasPokerOperation.Call,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos4,
        });
        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 500,
                ChipTotal    = 3900,
                SeatNo       = pos4,
            },
            Operate = (int)TexasPokerOperation.Call,
        });
        // Action comes back to pos0 to answer the bet, with a guide step before pos0's response.
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos0,
        });
        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // pos0 calls 500, also ending at 3900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 500,
                ChipTotal    = 3900,
                SeatNo       = pos0,
            },
            Operate = (int)TexasPokerOperation.Call,
        });
        yield return new WaitForSeconds(1f);

        // Turn pot value sent is 2000 again: four players × 500.
        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage()
        {
            PotInfos = new List<TxPotInfo>
            {
                new TxPotInfo()
                {
                    ChipSum       = 2000,
                    PotId         = 0,
                }
            }
        });
        yield return new WaitForSeconds(1f);

        // River cards: another packet with only the seat 127 entry, sent 1 second after the turn
        // pot update.
        GameApp.Client.OnRecvMessage(new F2CTxSendPokerInfosMessage
        {
            PokerInfos = new List<TxPokerInfo>
            {
                new TxPokerInfo()
                {
                    SeatNo          = 127,
                    Cards           = 266727532363,
                    PokerState      = 0,
                },
            },
        });

        yield return new WaitForSeconds(1.5f);

        // River betting opens on pos0, with a guide step before the player's action.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.BETTING_ROUND_RIVER_ROUND,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos0,
        });
        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // pos0 checks: stake 0, total stays 3900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 0,
                ChipTotal    = 3900,
                SeatNo       = pos0,
            },
            Operate = (int)TexasPokerOperation.Check,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos2,
        });

        yield return new WaitForSeconds(1.5f);

        // pos2 bets 1000: 3900 − 1000 = 2900. pos3 and pos4 call the same amount and also drop to
        // 2900.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 1000,
                ChipTotal    = 2900,
                SeatNo       = pos2,
            },
            Operate = (int)TexasPokerOperation.Bet,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos3,
        });
        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 1000,
                ChipTotal    = 2900,
                SeatNo       = pos3,
            },
            Operate = (int)TexasPokerOperation.Call,
        });
        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos4,
        });

        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 1000,
                ChipTotal    = 2900,
                SeatNo       = pos4,
            },
            Operate = (int)TexasPokerOperation.Call,
        });

        // An extra 1.5 second gap after the last call, before the turn passes back to pos0.
        yield return new WaitForSeconds(1.5f);

        GameApp.Client.OnRecvMessage(new F2CTxSendTurnChangeMessage()
        {
            RemainTime      = 10,
            SeatNo          = pos0,
        });
        // The guide gets a step while pos0 faces the 1000 bet.
        m_PanelGuide.ContinueGuide();

        yield return new WaitUntil(m_PanelGuide.CanMoveNext);

        // pos0 folds with stake 0 and keeps 3900, so only pos2, pos3 and pos4 stay in for the
        // river.
        GameApp.Client.OnRecvMessage(new F2CTxNotifyChipChangeMessage()
        {
            ChipInfo = new TxPlayerChipInfo()
            {
                ChipBet      = 0,
                ChipTotal    = 3900,
                SeatNo       = pos0,
            },
            Operate = (int)TexasPokerOperation.Fold,
        });
        yield return new WaitForSeconds(1f);

        GameApp.Client.OnRecvMessage(new F2CUpdatePotTurnInfosMessage()
        {
            PotInfos = new List<TxPotInfo>
            {
                new TxPotInfo()
                {
                    // River pot value sent is 3000: three callers × 1000.
                    ChipSum       = 3000,
                    PotId         = 0,
                }
            }
        });
        yield return new WaitForSeconds(1f);

        // The table moves to CLEARING before the result is sent.
        GameApp.Client.OnRecvMessage(new F2CTxUpdateTableProgressMessage
        {
            State = (int)TexasPokerTableProgress.CLEARING,
        });

        // A single winner takes pot 0: id -2 at pos2, matching the third seat record. ChipNum 7500
        // is the sum of the four pot updates sent: 500 + 2000 + 2000 + 3000.
        GameApp.Client.OnRecvMessage(new F2CSendGameResultMessage()
        {
            DistributionResults = new List<PotDistributionResult>
            {
                new PotDistributionResult()
                {
                    PotNo                  = 0,
                    PlayerDistributionInfos = new List<PlayerDistributionInfo>
                    {
                        new PlayerDistributionInfo()
                        {
                            PlayerId      = -2,
                            SeatNo        = pos2,
                            ChipNum       = 7500,
                        }
                    }
                }
            }
        });
        // The result stays on screen for 1.5 seconds before the game-end notice and completion.
        yield return new WaitForSeconds(1.5f);

        // 本阶段结束
        GameApp.Client.OnRecvMessage(new F2CNoticeGameEndMessage());

        // Completion is reported through GameApp.TrainingSystem rather than by calling this
        // object's CompletedTraining. m_Current keeps its handle after the coroutine finishes, so
        // another StartTraining on this object does nothing until BreakTraining clears it.
        GameApp.TrainingSystem.CompletedTraining();
    }


    //--------------------------------------------- 
    // 开始训练教程
    //--------------------------------------------
    public ITraining StartTraining()
    {
        // Repeated calls while a handle is stored do not start a second copy of the script. The
        // method returns this either way.
        if (m_Current == null)
        {
            m_Current = GameApp.EnterCoroutine(TrainingLogic());
        }
        return this;
    }

    //--------------------------------------------- 
    // 中断训练教程
    //--------------------------------------------
    public ITraining BreakTraining()
    {
        if (m_Current != null)
        {
            // ExitCoroutine is called only when a handle exists. m_Current is then cleared in
            // every case, which lets a later StartTraining begin a fresh run.
            GameApp.ExitCoroutine(m_Current);
        }
        m_Current = null;

        // The leave-table message is sent on every break, whether or not a run was active. It goes
        // through the same OnRecvMessage path the script uses.
        GameApp.Client.OnRecvMessage(new G2CTellClientFightServerLeaveTableMessage());
        if (m_PanelGuide != null)
        {
            // The guide panel is closed only if one was opened, and the field is then cleared so a
            // later run opens a new one.
            GameApp.Gui.CloseUI(m_PanelGuide, false);
        }
        m_PanelGuide = null;
        return this;
    }

    public ITraining CompletedTraining()
    {
        // Opens the exam panel and calls PassPart1 on it. Unlike BreakTraining, this neither stops
        // the coroutine nor closes the guide panel.
        var panel = GameApp.Gui.OpenUI<Panel_TxExaminations>("Panel_TxExaminations");
        panel.PassPart1();
        return this;
    }
}
