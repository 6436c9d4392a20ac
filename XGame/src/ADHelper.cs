/*
 * Wraps the Polymer.PolyADSDK rewarded-video API. Init assigns callbacks for the reward open,
 * click, close, given and abandon events, initializes the SDK, sets the manifest package name and
 * registers load success and failure callbacks. Every callback here only writes a debug log.
 * IsRewardVideoReady and ShowRewardAd pass straight through to the SDK.
 */
using UnityEngine;

public class ADHelper
{
    public static void Init()
    {
        // Each reward event handler only logs its two arguments through GameApp.logger; none of
        // them grants or revokes a reward.
        Polymer.PolyADSDK.AvidlyRewardDidOpenCallback = (p1, p2) => { GameApp.logger.Debug($" ===>AvidlyRewardDidOpenCallback {p1} {p2}"); };
        Polymer.PolyADSDK.AvidlyRewardDidClickCallback = (p1, p2) => { GameApp.logger.Debug($" ===>AvidlyRewardDidClickCallback {p1} {p2}"); };
        Polymer.PolyADSDK.AvidlyRewardDidCloseCallback = (p1, p2) => { GameApp.logger.Debug($" ===>AvidlyRewardDidCloseCallback {p1} {p2}"); };
        Polymer.PolyADSDK.AvidlyRewardDidGivenCallback = (p1, p2) => { GameApp.logger.Debug($" ===>AvidlyRewardDidGivenCallback {p1} {p2}"); };
        Polymer.PolyADSDK.AvidlyRewardDidAbandonCallback = (p1, p2) => { GameApp.logger.Debug($" ===>AvidlyRewardDidAbandonCallback {p1} {p2}"); };

        Polymer.PolyADSDK.initPolyAdSDK(0);
        Polymer.PolyADSDK.setManifestPackageName("com.melvonix.dzpk.android");

        //Avidly注册视频广告Callbacks
        Polymer.PolyADSDK.setRewardVideoLoadCallback(
            (p1, p2) => { GameApp.logger.Debug("===> actionForRewardLoadSuccess Callback at: " + p1 + ", success reason: " + p2); },
            (p1, p2) => { GameApp.logger.Debug("===> actionForRewardLoadFail Callback at: " + p1 + ", fail reason: " + p2); }
        );
    }

    /// <summary>
    /// 激励视频是否准备好了
    /// </summary>
    /// <returns></returns>
    public static bool IsRewardVideoReady()
    {
        // Nothing is cached locally, so each call asks the SDK again.
        return Polymer.PolyADSDK.isRewardReady();
    }

    /// <summary>
    /// 展示激励视频广告
    /// </summary>
    /// <param name="token"></param>
    public static void ShowRewardAd(string token)
    {
        // The token is passed on unchanged. The show method returns nothing, so any outcome
        // reaches this code only through the callbacks set in Init.
        Polymer.PolyADSDK.showRewardAd(token);
    }
}
