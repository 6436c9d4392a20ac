/*
 * Links rewarded-video ads to the game server. On entering a game, InitAbtConfigJson reads each
 * placement's experiment config from the ad SDK, keeps the lobby and free-play settings, and
 * forwards the enabled configs to the server. ShowRewardVideo plays an ad under the placement's
 * name, and the SDK callbacks registered in Init parse that name back to request the reward.
 * Server replies arrive at G2CSendDrawAdInfo, which updates DrawAdInfos and restarts the lobby
 * cooldown.
 */
using System;
using UniRx;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Polymer;

public class ADSystem : KernelSystem
{
    /// <summary>
    /// The names go to the SDK and come back in its callbacks, so renaming one changes that string;
    /// the numbers travel in server messages.
    /// </summary>
    public enum AdPlacementId
    {
        dailyBonus = 1,
        lobbyBonus = 2,
        freePlay = 3,
        global = 4,
    }

    /// <summary>
    /// Holds only the three placements added in InitAbtConfigJson, so replies for any other
    /// placement are dropped.
    /// </summary>
    public ReactiveDictionary<AdPlacementId, IReactiveProperty<int>> DrawAdInfos = new ReactiveDictionary<AdPlacementId, IReactiveProperty<int>>();

    /// <summary>
    /// Seconds left on the lobby bonus cooldown, counted down by the subscription made in
    /// GetAbtConfig.
    /// </summary>
    public IReactiveProperty<int> LobbyBonusCD = new ReactiveProperty<int>();

    private int m_LobbyBonusCDSeconds;
    private long m_LobbyBonusRewardChips;
    private int m_FreePlayMinLv;
    private long m_FreePlayMinChip;

    private CompositeDisposable m_Disposers = new CompositeDisposable();

    public long LobbyBonusRewardChips
    {
        get
        {
            return m_LobbyBonusRewardChips;
        }
    }

    public int FreePlayMinLv
    {
        get
        {
            return m_FreePlayMinLv;
        }
    }

    public long FreePlayMinChip
    {
        get
        {
            // A stored 0 means not loaded yet, so a configured 0 is looked up again on every read.
            if (0 == m_FreePlayMinChip)
            {
                m_FreePlayMinChip = D_Global.Find(GlobalConstValue.GlobalFreePlayMinChipConfigID).IntVal;
            }
            return m_FreePlayMinChip;
        }
    }

    public override void Clear()
    {
        DrawAdInfos.Clear();
        // Disposes the countdown subscription.
        m_Disposers.Clear();

        m_LobbyBonusRewardChips = 0;
        m_FreePlayMinLv = 0;
        m_FreePlayMinChip = 0;
    }

    public override bool Init()
    {
        PolyADSDK.AvidlyRewardDidGivenCallback = (token, msg) =>
        {
            AdPlacementId place;
            // Tokens that are not a placement name are ignored; Post moves the reward request onto
            // Unity's main thread.
            if (Enum.TryParse(token, out place))
            {
                MainThreadDispatcher.Post((t) =>
                {
                    C2GReqDrawAdRewards((int)t);
                }, (int)place);
            }
        };

        PolyADSDK.AvidlyRewardDidAbandonCallback = (token, msg) =>
        {
            AdPlacementId place;
            if (Enum.TryParse(token, out place))
            {
                MainThreadDispatcher.Post((t) =>
                {
                    // Closes the waiting panel that ShowRewardVideo opens for free play.
                    GameApp.Gui.CloseUI("Panel_WaitingTips", false);
                    Panel_SystemNotice.ShowTopTips(XLocale.Lan(1680));
                }, (int)place);
            }
        };

        PolyADSDK.initPolyAdSDK(0);
        PolyADSDK.setManifestPackageName("com.example.app.android");

        return true;
    }

    public override void OnQuit()
    {
    }

    public override void OnUpdate(float timespan)
    {
    }

    public override void OnEnterGame()
    {
        base.OnEnterGame();
        InitAbtConfigJson();
    }

    public void C2GReqDrawAdRewards(int placement)
    {
        var msg = new C2GReqDrawAdRewardsMessage();
        msg.PlacementId = placement;
        GameApp.Client.Send2Game(msg);
    }

    public void G2CSendDrawAdInfo(G2CSendDrawAdInfoMessage msg)
    {
        AdPlacementId place = (AdPlacementId)msg.PlacementId;
        IReactiveProperty<int> times = null;
        if (DrawAdInfos.TryGetValue(place, out times))
        {
            times.Value = msg.Times;
        }

        // Every lobby reply restarts the countdown at the configured length; without the
        // GetAbtConfig subscription it never ticks down.
        if (place == AdPlacementId.lobbyBonus)
        {
            LobbyBonusCD.Value = m_LobbyBonusCDSeconds;
        }
    }

    public void C2GSendDrawAdJsonConfig(int placementId, string data)
    {
        var msg = new C2GSendDrawAdJsonConfigMessage();
        msg.PlacementId = placementId;
        msg.Data = data;
        GameApp.Client.Send2Game(msg);
    }

    public void InitAbtConfigJson()
    {
        Debug.LogError("=========InitAbtConfigJson=========");
        // New entries go in before the configs are read, so replies for these placements find one.
        DrawAdInfos[AdPlacementId.dailyBonus] = new ReactiveProperty<int>();
        DrawAdInfos[AdPlacementId.lobbyBonus] = new ReactiveProperty<int>();
        DrawAdInfos[AdPlacementId.freePlay] = new ReactiveProperty<int>();

        PolyADSDK.initAbtConfigJson(SDKHandler.AccountID, GameApp.MainPlayer.TrainingStage > 1, GameApp.MainPlayer.TotalPaid, string.Empty, string.Empty, 0, null);

        GetAbtConfig(AdPlacementId.dailyBonus);
        GetAbtConfig(AdPlacementId.lobbyBonus);
        GetAbtConfig(AdPlacementId.freePlay);
    }

    private void GetAbtConfig(AdPlacementId adPlacementId)
    {
        Debug.LogError("========GetAbtConfig:" + adPlacementId);
        string config = PolyADSDK.getAbtConfig(adPlacementId.ToString());
        Debug.LogError("========AbtConfig:" + config);
        if (string.IsNullOrEmpty(config))
        {
            return;
        }
        JObject json = JsonConvert.DeserializeObject<JObject>(config);
        int open = json.Value<int>("open");
        if (1 != open)// 实验没开启
        {
            return;
        }
        if (adPlacementId == AdPlacementId.lobbyBonus)
        {
            m_LobbyBonusCDSeconds = json.Value<int>("cdSeconds");
            // A zero cooldown stops here, with no reward amount, no countdown and no config sent
            // to the server.
            if (0 == m_LobbyBonusCDSeconds)
            {
                return;
            }
            m_LobbyBonusRewardChips = json.Value<int>("rewardChips");
            // If the value is set to 3, the one-second sample emits 3 and the handler writes 2,
            // then 1, then 0; Where drops 0, so counting stops.
            LobbyBonusCD.Where(x => x > 0).Sample(TimeSpan.FromSeconds(1)).Subscribe(x => LobbyBonusCD.Value = x - 1).AddTo(m_Disposers);
        }
        else if (adPlacementId == AdPlacementId.freePlay)
        {
            m_FreePlayMinLv = json.Value<int>("minLevel");
        }
        // Only open configs reach the server, sent raw as the SDK returned them.
        C2GSendDrawAdJsonConfig((int)adPlacementId, config);
    }

    public void ShowRewardVideo(AdPlacementId place)
    {
        if (IsRewardVideoReady())
        {
            if (place == AdPlacementId.freePlay)
            {
                // Only free play shows a waiting panel, with a lifetime taken from global config;
                // the abandon callback closes it.
                Panel_WaitingTips ui = GameApp.Gui.OpenUI<Panel_WaitingTips>("Panel_WaitingTips", null);
                int lifeTime = D_Global.Find(GlobalConstValue.GlobalADWaitTipsLifeTimeConfigID).IntVal;
                ui.ShowTime(null, 0, lifeTime);
            }
            PolyADSDK.showRewardAd(place.ToString());
        }
        else
        {
            Panel_SystemNotice.ShowTopTips(XLocale.Lan(1677));
        }

    }

    public bool IsRewardVideoReady()
    {
        return PolyADSDK.isRewardReady();
    }
}
