/// <summary>
/// Recharge row widget: SetData stores a RechargeChipInfo and fills every label from it and from
/// GameApp.RechargeSystem.TotalAdd. A click calls SDKHelper.Pay with that stored info, so SetData
/// must run before any click.
/// </summary>
public class Widget_Recharge : Widget_RechargeVw
{
	private RechargeChipInfo info;

	public Widget_Recharge()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		this.RechargeBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Recharge));
	}

	private void Recharge()
	{
		SDKHelper.Pay(type:RechargeSystem.ERechargeType.Chips, id:this.info.RechargeId, productid:this.info.ProductId, price:this.info.Cash);
	}

	public void SetData(RechargeChipInfo info)
	{
		this.info = info;
		XTransform.ActiveGameobject(transform:this.Tag, isEnable:info.RechargeAdd > 0);
		this.TagText.text = (info.RechargeAdd) + "%";
		// The bonus percentages add before scaling: Chips 1000, RechargeAdd 20 and TotalAdd 10
		// give 1000*130/100 = 1300; the multiplication runs first, so integer division truncates
		// only once.
		long val = info.Chips * (100 + info.RechargeAdd + GameApp.RechargeSystem.TotalAdd) / 100;
		// When any bonus applies, ValueText1 shows the boosted total and ValueText2 the base
		// chips; the highlight shows only for the row's own RechargeAdd, not for TotalAdd alone.
		if(info.RechargeAdd > 0 || GameApp.RechargeSystem.TotalAdd > 0)
		{
			XTransform.ActiveGameobject(transform:this.HeightLighRect, isEnable:info.RechargeAdd > 0);
			XTransform.ActiveGameobject(transform:this.ValueText, isEnable:false);
			XTransform.ActiveGameobject(transform:this.ValueText1, isEnable:true);
			this.ValueText1.text = val.ToString("N0");
			this.ValueText2.text = info.Chips.ToString("N0");
		}
		else
		{
			XTransform.ActiveGameobject(transform:this.HeightLighRect, isEnable:false);
			XTransform.ActiveGameobject(transform:this.ValueText, isEnable:true);
			XTransform.ActiveGameobject(transform:this.ValueText1, isEnable:false);
			this.ValueText.text = info.Chips.ToString("N0");
		}
		// The multiplier label uses float division, so VipChipAdd 50 formats as 1.5.
		XUIUtility.Format(text:this.VipMultipleText, objs:new object[]{1f + info.VipChipAdd / 100f});
		// The VIP multiplier stacks on the bonus total: VipChipAdd 50 turns 1300 into 1950; the
		// integer division drops any fraction.
		val = val * (100 + info.VipChipAdd) / 100;
		this.ValueText3.text = val.ToString("N0");
		XUIUtility.Format(text:this.VipText, objs:new object[]{info.VipExp});
		if(info.VipExpAdd > 0)
		{
			XTransform.ActiveGameobject(transform:this.VipAddText, isEnable:true);
			XUIUtility.Format(text:this.VipAddText, objs:new object[]{info.VipExpAdd});
		}
		else
		{
			XTransform.ActiveGameobject(transform:this.VipAddText, isEnable:false);
		}
		if(string.IsNullOrEmpty(value:info.ChipImg) == false)
		{
			this.ChipsIcon.sprite = GameApp.Gui.LoadSprite(url:"Common/" + info.ChipImg);
		}
		// Cash is divided by 100 as a float before the currency symbol is added, so 499 becomes
		// 4.99.
		XUIUtility.Format(text:this.RechargeBtnText, objs:new object[]{TexasUtility.AddCurrencySymbol(value:info.Cash / 100f)});
	}

}
