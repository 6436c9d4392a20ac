/*
 * Shows a waiting popup with a random localized tip and a spinning effect. Start picks a tip id
 * from a JSON array in the global config and rotates the effect every frame; ShowTime runs a
 * callback now or after a delay and can close the panel after a lifetime. All subscriptions are
 * bound to this component with AddTo.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UniRx;
using UnityEngine;
using XNetwork;

public class Panel_WaitingTips : Panel_WaitingTipsVw
{
    protected override void Start()
    {
        base.Start();
        var tipIds = JsonConvert.DeserializeObject<JArray>(D_Global.Find(GlobalConstValue.GlobalWaitTipsConfigID).StringVal);
        // Range with int arguments excludes the maximum, so the index runs from 0 to Count-1.
        text.text = XLocale.Lan((int)tipIds[UnityEngine.Random.Range(0,tipIds.Count)]);

        Observable.EveryUpdate()
            .Subscribe(_ =>
            {
                // -360 degrees per second turns the effect one full clockwise turn each second,
                // independent of frame rate.
                effect.transform.Rotate(0,0,-360*Time.deltaTime);
            }).AddTo(this);
            
    }


    public void ShowTime(Action action, double actionDelay, double lifeTime)
    {
        if (actionDelay > 0)
        {
            Observable.Timer(TimeSpan.FromSeconds(actionDelay)).Subscribe(_ =>
            {
                action?.Invoke();
                // Clearing the reference keeps the callback from running more than once.
                action = null;
            }).AddTo(this);
        }
        else
        {
            action?.Invoke();
            action = null;
        }


        // Both timers start at the call, so lifeTime is not measured from when the action runs.
        if (lifeTime > 0)
        {
            Observable.Timer(TimeSpan.FromSeconds(lifeTime)).Subscribe(_ =>
            {
                Close();
            }).AddTo(this);
        }
    }
}
