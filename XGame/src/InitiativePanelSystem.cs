/*
 * Holds two static queues, reward notices and deferred actions, that any code can fill through Add
 * and AddCurrency. OnUpdate takes them out one item at a time, and only while the main menu is
 * open. A reward waits until neither notice panel is showing, and an action waits until no pop-up
 * panel is up. Each queue has its own counter to space out dequeues, and Clear empties both queues
 * but leaves the counters as they are.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 优先队列系统
/// </summary>
public class InitiativePanelSystem : KernelSystem
{
    /// <param name="action">行为</param>
    public static void Add(Action action)
    {
        ActionQueue.Enqueue(action);
    }

    public static void AddCurrency(Currency currency)
    {
        CurrencyQueue.Enqueue(currency);
    }

    /// <summary>
    /// 控制间隔
    /// </summary>
    const int INTERVAL = 5;

    /// <summary>
    /// 行为队列节点
    /// </summary>
    int actionNode = 0;

    /// <summary>
    /// 货币相关队列节点
    /// </summary>
    int currencyNode = 0;

    /// <summary>
    /// 行为队列
    /// </summary>
    static Queue<Action> ActionQueue = new Queue<Action>();

    /// <summary>
    /// 货币队列
    /// </summary>
    static Queue<Currency> CurrencyQueue = new Queue<Currency>();

    public override void Clear()
    {
        ActionQueue.Clear();
        CurrencyQueue.Clear();
    }

    public override bool Init()
    {
        return true;
    }

    public override void OnQuit()
    {
    }

    public override void OnUpdate(float timespan)
    {
        // Both notice panels are checked, so a new reward notice opens only after the previous one
        // has closed.
        if (CurrencyQueue.Count > 0
            && GameApp.Gui.IsOpenUI("Panel_ActivityAward_Notice") == false
            && GameApp.Gui.IsOpenUI("Panel_VIPAward_Notice") == false
            && GameApp.Gui.IsOpenUI("Panel_MainMenu"))
        {
            // While conditions hold, the counter goes 0 to -1, then the next update dequeues,
            // resets it to 5 and drops it to 4, and five more updates bring it back to -1, so
            // dequeues are six qualifying updates apart.
            if (currencyNode < 0)
            {
                currencyNode = INTERVAL;
                //出队
                var currency = CurrencyQueue.Dequeue();
                if (currency.Type == (int)PlayerAttributeType.VIP_CARD)
                {
                    GameApp.Gui.OpenUI<Panel_VIPAward_Notice>("Panel_VIPAward_Notice").SetData(currency.Num);
                }
                else
                {
                    GameApp.Gui.OpenUI<Panel_ActivityAward_Notice>("Panel_ActivityAward_Notice").SetData((PlayerAttributeType)currency.Type, currency.Num);
                    
                }
                

            }

            // The counter only moves on updates where this block runs, so time with the menu
            // closed or the queue empty does not count toward the interval.
            currencyNode--;
        }

        if (ActionQueue.Count > 0 && GameApp.Gui.IsOpenUI("Panel_MainMenu") && !GameApp.Gui.HavePopUpPanel)
        {

            if (actionNode < 0)
            {
                actionNode = INTERVAL;
                //出队
                ActionQueue.Dequeue()();

            }
            actionNode--;
        }
    }

    public override void OnEnterGame()
    {
        base.OnEnterGame();


    }

}
