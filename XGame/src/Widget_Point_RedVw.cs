/// <summary>
/// Awake caches the Text child named num, which the subclass uses for its count.
/// </summary>
public class Widget_Point_RedVw : XUIWidget
{
	protected UnityEngine.UI.Text num;

	public Widget_Point_RedVw()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		this.num = XTransform.FindInChild(parent:this.transform, name:"num").GetComponent<UnityEngine.UI.Text>();
	}

}
