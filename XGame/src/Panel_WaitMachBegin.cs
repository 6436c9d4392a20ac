/*
 * Shows a waiting screen before a match starts. SetMatchInfo stores the mode, level and round, and
 * UpdateRewardShow then fills the title and up to three prize slots from the knockout or
 * championship config row for that level. A slot is hidden when its config string is empty;
 * otherwise it is shown with the chip amount read from that string's JSON. UpdatePlayerNumber
 * refreshes the waiting count separately and reads none of the match fields. Awake has to run
 * before either of these, because it looks up both text fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

/// <summary>
/// Waiting screen before a match starts. The prizes shown depend on the mode, the level and, for
/// championships, the round.
/// </summary>
public class Panel_WaitMachBegin : XUIController
{
    /// <summary>
    /// Indexes 0 to 2 stand for first, second and third place, so the inspector array must hold at
    /// least three entries or the refresh throws an index error.
    /// </summary>
    public RewardShow[] RewardShows;

    protected Text TitleText;
    protected Text WaitPlayer;

    /// <summary>
    /// These fields keep the values from the last SetMatchInfo call; until then the level and round
    /// are 0.
    /// </summary>
    TexasPokerModel mModel;
    int mLevel = 0;
    int mTurn = 0;

    protected override void Awake()
    {
        base.Awake();
        // These are looked up by child name, so the names "TitleText" and "WaitPlayer" must stay
        // as they are in the prefab.
        TitleText = XTransform.FindInChild(this, "TitleText").GetComponent<Text>();
        WaitPlayer = XTransform.FindInChild(this, "WaitPlayer").GetComponent<Text>();
    }

    /// <summary>
    /// The refresh works from the stored fields only, so calling it again with the same fields
    /// redraws the same title and prizes.
    /// </summary>
    private void UpdateRewardShow()
    {
        switch (mModel)
        {
            case TexasPokerModel.Knockout:
                {
                    // The knockout title is set as plain text, while both championship titles go
                    // through XUIUtility.Format.
                    TitleText.text = XLocale.Lan(1019);
                    D_Knockout_Table config = D_Knockout_Table.Find(mLevel);
                    if (!string.IsNullOrEmpty(config.First))
                    {
                        // The slot is switched on before its JSON is parsed, so if parsing yields
                        // null the slot stays visible with whatever text it had before.
                        RewardShows[0].Obj.SetActive(true);
                        JArray arr = JsonConvert.DeserializeObject<JArray>(config.First);
                        // The first element of the first entry holds the amount, using the same
                        // layout as in the knockout picker.
                        if (arr != null)
                            RewardShows[0].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
                    }
                    else
                    {
                        RewardShows[0].Obj.SetActive(false);
                    }
                    if (!string.IsNullOrEmpty(config.Second))
                    {
                        RewardShows[1].Obj.SetActive(true);
                        JArray arr = JsonConvert.DeserializeObject<JArray>(config.Second);
                        if (arr != null)
                            RewardShows[1].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
                    }
                    else
                    {
                        RewardShows[1].Obj.SetActive(false);
                    }
                    if (!string.IsNullOrEmpty(config.Third))
                    {
                        RewardShows[2].Obj.SetActive(true);
                        JArray arr = JsonConvert.DeserializeObject<JArray>(config.Third);
                        if (arr != null)
                            RewardShows[2].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
                    }
                    else
                    {
                        RewardShows[2].Obj.SetActive(false);
                    }
                } break;
            case TexasPokerModel.Championship:
                {
                    // Championship prizes come from a separate config table, looked up by the same
                    // level number the knockout branch uses.
                    D_Champion_Table config = D_Champion_Table.Find(mLevel);
                    // Round 1 of a championship shows a single first-round prize. Every other
                    // round shows the three places.
                    if (mTurn == 1)
                    {
                        XUIUtility.Format(TitleText, XLocale.Lan(1017));
                        if (!string.IsNullOrEmpty(config.FirstTurnAward))
                        {
                            RewardShows[0].Obj.SetActive(true);
                            // The first-round prize uses the same JSON layout as the place prizes,
                            // with the amount at index 1 of the first entry.
                            JArray arr = JsonConvert.DeserializeObject<JArray>(config.FirstTurnAward);
                            if (arr != null)
                                RewardShows[0].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
                        }
                        else
                        {
                            RewardShows[0].Obj.SetActive(false);
                        }
                        // The second and third slots are hidden explicitly so that prizes from an
                        // earlier call with a later round do not stay on screen.
                        RewardShows[1].Obj.SetActive(false);
                        RewardShows[2].Obj.SetActive(false);
                    }
                    else
                    {
                        // Any round other than 1, including 0, takes this branch and shows the
                        // three place prizes.
                        XUIUtility.Format(TitleText, XLocale.Lan(1018));
                        if (!string.IsNullOrEmpty(config.FirstAward))
                        {
                            RewardShows[0].Obj.SetActive(true);
                            JArray arr = JsonConvert.DeserializeObject<JArray>(config.FirstAward);
                            if (arr != null)
                                RewardShows[0].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
                        }
                        else
                        {
                            RewardShows[0].Obj.SetActive(false);
                        }
                        if (!string.IsNullOrEmpty(config.SecondAward))
                        {
                            RewardShows[1].Obj.SetActive(true);
                            JArray arr = JsonConvert.DeserializeObject<JArray>(config.SecondAward);
                            if (arr != null)
                                RewardShows[1].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
                        }
                        else
                        {
                            RewardShows[1].Obj.SetActive(false);
                        }
                        if (!string.IsNullOrEmpty(config.ThirdAward))
                        {
                            RewardShows[2].Obj.SetActive(true);
                            JArray arr = JsonConvert.DeserializeObject<JArray>(config.ThirdAward);
                            if (arr != null)
                                RewardShows[2].RewardText.text = TexasUtility.ToChipString((long)arr[0][1], true);
                        }
                        else
                        {
                            RewardShows[2].Obj.SetActive(false);
                        }
                    }
                    break;
                }
            // Any other mode closes the panel, because no prize table applies to it.
            default: GameApp.Gui.CloseUI(this, false);break;
        }
    }

    /// <summary>
    /// All three values are stored before the refresh, because UpdateRewardShow reads them from the
    /// fields.
    /// </summary>
    public void SetMatchInfo(TexasPokerModel model ,int level, int turn)
    {
        mModel = model;
        mLevel = level;
        mTurn = turn;
        UpdateRewardShow();
    }

    /// <summary>
    /// The count goes to XUIUtility.Format with WaitPlayer as the target. It can be called at any
    /// time after Awake, before or after SetMatchInfo.
    /// </summary>
    public void UpdatePlayerNumber(int count)
    {
        XUIUtility.Format(WaitPlayer, count);
    }

    /// <summary>
    /// Serializable lets Unity edit the RewardShows array in the inspector. Unlike the knockout
    /// picker's struct of the same name, this one has no NoText field.
    /// </summary>
    [System.Serializable]
    public struct RewardShow
    {
        public GameObject Obj;
        public Text RewardText;
    }
}
