/// <summary>
/// View binding for one recharge row: Awake, after base.Awake, finds thirteen children by path
/// under this transform and caches each one as a Button, Text, Image or RectTransform for
/// Widget_Recharge to fill.
/// </summary>
public class Widget_RechargeVw : XUIWidget
{
	protected UnityEngine.UI.Button RechargeBtn;
	protected UnityEngine.UI.Text ValueText;
	protected UnityEngine.UI.Text ValueText1;
	protected UnityEngine.UI.Text ValueText2;
	protected UnityEngine.UI.Text VipMultipleText;
	protected UnityEngine.UI.Image ChipsIcon;
	protected UnityEngine.UI.Text ValueText3;
	protected UnityEngine.UI.Text VipText;
	protected UnityEngine.UI.Text VipAddText;
	protected UnityEngine.UI.Image HeightLighRect;
	protected UnityEngine.RectTransform Tag;
	protected UnityEngine.UI.Text TagText;
	protected UnityEngine.UI.Text RechargeBtnText;

	public Widget_RechargeVw()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		this.RechargeBtn = XTransform.FindInChild(parent:this.transform, name:"RechargeBtn").GetComponent<UnityEngine.UI.Button>();
		this.ValueText = XTransform.FindInChild(parent:this.transform, name:"ValueText").GetComponent<UnityEngine.UI.Text>();
		this.ValueText1 = XTransform.FindInChild(parent:this.transform, name:"ValueText1").GetComponent<UnityEngine.UI.Text>();
		// ValueText2 is a child of ValueText1, so deactivating ValueText1 also hides it; that is
		// how the base-chips figure disappears when no bonus applies.
		this.ValueText2 = XTransform.FindInChild(parent:this.transform, name:"ValueText1/ValueText2").GetComponent<UnityEngine.UI.Text>();
		// VipMultipleText sits under an Image child that is not itself cached.
		this.VipMultipleText = XTransform.FindInChild(parent:this.transform, name:"Image/VipMultipleText").GetComponent<UnityEngine.UI.Text>();
		this.ChipsIcon = XTransform.FindInChild(parent:this.transform, name:"ChipsIcon").GetComponent<UnityEngine.UI.Image>();
		this.ValueText3 = XTransform.FindInChild(parent:this.transform, name:"ValueText3").GetComponent<UnityEngine.UI.Text>();
		this.VipText = XTransform.FindInChild(parent:this.transform, name:"VipText").GetComponent<UnityEngine.UI.Text>();
		// VipAddText likewise nests under VipText, and it is switched on or off as its own object
		// depending on whether VipExpAdd is positive.
		this.VipAddText = XTransform.FindInChild(parent:this.transform, name:"VipText/VipAddText").GetComponent<UnityEngine.UI.Text>();
		this.HeightLighRect = XTransform.FindInChild(parent:this.transform, name:"HeightLighRect").GetComponent<UnityEngine.UI.Image>();
		// Tag is kept as a bare RectTransform because Widget_Recharge only toggles it and writes
		// the percentage through TagText.
		this.Tag = XTransform.FindInChild(parent:this.transform, name:"Tag").GetComponent<UnityEngine.RectTransform>();
		this.TagText = XTransform.FindInChild(parent:this.transform, name:"Tag/TagText").GetComponent<UnityEngine.UI.Text>();
		this.RechargeBtnText = XTransform.FindInChild(parent:this.transform, name:"RechargeBtn/RechargeBtnText").GetComponent<UnityEngine.UI.Text>();
	}

}
