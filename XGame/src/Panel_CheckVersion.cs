/*
 * Startup panel that contacts the gate server and then either hands off to an app package download
 * or checks and downloads resource updates while showing progress, before connecting to the game
 * server. Open starts the CheckVersion coroutine. A successful version check sets m_StartUpdating,
 * and Start's subscription turns that into a one-second timer calling UpdateProgress. When the
 * download count reaches the total, the timer is disposed and UpdateVersionCompleted initializes
 * asset bundles, reads config and connects with the gate's pass, ip and port. The gate table
 * filled in CheckVersion is shared with that last step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UniRx;
using System;
using DG.Tweening;

public class Panel_CheckVersion : XUIController
{
    /// <summary>
    /// Only a true value starts the polling timer; the false set on completion passes the Where
    /// filter unnoticed.
    /// </summary>
    ReactiveProperty<bool> m_StartUpdating = new ReactiveProperty<bool>(false);

    #region PrivateFields
    public Text PrograssText;
    protected Slider ProgressBar;

    int alreadyDownloads;
    int totalDownloads;
    int speed;

    bool startUpdating = false;

    IDisposable disposer;

    /// <summary>
    /// Filled by Connect2Gate in CheckVersion and read again in UpdateVersionCompleted for the game
    /// server's address.
    /// </summary>
    XTable gate;

    Text VersionCode;
    #endregion

    protected override void Awake()
    {
        base.Awake();

        PrograssText = XTransform.FindInChild(transform, "PrograssText").GetComponent<Text>();
        ProgressBar = XTransform.FindInChild(transform, "PrograssBar").GetComponent<Slider>();
        VersionCode = XTransform.FindInChild(transform, "VersionCode").GetComponent<Text>();

        m_useTween = false;
    }

    protected override void Start()
    {
        VersionCode.text = "version: " + Application.version;

        m_StartUpdating.Where(x => x)
           .Subscribe(x =>
           {
               disposer = Observable.Interval(TimeSpan.FromSeconds(1.0f)).Subscribe(_ =>
               {
                   UpdateProgress();
                   // Completion is checked after the counts are refreshed; with 12 of 12 done, or
                   // with no downloads at all (0 of 0), the next tick finishes the update.
                   if (alreadyDownloads == totalDownloads)
                   {
                       GameApp.EnterCoroutine(UpdateVersionCompleted());
                       m_StartUpdating.Value = false;
                       disposer.Dispose();
                   }
               });
           }).AddTo(this);
    }

    public override void Open()
    {
        base.Open();

        GameApp.EnterCoroutine(CheckVersion());
    }

    IEnumerator CheckVersion()
    {
        PrograssText.text = XLocale.Lan(LocaleStr.connecting_server__ID);
        // Yields one frame so the connecting text is displayed before the gate connection is
        // attempted.
        yield return null;

        // Initial value only: it is replaced by the gate's resourceAddr before any request is
        // made.
        string server = "http://192.168.1.104:7888/_windows/";

        if (GameApp.Client.Connect2Gate(out gate))
        {
            // A gate reply carrying a version entry sends the player to an app package download,
            // and the coroutine stops without checking resources.
            if (gate.Contains("version"))
            {
                var url = gate.String("apkurl", string.Empty);
                SDKHelper.Downloadapk(url);
                yield break;
            }

            server = gate.String("resourceAddr", string.Empty);
            // An empty address is only logged, and the request below still goes ahead.
            if (string.IsNullOrEmpty(server))
            {
                XDebug.LogError("获取资源服地址错误！");
            }

            // The version list is fetched from the resource address, followed by the platform name
            // and a slash, then resVersions.properties.
            server = server + CommonSettings.GetPlatformName() + "/";
            WWW www = new WWW(server + "resVersions.properties");
            PrograssText.text = XLocale.Lan(LocaleStr.checking_new_version__ID);
            yield return www;

            if (string.IsNullOrEmpty(www.error) && www.isDone)
            {   // 检查版本变更
                // The version update runs only when the check reports changes, but the updating
                // flag is set either way, so the polling and completion path always follows.
                if (GameApp.Asset.CheckVersion(server, www.text))
                {
                    GameApp.Asset.UpdateVersion();
                }
                m_StartUpdating.Value = true;
                startUpdating = true;
            }
            else
            {
                XDebug.LogError(www.error);
                // On failure the notice offers a restart or quitting the application.
                Panel_SystemNotice.ShowNotice(XLocale.Lan(LocaleStr.failed_to_connect_server__ID), GameApp.Instance.Restart, () => { Application.Quit(); });
            }
        }
        else
        {
            XDebug.LogError("无法连接服务器，请稍后再试！");
            Panel_SystemNotice.ShowNotice(XLocale.Lan(LocaleStr.failed_to_connect_server__ID), GameApp.Instance.Restart, () => { Application.Quit(); });
        }
    }

    void UpdateProgress()
    {
        alreadyDownloads = GameApp.Asset.CurDownloadCount;
        totalDownloads = GameApp.Asset.DownloadTotal;
        speed = GameApp.Asset.CurrentDownloadBytes;
        if (totalDownloads == 0)
        {
            ProgressBar.value = 1;
            PrograssText.text = XLocale.Lan(LocaleStr.all_resources_are_valid__ID);
        }
        else
        {
            // For example, 3 of 12 files fills the bar to 0.25, and a speed of 2048 bytes is shown
            // as 2 because the division by 1024 drops the remainder.
            ProgressBar.value = (float)alreadyDownloads / totalDownloads;
            PrograssText.text = XLocale.Format(LocaleStr.update_version_progress__ID, (speed / 1024), alreadyDownloads, totalDownloads);
        }
    }

    IEnumerator UpdateVersionCompleted()
    {
        yield return AssetBundleManager.Initialize();
        GameApp.Config.Read();
        // Set before connecting, so the channel login runs once the game connection succeeds.
        GameApp.Client.mOnConnectGameSuccess = () =>
        {
            //使用渠道登录
            SDKHelper.Login();
        };

        // Keys missing from the gate reply fall back to empty strings and port 0.
        GameApp.Client.Connect2Game(gate.String("pass", string.Empty), gate.String("ip", string.Empty), gate.Int("port", 0));
    }
}
