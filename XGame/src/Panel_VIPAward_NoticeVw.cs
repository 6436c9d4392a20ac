/// <summary>
/// View binding whose Awake caches NumText, the Content RectTransform that holds it, and SureBtn,
/// all found by path after base.Awake.
/// </summary>
public class Panel_VIPAward_NoticeVw : XUIController
{
	protected UnityEngine.UI.Text NumText;
	protected UnityEngine.RectTransform Content;
	protected UnityEngine.UI.Button SureBtn;

	public Panel_VIPAward_NoticeVw()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		this.NumText = XTransform.FindInChild(parent:this.transform, name:"Content/NumText").GetComponent<UnityEngine.UI.Text>();
		this.Content = XTransform.FindInChild(parent:this.transform, name:"Content").GetComponent<UnityEngine.RectTransform>();
		this.SureBtn = XTransform.FindInChild(parent:this.transform, name:"SureBtn").GetComponent<UnityEngine.UI.Button>();
	}

}
