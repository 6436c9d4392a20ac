/*
 * Shows the daily sign-in grid with a sign button and an optional ad button. Start wires the
 * buttons to RewardsSystem and ADSystem and moves the sign button aside while an ad is available.
 * UpdateData builds one Widget_SignIn per D_Sign row the first time, and afterwards only refreshes
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UniRx;

public class Panel_SignIn : Panel_SignInVw
{
    public Widget_SignIn Widget;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();

        GameApp.ADSystem.DrawAdInfos[ADSystem.AdPlacementId.dailyBonus]
            .Select(x => x > 0)
			.Subscribe(x =>
            {
                XTransform.ActiveGameobject(AdBtn, x);

                var pos = SignBtn.GetComponent<RectTransform>().anchoredPosition;
                // While the ad button shows, the sign button mirrors its x position, so AdBtn at
                // 150 puts SignBtn at -150; otherwise SignBtn is centred at 0.
                pos.x = x ? -AdBtn.GetComponent<RectTransform>().anchoredPosition.x : 0;
                SignBtn.GetComponent<RectTransform>().anchoredPosition = pos;
            }).AddTo(this);

        SignBtn.OnClickAsObservable()
        .Subscribe(_ =>
        {
            GameApp.RewardsSystem.C2GReqReceiveSignRewards();
        }).AddTo(this);

        AdBtn.OnClickAsObservable()
        .Subscribe(_ =>
        {
            GameApp.ADSystem.ShowRewardVideo(ADSystem.AdPlacementId.dailyBonus);
        }).AddTo(this);

	}

    public void UpdateData()
    {
        XTransform.IsEnable(SignBtn, !GameApp.RewardsSystem.TodayIsSignIn);
        // The label reads SignBtn.interactable, so it must come after the IsEnable call.
        SignBtnText.text = SignBtn.interactable ? XLocale.Lan(1375) : XLocale.Lan(1376);

        if (Grid.transform.childCount > 0)
        {
            UpdateItems();
        }
        else
        {
            XTransform.DestroyChildren(Grid.transform);
            List<D_Sign> configs = D_Sign.List;
            for (int i = 0; i < configs.Count; i++)
            {
                GameObject go = XTransform.AddChild(Grid.gameObject, Widget.gameObject);
                Widget_SignIn signIn = go.GetComponent<Widget_SignIn>();
                // Days are 1-based: the row at index 0 is day 1.
                signIn.SetData(i + 1);
                signIn.UpdateData();
            }
        }
    }

    public void UpdateItems()
    {
        foreach (Transform tf in Grid.transform)
        {
            tf.GetComponent<Widget_SignIn>().UpdateData();
        }
    }

}
