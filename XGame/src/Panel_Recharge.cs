/*
 * Extends Panel_RechargeVw, which supplies CloseBtn, Content, TitleVipText, TotalImage and
 * TotalAddText. Rows are Widget_Recharge components on reused copies of the hidden template. Open
 * draws RechargeSystem.ChipInfos and then requests the current list. UpdateList also redraws the
 * VIP name and the total bonus, and hides TotalImage when TotalAdd is 0 or less.
 */
using System.Collections.Generic;

/// <summary>
/// The chip shop: one Widget_Recharge row per offer (copies of the Content's Widget_Recharge
/// child), the player's VIP level and total bonus.
/// </summary>
public class Panel_Recharge : Panel_RechargeVw
{
    private Widget_Recharge template;
    private readonly List<Widget_Recharge> rows = new List<Widget_Recharge>();

    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
        template = XTransform.FindInChild(Content.transform, "Widget_Recharge").gameObject.FindOrCreateComponent<Widget_Recharge>();
        XTransform.ActiveGameobject(template, false);
    }

    public override void Open()
    {
        base.Open();
        UpdateList();
        GameApp.RechargeSystem.C2GReqRechargeChipList();
    }

    public void UpdateList()
    {
        List<RechargeChipInfo> infos = GameApp.RechargeSystem.ChipInfos;
        for (int i = 0; i < infos.Count; i++)
        {
            if (i >= rows.Count)
            {
                rows.Add(XTransform.AddChild<Widget_Recharge>(Content.gameObject, template.gameObject));
            }
            XTransform.ActiveGameobject(rows[i], true);
            rows[i].SetData(infos[i]);
        }
        for (int i = infos.Count; i < rows.Count; i++)
        {
            XTransform.ActiveGameobject(rows[i], false);
        }
        TitleVipText.text = VipSystem.GetVipName(GameApp.MainPlayer.Vip);
        XTransform.ActiveGameobject(TotalImage, GameApp.RechargeSystem.TotalAdd > 0);
        // Example: TotalAdd 20 gives "+20%". The text is set even while the image is hidden.
        TotalAddText.text = "+" + GameApp.RechargeSystem.TotalAdd + "%";
    }
}
