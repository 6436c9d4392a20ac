/*
 * Binds the main menu's widgets. Awake runs the base controller's Awake, then looks up each child
 * by a fixed path under this transform and stores its component in a protected field for
 * subclasses. The paths follow the prefab hierarchy under TitleBG, ContentBG and BottomBG, so
 * renaming or moving a child in the prefab means changing its path string here.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_MainMenuVw : XUIController
{
	// UIBind
	protected	Button	AutoMatchBtn;
	protected	Button	PokerTableBtn;
	protected	Button	ChampionMatchBtn;
	protected	Button	SlotsBtn;
	protected	Button	KnockoutMatchBtn;
	protected	Button	DushBtn;
	protected	Text	ChipsInfo;
	protected	Button	GetChipsBtn;
	protected	Button	FriendBtn;
	protected	Button	RankBtn;
	protected	Button	EmailBtn;
	protected	Button	RewardBtn;
	protected	Button	TaskBtn;
	protected	Text	GetRewardTxt;
	protected	Text	RoleName;
	protected	Image	RoleIcon;
	protected	Button	SettingBtn;
	protected	Text	LvNum;
	protected	Image	LvBar;
	protected	Image	VIPBar;
	protected	Image	VIPIcon;
	protected	Text	MyChipsText;
	protected	Image	MyChipsIcon;
	protected	Button	BuyChipsBtn;
	protected	Button	TrainingBtn;
	protected	Button	VIPBarBtn;
	protected	Image	Program;
	protected	Image	TotalImage;
	protected	Text	TotalAddText;
	protected	Image	Watch;
	protected	RectTransform	ActivityLayout;
	/// <summary>
	/// The red-point fields use the project's Widget_Point_Red component, fetched with GetComponent
	/// like the built-in UI types.
	/// </summary>
	protected	Widget_Point_Red	Widget_Point_Red_Email;
	protected	Widget_Point_Red	Widget_Point_Red_Reward;
	protected	Widget_Point_Red	Widget_Point_Red_Task;
	protected	Widget_Point_Red	Widget_Point_Red_Slots;
	/// <summary>
	/// VideoChipsBG and FreeChipsBG are bound as RectTransform rather than a UI component, so only
	/// their transform is cached.
	/// </summary>
	protected	RectTransform	VideoChipsBG;
	protected	RectTransform	FreeChipsBG;
	protected	Text	VideoChipsInfo;
	protected	Button	LookAdBtn;
	protected	Button	Facebook;
	protected   Text FreeTable;


    protected override void Awake()
    {
        base.Awake();

        // The six game-mode buttons, and Facebook further down, sit under the scroll view's
        // content node, so all share the ContentBG/PlayContent/Viewport/Content prefix.
        AutoMatchBtn	= XTransform.FindInChild(transform,@"ContentBG/PlayContent/Viewport/Content/AutoMatchBtn").GetComponent<Button>();
        PokerTableBtn	= XTransform.FindInChild(transform,@"ContentBG/PlayContent/Viewport/Content/PokerTableBtn").GetComponent<Button>();
        ChampionMatchBtn	= XTransform.FindInChild(transform,@"ContentBG/PlayContent/Viewport/Content/ChampionMatchBtn").GetComponent<Button>();
        SlotsBtn	= XTransform.FindInChild(transform,@"ContentBG/PlayContent/Viewport/Content/SlotsBtn").GetComponent<Button>();
        KnockoutMatchBtn	= XTransform.FindInChild(transform,@"ContentBG/PlayContent/Viewport/Content/KnockoutMatchBtn").GetComponent<Button>();
        DushBtn	= XTransform.FindInChild(transform,@"ContentBG/PlayContent/Viewport/Content/DushBtn").GetComponent<Button>();
        // ChipsInfo, GetChipsBtn, GetRewardTxt and Program all live inside the FreeChipsBG area
        // bound below.
        ChipsInfo	= XTransform.FindInChild(transform,@"ContentBG/FreeChipsBG/ChipsInfo").GetComponent<Text>();
        GetChipsBtn	= XTransform.FindInChild(transform,@"ContentBG/FreeChipsBG/GetChipsBtn").GetComponent<Button>();
        // The BottomBG buttons each carry their red-point widget as a child, bound further down.
        FriendBtn	= XTransform.FindInChild(transform,@"BottomBG/FriendBtn").GetComponent<Button>();
        RankBtn	= XTransform.FindInChild(transform,@"BottomBG/RankBtn").GetComponent<Button>();
        EmailBtn	= XTransform.FindInChild(transform,@"BottomBG/EmailBtn").GetComponent<Button>();
        RewardBtn	= XTransform.FindInChild(transform,@"BottomBG/RewardBtn").GetComponent<Button>();
        TaskBtn	= XTransform.FindInChild(transform,@"BottomBG/TaskBtn").GetComponent<Button>();
        // GetRewardTxt is a label nested inside GetChipsBtn, not a sibling of it.
        GetRewardTxt	= XTransform.FindInChild(transform,@"ContentBG/FreeChipsBG/GetChipsBtn/GetRewardTxt").GetComponent<Text>();
        RoleName	= XTransform.FindInChild(transform,@"TitleBG/RoleIconBG/RoleName").GetComponent<Text>();
        RoleIcon	= XTransform.FindInChild(transform,@"TitleBG/RoleIconBG/RoleIcon").GetComponent<Image>();
        // SettingBtn is found under MyChipsObj together with the chips and training buttons, not
        // in a group of its own.
        SettingBtn	= XTransform.FindInChild(transform,@"TitleBG/MyChipsObj/SettingBtn").GetComponent<Button>();
        LvNum	= XTransform.FindInChild(transform,@"TitleBG/LvObj/LvBarBG/LvNum").GetComponent<Text>();
        LvBar	= XTransform.FindInChild(transform,@"TitleBG/LvObj/LvBarBG/LvBar").GetComponent<Image>();
        // VIPBar and VIPIcon are children of VIPBarBtn, which is bound separately below as a
        // clickable Button.
        VIPBar	= XTransform.FindInChild(transform,@"TitleBG/VIPObj/VIPBarBtn/VIPBar").GetComponent<Image>();
        VIPIcon	= XTransform.FindInChild(transform,@"TitleBG/VIPObj/VIPBarBtn/VIPIcon").GetComponent<Image>();
        MyChipsText	= XTransform.FindInChild(transform,@"TitleBG/MyChipsObj/MyChipsText").GetComponent<Text>();
        MyChipsIcon	= XTransform.FindInChild(transform,@"TitleBG/MyChipsObj/MyChipsIcon").GetComponent<Image>();
        BuyChipsBtn	= XTransform.FindInChild(transform,@"TitleBG/MyChipsObj/BuyChipsBtn").GetComponent<Button>();
        TrainingBtn	= XTransform.FindInChild(transform,@"TitleBG/MyChipsObj/TrainingBtn").GetComponent<Button>();
        VIPBarBtn	= XTransform.FindInChild(transform,@"TitleBG/VIPObj/VIPBarBtn").GetComponent<Button>();
        // The path segment GetChipsPrograssBG must match the child's name exactly as spelled in
        // the prefab.
        Program	= XTransform.FindInChild(transform,@"ContentBG/FreeChipsBG/GetChipsPrograssBG/Program").GetComponent<Image>();
        TotalImage	= XTransform.FindInChild(transform,@"TitleBG/MyChipsObj/TotalImage").GetComponent<Image>();
        // TotalAddText is nested inside TotalImage, so deactivating TotalImage's GameObject also
        // hides the text.
        TotalAddText	= XTransform.FindInChild(transform,@"TitleBG/MyChipsObj/TotalImage/TotalAddText").GetComponent<Text>();
        // Watch is an Image beside RoleName and RoleIcon under RoleIconBG.
        Watch	= XTransform.FindInChild(transform,@"TitleBG/RoleIconBG/Watch").GetComponent<Image>();
        // ActivityLayout is cached only as a RectTransform, a container node rather than a visible
        // component.
        ActivityLayout	= XTransform.FindInChild(transform,@"ContentBG/ActivityLayout").GetComponent<RectTransform>();
        Widget_Point_Red_Email	= XTransform.FindInChild(transform,@"BottomBG/EmailBtn/Widget_Point_Red_Email").GetComponent<Widget_Point_Red>();
        Widget_Point_Red_Reward	= XTransform.FindInChild(transform,@"BottomBG/RewardBtn/Widget_Point_Red_Reward").GetComponent<Widget_Point_Red>();
        Widget_Point_Red_Task = XTransform.FindInChild(transform, @"BottomBG/TaskBtn/Widget_Point_Red_Task").GetComponent<Widget_Point_Red>();
        // The Slots red point is nested inside SlotsBtn in the scroll content, unlike the other
        // three, which hang under bottom-bar buttons.
        Widget_Point_Red_Slots	= XTransform.FindInChild(transform,@"ContentBG/PlayContent/Viewport/Content/SlotsBtn/Widget_Point_Red_Slots").GetComponent<Widget_Point_Red>();
        VideoChipsBG	= XTransform.FindInChild(transform,@"ContentBG/VideoChipsBG").GetComponent<RectTransform>();
        FreeChipsBG	= XTransform.FindInChild(transform,@"ContentBG/FreeChipsBG").GetComponent<RectTransform>();
        // VideoChipsInfo and LookAdBtn belong to the VideoChipsBG area, parallel to the free-chips
        // area.
        VideoChipsInfo	= XTransform.FindInChild(transform,@"ContentBG/VideoChipsBG/VideoChipsInfo").GetComponent<Text>();
        LookAdBtn	= XTransform.FindInChild(transform,@"ContentBG/VideoChipsBG/LookAdBtn").GetComponent<Button>();
        Facebook	= XTransform.FindInChild(transform,@"ContentBG/PlayContent/Viewport/Content/Facebook").GetComponent<Button>();
        // FreeTable is a label inside PokerTableBtn, so its path continues one level below that
        // button.
        FreeTable = XTransform.FindInChild(transform, @"ContentBG/PlayContent/Viewport/Content/PokerTableBtn/FreeTable").GetComponent<Text>();
    }
}
