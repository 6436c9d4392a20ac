/*
 * Pairs a Slider with plus and minus buttons that move its value by one while it is inside the
 * slider's range.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Slider))]
public class Widget_AddNMinusSlider : XUIWidget
{
    public Slider mSlider;

    public Button mAddBtn;
    public Button mMinusBtn;

    public UnityAction<int> OnValueChange;

    protected override void Start()
    {
        base.Start();

        mAddBtn.onClick.AddListener(OnClickAdd);
        mMinusBtn.onClick.AddListener(OnClickMinus);
    }

    void OnClickMinus()
    {
        if (mSlider.value > mSlider.minValue)
        {
            // Slider clamps the assigned value, so 0.5 above a minimum of 0 drops to -0.5 and
            // lands on 0.
            mSlider.value --;
        }
    }

    void OnClickAdd()
    {
        if (mSlider.value < mSlider.maxValue)
        {
            mSlider.value++;
        }
    }
}
