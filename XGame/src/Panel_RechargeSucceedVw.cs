/// <summary>
/// View binding that, in Awake after base.Awake, caches a button and two Text children found by
/// name under this transform for a subclass to use.
/// </summary>
public class Panel_RechargeSucceedVw : XUIController
{
	protected UnityEngine.UI.Button ChangeLanBtn;
	protected UnityEngine.UI.Text ChipsText;
	protected UnityEngine.UI.Text VipText;

	public Panel_RechargeSucceedVw()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		this.ChangeLanBtn = XTransform.FindInChild(parent:this.transform, name:"ChangeLanBtn").GetComponent<UnityEngine.UI.Button>();
		this.ChipsText = XTransform.FindInChild(parent:this.transform, name:"ChipsText").GetComponent<UnityEngine.UI.Text>();
		this.VipText = XTransform.FindInChild(parent:this.transform, name:"VipText").GetComponent<UnityEngine.UI.Text>();
	}

}
