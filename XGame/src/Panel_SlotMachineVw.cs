using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class Panel_SlotMachineVw : XUIController
{
    
    
    /// <summary>
    /// CloseBtn 自动引用
    /// </summary>
    protected Button CloseBtn;

    
    /// <summary>
    /// AwardBtn 自动引用
    /// </summary>
    protected Button AwardBtn;

    
    /// <summary>
    /// TotalPrizePool 自动引用
    /// </summary>
    protected Text TotalPrizePool;

    
    /// <summary>
    /// HeadIcon 自动引用
    /// </summary>
    protected Image HeadIcon;

    
    /// <summary>
    /// Text 自动引用
    /// </summary>
    protected Text Text;

    
    /// <summary>
    /// PlayerName 自动引用
    /// </summary>
    protected Text PlayerName;

    
    /// <summary>
    /// PlayerBonus 自动引用
    /// </summary>
    protected Text PlayerBonus;

    
    /// <summary>
    /// Bonus 自动引用
    /// </summary>
    protected Text Bonus;

    
    /// <summary>
    /// Times 自动引用
    /// </summary>
    protected Text Times;

    
    /// <summary>
    /// Content 自动引用
    /// </summary>
    protected RectTransform Content;

    
    /// <summary>
    /// SlotMachine 自动引用
    /// </summary>
    protected SlotMachine SlotMachine;

    
    /// <summary>
    /// Joystick 自动引用
    /// </summary>
    protected Joystick Joystick;

    
    /// <summary>
    /// VipText 自动引用
    /// </summary>
    protected Text VipText;

    
    /// <summary>
    /// Effect_Arrow 自动引用
    /// </summary>
    protected RectTransform Effect_Arrow;

    
    /// <summary>
    /// HeadBg 自动引用
    /// </summary>
    protected RectTransform HeadBg;

    
    /// <summary>
    /// VIPBg 自动引用
    /// </summary>
    protected Image VIPBg;



    /// <summary>
    /// Every lookup uses a fixed path under this panel, so renaming or moving a child in the prefab
    /// breaks Awake.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
        AwardBtn = XTransform.FindInChild(transform, "AwardBtn").GetComponent<Button>();
        TotalPrizePool = XTransform.FindInChild(transform, "TotalPrizePool").GetComponent<Text>();
        HeadIcon = XTransform.FindInChild(transform, "HeadBg/HeadIcon").GetComponent<Image>();
        Text = XTransform.FindInChild(transform, "HeadBg/Text").GetComponent<Text>();
        PlayerName = XTransform.FindInChild(transform, "HeadBg/PlayerName").GetComponent<Text>();
        PlayerBonus = XTransform.FindInChild(transform, "HeadBg/PlayerBonus").GetComponent<Text>();
        Bonus = XTransform.FindInChild(transform, "Bg/Bonus").GetComponent<Text>();
        Times = XTransform.FindInChild(transform, "Bg/Times").GetComponent<Text>();
        // The reel content sits under SlotMachine/RollMask.
        Content = XTransform.FindInChild(transform, "SlotMachine/RollMask/Content").GetComponent<RectTransform>();
        SlotMachine = XTransform.FindInChild(transform, "SlotMachine").GetComponent<SlotMachine>();
        Joystick = XTransform.FindInChild(transform, "Joystick").GetComponent<Joystick>();
        VipText = XTransform.FindInChild(transform, "VIPBg/VipText").GetComponent<Text>();
        Effect_Arrow = XTransform.FindInChild(transform, "Effect_Arrow").GetComponent<RectTransform>();
        HeadBg = XTransform.FindInChild(transform, "HeadBg").GetComponent<RectTransform>();
        VIPBg = XTransform.FindInChild(transform, "VIPBg").GetComponent<Image>();
    }
}
