// Stand-in for Polymer.PolyADSDK (the rewarded-video ad kit): no ads; an ad asked for is reported opened, rewarded and closed on a later frame.
using System;
using System.IO;
using System.Text.Json;

namespace Polymer
{
    public static class PolyADSDK
    {
        public static Action<string, string> AvidlyRewardDidOpenCallback, AvidlyRewardDidClickCallback, AvidlyRewardDidCloseCallback,
            AvidlyRewardDidGivenCallback, AvidlyRewardDidAbandonCallback;
        static Action<string, string> loadSuccess, loadFail;

        public static string initPolyAdSDK(int sandbox) { return string.Empty; }
        public static void setManifestPackageName(string packageName) { }
        public static void setRewardVideoLoadCallback(Action<string, string> success, Action<string, string> fail) { loadSuccess = success; loadFail = fail; }
        public static void initAbtConfigJson(string gameAccountId, bool completeTask, int isPaid, string promotionChannelName, string gender, int age, string[] tags) { }
        // The kit's experiment configs come from its service; here from <data folder>/AbtConfig.json ({"placement": {config}}).
        public static string getAbtConfig(string placementId)
        {
            var file = Path.Combine(UnityEngine.Application.dataPath, "AbtConfig.json");
            if (!File.Exists(file)) return string.Empty;
            using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
                return doc.RootElement.TryGetProperty(placementId, out var config) ? config.GetRawText() : string.Empty;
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
