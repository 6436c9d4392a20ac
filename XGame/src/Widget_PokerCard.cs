/*
 * Displays one playing card in the UI. Awake finds the child images and the button once, and
 * ShowPoker draws the face or the back from a sprite atlas fetched lazily from GameApp.Gui. While
 * enabled, the card listens for an event carrying an sbyte array of card codes and turns its
 * highlight on when its own code appears in the array. Disabling removes that listener and clears
 * the card and both lights. TurnOver and TweenMove animate flipping and sliding with DOTween.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

public class Widget_PokerCard : XUIWidget {
    private Poker mPoker;
    private SpriteAtlas m_atlas;
    private SpriteAtlas atlas {
        get {
            // The atlas is fetched on first use and cached. If the fetch returns null, it is tried
            // again on the next access.
            if (m_atlas == null) {
                m_atlas = GameApp.Gui.PokerNChipAtlas;
            }
            return m_atlas;
        }
    }
    protected Image PokerImage;
    protected Button PokerBtn;
    protected Image HighLightImage;
    protected Image LowLightImage;
    protected Image EyeOpenImage;
    protected Image EyeClosedImage;

    protected override void Awake() {
        base.Awake();
        PokerImage = XTransform.FindInChild(transform, "Poker").GetComponent<Image>();
        PokerBtn = XTransform.FindInChild(transform, "Poker").GetComponent<Button>();
        HighLightImage = XTransform.FindInChild(transform, "HighLight").GetComponent<Image>();
        LowLightImage = XTransform.FindInChild(transform, "LowLight").GetComponent<Image>();
        EyeOpenImage = XTransform.FindInChild(transform, "Poker/EyeOpen").GetComponent<Image>();
        EyeClosedImage = XTransform.FindInChild(transform, "Poker/EyeClosed").GetComponent<Image>();

        // The lambda reads mPoker at click time, so it reports whichever card is assigned then,
        // possibly null.
        PokerBtn.onClick.AddListener(() => {
            OnClickPoker?.Invoke(mPoker);
        });
        // The card starts with both eye icons hidden and the button disabled. Only ShowEye enables
        // the button again.
        HideEye();
    }

    [HideInInspector]
    public UnityAction<Poker> OnClickPoker;

    protected override void OnEnable() {
        base.OnEnable();
        EventCenterSystem.AddAsyncEventListener("UpdatePlayerCarCombinationShow", UpdatePlayerCardCombinationShow);
    }

    private void UpdatePlayerCardCombinationShow(object obj) {
        sbyte[] cards = obj as sbyte[];
        // Both lights are cleared first, so a null array, or a card that is not in the array, ends
        // up with no highlight.
        HighLight = false;
        LowLight = false;
        if (cards != null && mPoker != null) {
            if (Array.IndexOf(cards, mPoker.Code) != -1) {
                HighLight = true;
            }
        }
    }

    protected override void OnDisable() {
        // With mPoker cleared, ShowPoker falls back to the back sprite until a new card is
        // assigned.
        mPoker = null;
        HighLight = false;
        LowLight = false;
        EventCenterSystem.RemoveAsyncEventListener("UpdatePlayerCarCombinationShow", UpdatePlayerCardCombinationShow);
        base.OnDisable();
    }

    public Poker Poker {
        get { return mPoker; }
        set { mPoker = value; }
    }

    public void ShowPoker(bool front = true) {
        if (front && mPoker != null) {
            PokerImage.sprite = atlas.GetSprite(mPoker.GetSpriteName(false));
        } else {
            PokerImage.sprite = atlas.GetSprite("poker_back");
        }
    }

    public bool IsBack {
        // Strips the name with XUtility.CutCloneMarkForName and compares it to the sprite name
        // ShowPoker uses for the back.
        get { return XUtility.CutCloneMarkForName(PokerImage.sprite.name) == "poker_back"; }
    }

    public bool HighLight {
        get { return HighLightImage.gameObject.activeInHierarchy; }
        set { XTransform.ActiveGameobject(HighLightImage, value); }
    }

    public bool LowLight {
        get { return LowLightImage.gameObject.activeInHierarchy; }
        set { XTransform.ActiveGameobject(LowLightImage, value); }
    }

    public void ShowEye(bool open) {
        XTransform.IsEnable(PokerBtn, true);
        XTransform.ActiveGameobject(EyeOpenImage, open);
        XTransform.ActiveGameobject(EyeClosedImage, !open);
    }

    public void HideEye() {
        XTransform.ActiveGameobject(EyeOpenImage, false);
        XTransform.ActiveGameobject(EyeClosedImage, false);
        XTransform.IsEnable(PokerBtn, false);
    }

    Vector3 mRotate90 = new Vector3(0, 90, 0);
    Quaternion mRotate270 = Quaternion.Euler(0, -90, 0);
    public void TurnOver(float delay, float duringTime = 0.4f) {
        // The first half of duringTime turns the card to 90 degrees, edge-on. The card then snaps
        // to -90, swaps to the face sprite, and turns back to 0. With the default 0.4 seconds,
        // each half takes 0.2 seconds after delay.
        rectTransform.DOLocalRotate(mRotate90, 0.5f * duringTime).SetDelay(delay).OnComplete(() => {
            rectTransform.localRotation = mRotate270;
            ShowPoker();
            rectTransform.DOLocalRotate(Vector3.zero, 0.5f * duringTime);
        });
    }

    public void TweenMove(Transform target, float delay, UnityAction onComplete = null) {
        //先复原位置
        rectTransform.anchoredPosition = Vector2.zero;

        // position is the layout spot after anchoredPosition is zeroed. The card jumps to the
        // target's point, converted into the parent's local space, and then tweens back to that
        // spot over 0.2 seconds.
        Vector3 position = rectTransform.transform.localPosition;
        rectTransform.transform.localPosition = transform.parent.InverseTransformPoint(target.position);
        rectTransform.DOLocalMove(position, 0.2f).SetDelay(delay).OnComplete(() => {
            onComplete?.Invoke();
        });
    }
}
