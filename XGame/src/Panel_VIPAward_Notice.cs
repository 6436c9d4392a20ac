/// <summary>
/// Notice panel built on the generated view. Awake turns off m_useTween and wires SureBtn to Close.
/// Start plays its own scale-in tween and a sound. Open spawns an effect child with a localized
/// label. SetData formats an amount into NumText.
/// </summary>
public class Panel_VIPAward_Notice : Panel_VIPAward_NoticeVw
{
	public UnityEngine.GameObject Effect;

	public Panel_VIPAward_Notice()
	{
	}

	protected override void Awake()
	{
		base.Awake();
		this.m_useTween = false;
		this.SureBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Close));
	}

	protected override void Start()
	{
		base.Start();
		// Because From is applied, Content grows from 0.7 scale to its current scale over 0.5 s
		// with an OutBack overshoot. Independent update keeps the tween running even when the time
		// scale is 0.
		var tween = DG.Tweening.ShortcutExtensions.DOScale(target:this.Content.transform, endValue:new UnityEngine.Vector3(x:0.700000f, y:0.700000f, z:1.000000f), duration:0.500000f);
		DG.Tweening.TweenSettingsExtensions.SetUpdate<DG.Tweening.Tweener>(t:tween, isIndependentUpdate:true);
		DG.Tweening.TweenSettingsExtensions.From<DG.Tweening.Tweener>(t:tween);
		DG.Tweening.TweenSettingsExtensions.SetEase<DG.Tweening.Tweener>(t:tween, ease:DG.Tweening.Ease.OutBack);
		DG.Tweening.TweenExtensions.Play<DG.Tweening.Tweener>(t:tween);
		GameAudio.Play(id:GlobalConstValue.AudioConfigID_17, channel:GameAudioChannel.Sound, delay:0.000000f, loop:1, onPlayEnd:null);
	}

	public override void Open()
	{
		base.Open();
		var effect = XTransform.AddChild(parent:this.gameObject, prefab:this.Effect, uiLayer:true, recursively:true);
		// The spawned effect gets a sorting component, which is created if missing, and it is
		// sorted right away so it renders within the UI layer.
		XUtility.FindOrCreateComponent<XEffctAutoSortingOrder>(parent:effect).Sort();
		effect.GetComponentInChildren<UnityEngine.TextMesh>().text = XLocale.Lan(id:1682);
	}

	public void SetData(long num)
	{
		XUIUtility.Format(text:this.NumText, objs:new object[]{ num});
	}

}
