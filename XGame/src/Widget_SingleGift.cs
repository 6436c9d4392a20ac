/*
 * One selectable gift cell in the send-gift list. Turning its toggle on stores its gift id in the
 * static CurrentSelect, which all cells share and Panel_SendGift reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_SingleGift : Widget_SingleGiftVw
{
    /// <summary>
    /// 0 means no gift is selected.
    /// </summary>
    public static int CurrentSelect;
    private Toggle toggle;
    private int mGiftId;

    public int GiftId
    {
        get { return mGiftId; }
    }

    protected override void Awake()
    {
        base.Awake();
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(onValueChanged);
    }

    private void onValueChanged(bool isOn)
    {
        if (isOn) CurrentSelect = mGiftId;
    }

    public void SetGift(int giftId)
    {
        D_Gift gift = D_Gift.Find(giftId);
        SetGift(gift);
    }

    public void SetGift(D_Gift gift)
    {
        if (gift == null)
        {
            return;
        }
        mGiftId = gift.GiftId;
        GiftIcon.sprite = GameApp.Gui.GiftAtlas.GetSprite(gift.Res);
        GiftPrice.text = TexasUtility.ToChipString(gift.Price, true);
        // A recycled cell takes its on state from CurrentSelect, so the highlight follows the
        // selected gift rather than the cell.
        toggle.isOn = CurrentSelect == mGiftId;
        if (toggle.group == null)
        {
            // Joins the parent's ToggleGroup so that only one gift is on at a time.
            toggle.group = transform.parent.GetComponent<ToggleGroup>();
        }
    }
}
