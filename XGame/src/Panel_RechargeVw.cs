/// <summary>
/// View binding for the recharge panel: Awake runs base.Awake, then resolves twelve children by
/// slash-separated paths under this transform and caches each one as a Button, ScrollRect,
/// VerticalLayoutGroup, Text or Image in a protected field. Apart from CloseBtn, every path sits
/// under one of three subtrees: Bg, HalfMonthBg or VIPBG. Moving a node in the prefab therefore
/// means editing its path here.
/// </summary>
public class Panel_RechargeVw : XUIController
{
	protected UnityEngine.UI.Button CloseBtn;
	protected UnityEngine.UI.ScrollRect ScrollView;
	protected UnityEngine.UI.VerticalLayoutGroup Content;
	protected UnityEngine.UI.Button HalfMonthBtn;
	protected UnityEngine.UI.Text HalfMonthText;
	protected UnityEngine.UI.Text HalfMonthText1;
	protected UnityEngine.UI.Text HalfMonthText2;
	protected UnityEngine.UI.Text TitleVipText;
	protected UnityEngine.UI.Text HalfMonthBtnText;
	protected UnityEngine.UI.Text TotalAddText;
	protected UnityEngine.UI.Image TotalImage;
	protected UnityEngine.UI.Image VIPBG;

	public Panel_RechargeVw()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		this.CloseBtn = XTransform.FindInChild(parent:this.transform, name:"CloseBtn").GetComponent<UnityEngine.UI.Button>();
		this.ScrollView = XTransform.FindInChild(parent:this.transform, name:"Bg/ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
		// Content is fetched as its VerticalLayoutGroup rather than as a plain transform, so
		// callers get the layout component of the scroll view's content node directly.
		this.Content = XTransform.FindInChild(parent:this.transform, name:"Bg/ScrollView/Viewport/Content").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		this.HalfMonthBtn = XTransform.FindInChild(parent:this.transform, name:"HalfMonthBg/HalfMonthBtn").GetComponent<UnityEngine.UI.Button>();
		this.HalfMonthText = XTransform.FindInChild(parent:this.transform, name:"HalfMonthBg/HalfMonthText").GetComponent<UnityEngine.UI.Text>();
		this.HalfMonthText1 = XTransform.FindInChild(parent:this.transform, name:"HalfMonthBg/HalfMonthText1").GetComponent<UnityEngine.UI.Text>();
		this.HalfMonthText2 = XTransform.FindInChild(parent:this.transform, name:"HalfMonthBg/HalfMonthText2").GetComponent<UnityEngine.UI.Text>();
		this.TitleVipText = XTransform.FindInChild(parent:this.transform, name:"VIPBG/TitleVipText").GetComponent<UnityEngine.UI.Text>();
		this.HalfMonthBtnText = XTransform.FindInChild(parent:this.transform, name:"HalfMonthBg/HalfMonthBtn/HalfMonthBtnText").GetComponent<UnityEngine.UI.Text>();
		// TotalAddText sits inside TotalImage, which the next line looks up separately as an
		// Image.
		this.TotalAddText = XTransform.FindInChild(parent:this.transform, name:"VIPBG/TotalImage/TotalAddText").GetComponent<UnityEngine.UI.Text>();
		this.TotalImage = XTransform.FindInChild(parent:this.transform, name:"VIPBG/TotalImage").GetComponent<UnityEngine.UI.Image>();
		// VIPBG is the path prefix for three other lookups above, and here it is also cached as an
		// Image in its own right.
		this.VIPBG = XTransform.FindInChild(parent:this.transform, name:"VIPBG").GetComponent<UnityEngine.UI.Image>();
	}

}
