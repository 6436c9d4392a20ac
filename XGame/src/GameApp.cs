/*
 * Root MonoBehaviour that owns one shared KernelSystemMgr and hands Unity's lifecycle to it. The
 * static constructor registers every system type before any instance exists, and the static
 * properties look systems up by type on each access. Awake sets engine options, records the
 * instance and calls Init, so Init runs before Start opens the first panel. Update forwards each
 * frame, and OnDestroy runs Quit. Coroutine helpers borrow the single instance to run enumerators
 * for code that is not a MonoBehaviour.
 */
using System;
using System.Collections;
using UniRx;
using UniRx.Diagnostics;
using UnityEngine;

public class GameApp : MonoBehaviour
{
    [HideInInspector] public RemoteName Server;

    /// <summary>
    /// Created during type initialisation, so the systems are registered before the first Awake and
    /// survive Restart, which only clears them.
    /// </summary>
    private static KernelSystemMgr kernelSystemMgr = new KernelSystemMgr();

    /// <summary>
    /// Stays null until Awake, so EnterCoroutine returns null and ExitCoroutine does nothing before
    /// then.
    /// </summary>
    private static GameApp instance = null;

    /// <summary>
    /// Restart sets this back to null, and SDKHelper's role and pay calls read its fields, so it
    /// must be assigned before those calls run.
    /// </summary>
    public static MainPlayer MainPlayer;

    public static readonly Logger logger = new Logger("Main");
    /// <summary>
    /// Runs once, before the first static member is used; systems are only registered here and are
    /// initialised later, in Awake.
    /// </summary>
    static GameApp()
    {
        ObservableLogger.Listener.LogToUnityDebug();

        Inject(kernelSystemMgr);
    }
    /// <summary>
    /// Each access asks the manager again; the 'as' cast gives null instead of throwing if the
    /// stored object is of another type.
    /// </summary>
    public static ADSystem ADSystem { get { return kernelSystemMgr.Get<ADSystem>() as ADSystem; } }

    public static TxinteractionSystem TxinteractionSystem { get { return kernelSystemMgr.Get<TxinteractionSystem>() as TxinteractionSystem; } }

    public static TexasPokerSystem TexasPokerSystem { get { return kernelSystemMgr.Get<TexasPokerSystem>() as TexasPokerSystem; } }

    public static GameClient Client { get { return kernelSystemMgr.Get<GameClient>() as GameClient; } }

    public static AssetManagerSystem Asset { get { return kernelSystemMgr.Get<AssetManagerSystem>() as AssetManagerSystem; } }

    public static ConfigSystem Config { get { return kernelSystemMgr.Get<ConfigSystem>() as ConfigSystem; } }

    public static GameGui Gui { get { return kernelSystemMgr.Get<GameGui>() as GameGui; } }

    public static NoticeSystem NoticeSystem { get { return kernelSystemMgr.Get<NoticeSystem>() as NoticeSystem; } }

    public static LoginSystem LoginSystem { get { return kernelSystemMgr.Get<LoginSystem>() as LoginSystem; } }

    public static PlayerSystem PlayerSystem { get { return kernelSystemMgr.Get<PlayerSystem>() as PlayerSystem; } }

    public static RoomSystem RoomSystem { get { return kernelSystemMgr.Get<RoomSystem>() as RoomSystem; } }

    public static OnlineRewardSystem OnlineRewardSystem { get { return kernelSystemMgr.Get<OnlineRewardSystem>() as OnlineRewardSystem; } }

    public static RewardsSystem RewardsSystem { get { return kernelSystemMgr.Get<RewardsSystem>() as RewardsSystem; } }

    public static MailSystem MailSystem { get { return kernelSystemMgr.Get<MailSystem>() as MailSystem; } }

    public static VipSystem VipSystem { get { return kernelSystemMgr.Get<VipSystem>() as VipSystem; } }

    public static DailytaskSystem DailytaskSystem { get { return kernelSystemMgr.Get<DailytaskSystem>() as DailytaskSystem; } }

    public static RankSystem RankSystem { get { return kernelSystemMgr.Get<RankSystem>() as RankSystem; } }

    public static FriendSystem FriendSystem { get { return kernelSystemMgr.Get<FriendSystem>() as FriendSystem; } }

    public static SlotMachineSystem SlotMachineSystem { get { return kernelSystemMgr.Get<SlotMachineSystem>() as SlotMachineSystem; } }

    public static RechargeSystem RechargeSystem { get { return kernelSystemMgr.Get<RechargeSystem>() as RechargeSystem; } }

    public static ActivitySystem ActivitySystem { get { return kernelSystemMgr.Get<ActivitySystem>() as ActivitySystem; } }

    public static TrainingSystem TrainingSystem { get { return kernelSystemMgr.Get<TrainingSystem>() as TrainingSystem; } }

    public static InitiativePanelSystem InitiativePanelSystem { get { return kernelSystemMgr.Get<InitiativePanelSystem>() as InitiativePanelSystem; } }

    public static LikeSystem LikeSystem { get { return kernelSystemMgr.Get<LikeSystem>() as LikeSystem; } }

    public static FaceBookSystem FaceBookSystem { get { return kernelSystemMgr.Get<FaceBookSystem>() as FaceBookSystem; } }

    public static RedSystem RedSystem { get { return kernelSystemMgr.Get<RedSystem>() as RedSystem; } }

    public static GameApp Instance
    {
        get { return instance; }
    }

    // Use this for initialization
    void Awake()
    {
        Application.targetFrameRate = 30;

        // Stops the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Application.lowMemory += OnSystemLowMemory;

        instance = this;

        // The component is added only in debug builds and only once per GameObject.
        if (Debug.isDebugBuild && instance.gameObject.GetComponent<DebugLogger>() == null)
        {
            instance.gameObject.AddComponent<DebugLogger>();
        }

        XDebug.Enable = Debug.isDebugBuild;

        // Must run before the language handler is hooked below and before Start opens any panel
        // that uses systems.
        kernelSystemMgr.Init();

        // Init language config
        XLocale.OnLanguageChanged -= Config.ChangeLanguage;
        // Paired with the removal above, a repeated Awake leaves one subscription rather than two.
        XLocale.OnLanguageChanged += Config.ChangeLanguage;
    }

    void OnSystemLowMemory()
    {
        Asset.UnloadUnusedAsset();
        XDebug.LogError("System is low Memory!!");
    }

    // Use this for initialization
    void Start()
    {
        // Language and audio settings are loaded before the first panel opens, so that panel uses
        // them.
        XLocale.LoadSetting();

        GameAudio.LoadSetting();

        // Debug builds open the splash panel; other builds open the version-check panel.
        if (Debug.isDebugBuild)
            Gui.OpenUI<Panel_Splash>("Panel_Splash");
        else Gui.OpenUI<Panel_CheckVersion>("Panel_CheckVersion");
    }

    void Update()
    {
        // GameClient dispatches received network messages from this per-frame call, so handlers
        // run on the main thread.
        kernelSystemMgr.OnUpdate(Time.deltaTime);
    }

    public void OnEnterGame()
    {
        kernelSystemMgr.OnEnterGame();
    }


    /// <summary>
    /// Destroying this object calls Quit on all systems, which for GameClient closes both
    /// connections.
    /// </summary>
    void OnDestroy()
    {
        Quit();
    }

    public static void Clear()
    {
        kernelSystemMgr.Clear();
    }

    public static void Quit()
    {
        kernelSystemMgr.Quit();
    }

    public static void Save()
    {
        kernelSystemMgr.Save();
    }

    public static void Load()
    {
        kernelSystemMgr.Load();
    }

    /// <summary>
    /// Registers 26 system types, one for each static property above.
    /// </summary>
    public static void Inject(KernelSystemMgr mgr)
    {
        mgr.Set<GameClient>();
        mgr.Set<AssetManagerSystem>();
        mgr.Set<ConfigSystem>();
        mgr.Set<GameGui>();
        mgr.Set<NoticeSystem>();
        mgr.Set<LoginSystem>();
        mgr.Set<PlayerSystem>();
        mgr.Set<RoomSystem>();
        mgr.Set<TexasPokerSystem>();
        mgr.Set<OnlineRewardSystem>();
        mgr.Set<RewardsSystem>();
        mgr.Set<MailSystem>();
        mgr.Set<VipSystem>();
        mgr.Set<TxinteractionSystem>();
        mgr.Set<DailytaskSystem>();
        mgr.Set<RankSystem>();
        mgr.Set<FriendSystem>();
        mgr.Set<SlotMachineSystem>();
        mgr.Set<RechargeSystem>();
        mgr.Set<ActivitySystem>();
        mgr.Set<TrainingSystem>();
        mgr.Set<InitiativePanelSystem>();
        mgr.Set<LikeSystem>();
        mgr.Set<FaceBookSystem>();
        mgr.Set<RedSystem>();
        mgr.Set<ADSystem>();
    }

    /// <summary>
    /// The coroutine runs on the GameApp component, so it stops if that object is disabled or
    /// destroyed.
    /// </summary>
    public static Coroutine EnterCoroutine(IEnumerator iEnumerator)
    {
        if (instance != null)
            return instance.StartCoroutine(iEnumerator);
        return null;
    }

    public static void ExitCoroutine(Coroutine coroutine)
    {
        if (instance != null)
            instance.StopCoroutine(coroutine);
    }

    /// <summary>
    /// Clears the systems and drops the player, then reruns Start to reload settings and reopen the
    /// first panel; Awake is not rerun, so the systems are not initialised again.
    /// </summary>
    public void Restart()
    {
        Clear();
        MainPlayer = null;
        Start();
    }
}
