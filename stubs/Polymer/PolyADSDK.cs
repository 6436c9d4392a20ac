// Stand-in for Polymer.PolyADSDK (the rewarded-video ad kit): no ads; an ad asked for is reported opened, rewarded and closed on a later frame.
using System;
using System.Collections.Generic;

namespace Polymer
{
    public static class PolyADSDK
    {
        public static Action<string, string> AvidlyRewardDidOpenCallback, AvidlyRewardDidClickCallback, AvidlyRewardDidCloseCallback,
            AvidlyRewardDidGivenCallback, AvidlyRewardDidAbandonCallback;
        static Action<string, string> loadSuccess, loadFail;

        // Stub-only: experiment configs (JSON) by placement name, as the ad service would return them; none by default.
        public static readonly Dictionary<string, string> AbtConfigs = new Dictionary<string, string>();

        public static string initPolyAdSDK(int sandbox) { return string.Empty; }
        public static void setManifestPackageName(string packageName) { }
        public static void setRewardVideoLoadCallback(Action<string, string> success, Action<string, string> fail) { loadSuccess = success; loadFail = fail; }
        public static void initAbtConfigJson(string gameAccountId, bool completeTask, int isPaid, string promotionChannelName, string gender, int age, string[] tags) { }
        public static string getAbtConfig(string placementId)
        {
            string config;
            return AbtConfigs.TryGetValue(placementId, out config) ? config : string.Empty;
        }
        public static bool isRewardReady() { return true; }

        public static void showRewardAd(string placementId)
        {
            UniRx.FrameLoop.NextFrame(() =>
            {
                AvidlyRewardDidOpenCallback?.Invoke(placementId, "shown");
                AvidlyRewardDidGivenCallback?.Invoke(placementId, "finished");
                AvidlyRewardDidCloseCallback?.Invoke(placementId, "closed");
            });
        }
    }
}
