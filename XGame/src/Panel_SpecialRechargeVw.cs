/// <summary>
/// View binding for a special recharge panel: Awake calls base.Awake, then caches ten Text, Image
/// and Button children found by path under this transform. Apart from CloseBtn, every node lives
/// under the Image child, which is itself cached in the Image field.
/// </summary>
public class Panel_SpecialRechargeVw : XUIController
{
	protected UnityEngine.UI.Button CloseBtn;
	protected UnityEngine.UI.Image Image;
	protected UnityEngine.UI.Image MultipleNumImg;
	protected UnityEngine.UI.Text MultipleText2;
	protected UnityEngine.UI.Text MultipleText;
	protected UnityEngine.UI.Text ChipsText;
	protected UnityEngine.UI.Button RechargeBtn;
	protected UnityEngine.UI.Text RechargeBtnText;
	protected UnityEngine.UI.Text ExtraAddText;
	protected UnityEngine.UI.Text LocalText;

	public Panel_SpecialRechargeVw()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		this.CloseBtn = XTransform.FindInChild(parent:this.transform, name:"CloseBtn").GetComponent<UnityEngine.UI.Button>();
		this.Image = XTransform.FindInChild(parent:this.transform, name:"Image").GetComponent<UnityEngine.UI.Image>();
		this.MultipleNumImg = XTransform.FindInChild(parent:this.transform, name:"Image/MultipleNumImg").GetComponent<UnityEngine.UI.Image>();
		this.MultipleText2 = XTransform.FindInChild(parent:this.transform, name:"Image/MultipleText2").GetComponent<UnityEngine.UI.Text>();
		this.MultipleText = XTransform.FindInChild(parent:this.transform, name:"Image/MultipleText").GetComponent<UnityEngine.UI.Text>();
		// This path ends in a space, so it matches only a node whose name carries that trailing
		// space.
		this.ChipsText = XTransform.FindInChild(parent:this.transform, name:"Image/ChipsText ").GetComponent<UnityEngine.UI.Text>();
		this.RechargeBtn = XTransform.FindInChild(parent:this.transform, name:"Image/RechargeBtn").GetComponent<UnityEngine.UI.Button>();
		this.RechargeBtnText = XTransform.FindInChild(parent:this.transform, name:"Image/RechargeBtn/RechargeBtnText").GetComponent<UnityEngine.UI.Text>();
		this.ExtraAddText = XTransform.FindInChild(parent:this.transform, name:"Image/ExtraAddText").GetComponent<UnityEngine.UI.Text>();
		// LocalText sits two levels down, under a second node also named Image inside the Image
		// child.
		this.LocalText = XTransform.FindInChild(parent:this.transform, name:"Image/Image/LocalText").GetComponent<UnityEngine.UI.Text>();
	}

}
