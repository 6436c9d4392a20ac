/*
 * Moves a gift icon from one transform's position to another's over one second, then reports the
 * gift id through OnFlyCompleted and hides itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Widget_FlyGift : XUIWidget
{
    [HideInInspector]
    public UnityAction<int> OnFlyCompleted;
    private int giftId;
    private Image GiftIcon;

    protected override void Awake()
    {
        base.Awake();
        GiftIcon = GetComponent<Image>();
    }

    public int GiftId
    {
        get { return giftId; }
        set
        {
            // An unknown gift id is ignored, keeping the previous id and icon.
            if (D_Gift.Find(value) == null) return;
            giftId = value;
            GiftIcon.sprite = GameApp.Gui.GiftAtlas.GetSprite(D_Gift.Find(giftId).Res);
        }
    }

    public void Fly(Transform origin, Transform target)
    {
        transform.position = origin.position;
        this.transform.ActiveGameobject(true);
        // The callback is cleared after each flight, so it must be set again before every Fly
        // call.
        transform.DOMove(target.position, 1f).OnComplete(() =>
        {
            OnFlyCompleted(giftId);
            OnFlyCompleted = null;
            this.ActiveGameobject(false);
        });
    }
}
