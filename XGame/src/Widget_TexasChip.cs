/*
 * Displays a chip stack with an amount, an icon and a background, and tweens it toward or away
 * from a target. Awake records the anchored home position. Every tween ends by snapping back
 * there, deactivating the widget and then invoking the optional callback. ChangeStyle mirrors the
 * widget horizontally for seats on the other side.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class Widget_TexasChip : XUIWidget
{

    protected Text ChipNum;
    public Image ChipIcon;
    protected Image ChipBG;
    long chip;
    Vector2 pos;

    protected override void Awake()
    {
        base.Awake();
        ChipNum = XTransform.FindInChild(transform, "ChipNum").GetComponent<Text>();
        ChipIcon = XTransform.FindInChild(transform, "ChipIcon").GetComponent<Image>();
        ChipBG = XTransform.FindInChild(transform, "ChipBG").GetComponent<Image>();
        // Stores the starting anchored position that ResetPos returns to after each tween.
        RecordPos();
    }

    /// <summary>
    /// Call this again if the home position changes, or ResetPos will return to the old spot.
    /// </summary>
    public void RecordPos()
    {
        pos = rectTransform.anchoredPosition;
    }

    public void ResetPos()
    {
        rectTransform.anchoredPosition = pos;
    }

    public void ChangeStyle(bool chipInLeft)
    {
        Vector3 scale = Vector3.one;
        if (!chipInLeft)
        {
            scale.x = -1f;
        }
        transform.localScale = scale;
        // ChipNum lies under this transform, so its own -1 cancels the parent's mirror and the
        // number still reads normally.
        ChipNum.transform.localScale = scale;
    }

    public long Chip
    {
        get
        {
            return chip;
        }
        set
        {
            chip = value;
            ChipNum.text = TexasUtility.ToChipString(chip, true);
            // Setting an amount always shows the background and the number again.
            ShowChipBGAndNumber = true;
            ChipIcon.sprite = TexasUtility.GetChipIconByNum(chip, true);
        }
    }

    public bool ShowChipBGAndNumber
    {
        get
        {
            // activeInHierarchy is false whenever a parent is inactive, even if ChipBG itself was
            // set active.
            return ChipBG.gameObject.activeInHierarchy;
        }
        set
        {
            XTransform.ActiveGameobject(ChipBG, value);
        }
    }

    /// <summary>
    /// With from true the chip starts at the target and flies to its current position, as when
    /// chips are dealt out; otherwise it flies to the target.
    /// </summary>
    public void TweenToTarget(Transform target, float dur, bool from = false, UnityAction callback = null)
    {
        if (from)
        {
            // The target's world position is turned into the parent's local space, since
            // DOLocalMove works in local coordinates.
            rectTransform.DOLocalMove(rectTransform.parent.InverseTransformPoint(target.position), dur).From().OnComplete
            (
                () =>
                {
                    // Snapping home before deactivating means the next show starts at the recorded
                    // position.
                    ResetPos();
                    XTransform.ActiveGameobject(this, false);
                    if (null == callback) return;
                    callback();
                }
            );
        }
        else
        {
            rectTransform.DOLocalMove(rectTransform.parent.InverseTransformPoint(target.position), dur).OnComplete
            (
                () =>
                {
                    ResetPos();
                    XTransform.ActiveGameobject(this, false);
                    if (null == callback) return;
                    callback();
                }
            );
        }
    }
}
