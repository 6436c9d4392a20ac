using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class Widget_RiseBlinds : Widget_RiseBlindsVw {

    Image RiseBlindsBG;
    float mRiseBlindTimer = -1;
    public IReactiveProperty<int> RiseBlindTime { get; set; }

    protected override void Awake()
    {
        base.Awake();
        RiseBlindsBG = transform.GetComponent<Image>();
    }

    protected override void Start()
    {
        base.Start();


        // Every positive value is re-emitted one second later, minus one, and written back, so the
        // countdown keeps feeding itself until it reaches zero. A value replaced during its second
        // is dropped, so only the latest countdown writes back.
        RiseBlindTime.Where((x) => { return x > 0; }).Delay(System.TimeSpan.FromSeconds(1)).Subscribe(x =>
        {
            if (x != RiseBlindTime.Value) return;
            x--;
            long time = x;
            if (time > 0)
            {
                XTransform.ActiveGameobject(RiseBlindsBG, true);
                RiseBlindsText.text = XLocale.Format(ELang.TABLETIPS_8, TimeUtility.ToTimerString(time, @"mm\:ss"));
            }
            else if (time == 0)
            {
                XTransform.ActiveGameobject(RiseBlindsBG, true);
                RiseBlindsText.text = XLocale.Lan(ELang.TABLETIPS_9);
            }
            else
            {
                XTransform.ActiveGameobject(RiseBlindsBG, false);
            }
            // Writing 0 back ends the loop because the filter drops values that are not positive.
            RiseBlindTime.Value = x;
        }).AddTo(this);
    }

    /// <summary>
    /// Uses the same display rules as the countdown above, but driven by mRiseBlindTimer rounded to
    /// whole seconds.
    /// </summary>
    void UpdateRiseBlindsTime()
    {
        long time = Mathf.RoundToInt(mRiseBlindTimer);
        if (time > 0)
        {
            XTransform.ActiveGameobject(RiseBlindsBG, true);
            RiseBlindsText.text = XLocale.Format(ELang.TABLETIPS_8, TimeUtility.ToTimerString(time, @"mm\:ss"));
        }
        else if (time == 0)
        {
            XTransform.ActiveGameobject(RiseBlindsBG, true);
            RiseBlindsText.text = XLocale.Lan(ELang.TABLETIPS_9);
        }
        else
        {
            XTransform.ActiveGameobject(RiseBlindsBG, false);
        }
    }
}
