/*
 * Lets the player pick a normal table tier for five or nine seats on a 0 to 1 slider, showing the
 * blinds, buy-in limits and progress for the tier under the handle, and sends a table search on
 * OK. Open builds the list for the seat count first, then places the handle on a suggested tier.
 * OnValueChanged maps the handle to a tier and also decides whether the ad button replaces the
 * toggles. The plus and minus buttons jump to the next or previous tier's ProgressMax.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Panel_SelectTable : Panel_SelectTableVw
{
    public Image[] StageBGs;
    public RectTransform NowStage;

    TexasPokerTableCapacity mSelectCap = TexasPokerTableCapacity.Five;

    Dictionary<int, List<D_Normal_Table>> mTablesConfig = new Dictionary<int, List<D_Normal_Table>>();
    int level = 0;

    List<D_Normal_Table> mNowTableList = null;
    int mNowIndex = 0;
    /// <summary>
    /// Holds the free-play room's big blind once GetMyPerfectTable has found free play available;
    /// until then it is 0.
    /// </summary>
    long freeTableBigBlind = 0;

    protected override void Awake()
    {
        base.Awake();
        AddButton.onClick.AddListener(OnClickAdd);
        MinusButton.onClick.AddListener(OnClickMinus);
        SelectSlider.onValueChanged.AddListener(OnValueChanged);
        OkButton.onClick.AddListener(OnClickOK);

        Player5Toggle.onValueChanged.AddListener(OnPlayer5Toggle);
        Player9Toggle.onValueChanged.AddListener(OnPlayer9Toggle);
        AdButton.onClick.AddListener(() => {
            GameApp.ADSystem.ShowRewardVideo(ADSystem.AdPlacementId.freePlay);
        });
    }

    void OnPlayer9Toggle(bool isOn)
    {
        // Turning a toggle off is ignored; only switching one on changes the capacity.
        if (isOn)
        {
            this.mSelectCap = TexasPokerTableCapacity.Nine;
            this.ChangeTableCapacity();
        }
    }

    void OnPlayer5Toggle(bool isOn)
    {
        if (isOn)
        {
            this.mSelectCap = TexasPokerTableCapacity.Five;
            this.ChangeTableCapacity();
        }
    }

    private void OnClickOK()
    {
        if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < D_Normal_Table.Find(level).LowerLimit)
        {
            GameApp.RechargeSystem.ShowBuyChipPanel();
            return;
        }
        GameApp.TexasPokerSystem.C2GFindUsableTXPokerTable((int)TexasPokerModel.Normal, level, (int)mSelectCap);
    }

    void OnValueChanged(float value)
    {
        // Progress is on a 0 to 10000 scale. Scanning from the last tier down picks the highest
        // tier whose ProgressMin is reached, so 0.45 gives 4500 and, with minimums of 0, 3000 and
        // 6000, selects the second tier. If no tier matches, level and index keep their previous
        // values.
        int progress = (int)(value * 10000);
        for (int i = mNowTableList.Count - 1; i >= 0; i--)
        {
            if (progress >= mNowTableList[i].ProgressMin)
            {
                level = mNowTableList[i].Level;
                mNowIndex = i;
                break;
            }
        }
        // The stage backgrounds split the slider into fifths; the top value stays in the last one.
        NowStage.SetParent(StageBGs[Mathf.Min(Mathf.FloorToInt(value / 0.2f), StageBGs.Length - 1)].transform);
        NowStage.localPosition = Vector3.zero;
        SelectStageText.text = XLocale.Lan(mNowTableList[mNowIndex].Lan);
        // Blinds are shown as half the big blind over the big blind, for example 50/100.
        BlindText.text = TexasUtility.ToChipString(mNowTableList[mNowIndex].BigBlind / 2, true) + "/" + TexasUtility.ToChipString(mNowTableList[mNowIndex].BigBlind, true);
        long chip = GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP);
        if (chip < mNowTableList[mNowIndex].LowerLimit)
        {
            BringChipText.text = TexasUtility.ToChipString(mNowTableList[mNowIndex].LowerLimit, true) + "/" + TexasUtility.ToChipString(mNowTableList[mNowIndex].UpperLimit, true);
            BringChipText.color = Color.red;
            StartText.text = XLocale.Lan(1009);
        }
        else
        {
            BringChipText.text = TexasUtility.ToChipString(mNowTableList[mNowIndex].LowerLimit, true) + "/" + TexasUtility.ToChipString(mNowTableList[mNowIndex].UpperLimit, true);
            BringChipText.color = Color.white;
            StartText.text = XLocale.Lan(1010);
        }

        PowerBar.fillAmount = value;
        XPBar.value = value;

        // The ad button replaces the toggles only on the free-play tier, while free-play views
        // remain and the balance is under the free-play minimum.
        bool ad = mNowTableList[mNowIndex].BigBlind == freeTableBigBlind && GameApp.ADSystem.DrawAdInfos[ADSystem.AdPlacementId.freePlay].Value > 0 && chip < GameApp.ADSystem.FreePlayMinChip;
        XTransform.ActiveGameobject(Toggles, !ad);
        XTransform.ActiveGameobject(AdButton, ad);
    }

    private void OnClickMinus()
    {
        if (mNowIndex > 0)
            SelectSlider.value = mNowTableList[mNowIndex - 1].ProgressMax / 10000f;
    }

    private void OnClickAdd()
    {
        if (mNowIndex < mNowTableList.Count - 1)
            SelectSlider.value = mNowTableList[mNowIndex + 1].ProgressMax / 10000f;
    }

    private void ChangeTableCapacity()
    {
        // Lists are built lazily for each seat count and kept in mTablesConfig, so mNowTableList
        // refers to the cached list object.
        if (!mTablesConfig.TryGetValue((int)this.mSelectCap, out mNowTableList))
        {
            mNowTableList = new List<D_Normal_Table>();
            for (int i = 0; i < D_Normal_Table.List.Count; i++)
            {
                if (D_Normal_Table.List[i].SeatNum == (int)this.mSelectCap)
                {
                    mNowTableList.Add(D_Normal_Table.List[i]);
                }
            }
            mTablesConfig.Add((int)this.mSelectCap, mNowTableList);
        }

        //如果没有场次的话，那么所有的控件都是无法使用的
        if (mNowTableList.Count == 0)
        {
            XTransform.IsEnable(SelectSlider, false);
            XTransform.IsEnable(AddButton, false);
            XTransform.IsEnable(MinusButton, false);
            return;
        }

        OnValueChanged(this.SelectSlider.value);
    }

    public override void Open()
    {
        base.Open();
        ChangeTableCapacity();
        // ChangeTableCapacity has to run first because GetMyPerfectTable reads mNowTableList.
        SelectSlider.value = GetMyPerfectTable().ProgressMax / 10000f;
    }

    public override void Close()
    {
        base.Close();

        mTablesConfig.Clear();
        mTablesConfig = null;

        mNowTableList.Clear();
        mNowTableList = null;
    }

    D_Normal_Table GetMyPerfectTable()
    {
        long chip = GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP);
        // The suggested tier is the first whose big blind is at least 1/200 of the balance, so
        // 1,000,000 chips gives a target of 5000. If free play is available, the target becomes
        // the free room's big blind instead.
        long chipReserved = chip / 200;
        //是否有免费体验的场次
        if (GameApp.ADSystem.DrawAdInfos[ADSystem.AdPlacementId.freePlay].Value > 0
            && GameApp.ADSystem.FreePlayMinChip > chip && GameApp.MainPlayer.Level >= GameApp.ADSystem.FreePlayMinLv)
        {
            freeTableBigBlind = D_Normal_Table.Find(D_Global.Find(GlobalConstValue.GlobalFreePlayRoomIdConfigID).IntVal).BigBlind;
            chipReserved = freeTableBigBlind;
        }

        for (int i = 0; i < mNowTableList.Count; i++)
        {

            if (chipReserved <= mNowTableList[i].BigBlind)
            {
                return mNowTableList[i];
            }
        }
        // When every big blind is below the target, the last tier in list order is suggested.
        return mNowTableList[mNowTableList.Count - 1];
    }
}
