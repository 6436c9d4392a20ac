/// <summary>
/// View binding for a panel: Awake runs base.Awake, then resolves six Text and Button children by
/// path under this transform and caches them in protected fields for subclasses to fill.
/// GetComponent is chained straight onto each lookup, so each path must match the prefab's
/// hierarchy.
/// </summary>
public class Panel_HalfMonthCardVw : XUIController
{
	protected UnityEngine.UI.Text RemainDays;
	protected UnityEngine.UI.Button GetBtn;
	protected UnityEngine.UI.Text ChipsNum;
	protected UnityEngine.UI.Text RemainTime;
	protected UnityEngine.UI.Text GetBtnTxt;
	protected UnityEngine.UI.Button CloseBtn;

	public Panel_HalfMonthCardVw()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		// This lookup runs through three nested Image nodes, so the path must track that nesting
		// if the prefab changes.
		this.RemainDays = XTransform.FindInChild(parent:this.transform, name:"Image (2)/Image/Image/RemainDays").GetComponent<UnityEngine.UI.Text>();
		this.GetBtn = XTransform.FindInChild(parent:this.transform, name:"GetBtn").GetComponent<UnityEngine.UI.Button>();
		this.ChipsNum = XTransform.FindInChild(parent:this.transform, name:"ChipsNum").GetComponent<UnityEngine.UI.Text>();
		this.RemainTime = XTransform.FindInChild(parent:this.transform, name:"RemainTime").GetComponent<UnityEngine.UI.Text>();
		this.GetBtnTxt = XTransform.FindInChild(parent:this.transform, name:"GetBtn/GetBtnTxt").GetComponent<UnityEngine.UI.Text>();
		this.CloseBtn = XTransform.FindInChild(parent:this.transform, name:"CloseBtn").GetComponent<UnityEngine.UI.Button>();
	}

}
