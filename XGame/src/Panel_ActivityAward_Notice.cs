/*
 * Short-lived popup for an activity reward. SetData fills the icon and amount, Open adds a text
 * effect, and Start scales the content in, plays a sound and closes the panel after 2.5 seconds.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Panel_ActivityAward_Notice : Panel_ActivityAward_NoticeVw
{
    public GameObject Effect;

    protected override void Awake()
    {
        base.Awake();
        // Turns off the base tween flag; Start plays its own scale tween instead.
        m_useTween = false;
    }

    protected override void Start()
    {
        base.Start();
        // From() grows the content from 0.7 to its set scale, and SetUpdate(true) makes the tween
        // ignore Time.timeScale.
        var tween = Content.transform.DOScale(new Vector3(0.7f, 0.7f, 1), 0.5f).SetUpdate(true).From().SetEase(Ease.OutBack);
        tween.Play();
        Invoke("Close", 2.5f);
        GameAudio.Play(GlobalConstValue.AudioConfigID_18, GameAudioChannel.Sound);
    }

    public override void Open()
    {
        base.Open();
        GameObject go = XTransform.AddChild(gameObject, Effect, true, true);
        go.FindOrCreateComponent<XEffctAutoSortingOrder>().Sort();
        TextMesh text = go.GetComponentInChildren<TextMesh>();
        text.text = XLocale.Lan(1682);
    }

    public override void Close()
    {
        base.Close();
    }

    public void SetData(PlayerAttributeType type, long num)
    {
        string icon = string.Empty;
        string text = string.Empty;
        switch (type)
        {
            case PlayerAttributeType.CHIP:
                icon = "uicon_get_chip";
                text = XLocale.Lan(1362);
                break;
            case PlayerAttributeType.BLASTER_TICKET:
                icon = "uicon_get_lhj";
                text = XLocale.Lan(1363);
                break;
            default:
                // Other attribute types return early and leave the icon and text as they were.
                return;
        }
        Icon.sprite = GameApp.Gui.CommonAtlas.GetSprite(icon);
        // N0 adds group separators, so 1234567 shows as 1,234,567 in an English culture.
        NumText.text = string.Format(text, num.ToString("N0"));
    }
}
