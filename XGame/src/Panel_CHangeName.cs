/*
 * Rename panel that caps input at 12 characters and shows how many remain. On send it either
 * requests a rename or, with no free renames left and card info known, starts a paid purchase.
 * Open requests card info when no free renames remain. UpdateData stores the price and keeps the
 * button label tied to ChangeNameTimes.
 */
using UnityEngine;

using System;

using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;

public class Panel_CHangeName : Panel_CHangeNameVw
{
    private int characterLimit;

    private int m_itemId;

    private string m_productId;

    private int m_cash;

    private int m_freeTimes;

    protected override void Awake()
    {
        base.Awake();
        
        CloseBtn.onClick.AddListener(Close);
        SendBtn.onClick.AddListener(OnChangeName);
        TextInput.onValueChanged.AddListener(OnValueChanged);
        TextInput.onEndEdit.AddListener(OnEndEdit);

        characterLimit = 12;
        TextInput.characterLimit = characterLimit;
        XUIUtility.Format(RemainLength, characterLimit);
    }

    public override void Open()
    {
        base.Open();
        m_freeTimes = GameApp.MainPlayer.ChangeNameTimes.Value;
        if(m_freeTimes <= 0)
        {
            GameApp.PlayerSystem.C2GReqRenameCardInfo();
        }
    }

    private void OnValueChanged(string name)
    {
        // Remaining = 12 − length. For example, "abcde" shows 7.
        XUIUtility.Format(RemainLength, characterLimit - name.Length);
    }

    private void OnEndEdit(string name)
    {
        XUIUtility.Format(RemainLength, characterLimit - name.Length);
    }

    private void OnChangeName()
    {
        string name = TextInput.text.Trim();
        if (string.IsNullOrEmpty(name))
        {
            
            Panel_SystemNotice.ShowTopTips(XLocale.Lan(1345));
            return;
        }
        // If m_itemId is still 0, because card info has not arrived, the code falls through to a
        // plain rename request.
        if (GameApp.MainPlayer.ChangeNameTimes.Value <= 0 && m_itemId != 0)
        {
            SDKHelper.Pay(RechargeSystem.ERechargeType.ChangeNameCard, m_itemId, m_productId, m_cash);
        }
        else
        {
            GameApp.PlayerSystem.C2GChangeName(name);
        }
    }

    public void UpdateData(int itemId, string productId, int cash)
    {
        m_itemId = itemId;
        m_productId = productId;
        m_cash = cash;

        // A ReactiveProperty pushes its current value on subscribe, so the label refreshes at
        // once. AddTo ties the subscription to this panel's lifetime.
        GameApp.MainPlayer.ChangeNameTimes.Subscribe(x =>
        {
            RefreshBtn(x);
        }).AddTo(this);
    }

    public void RefreshBtn(int freeTimes)
    {
        // The price is shown as m_cash / 100. For example, 499 becomes 4.99 with the currency
        // symbol.
        BtnText.text = freeTimes > 0 ? XLocale.Lan(12) : TexasUtility.AddCurrencySymbol(m_cash / 100.0f);
    }
    
}
