/*
 * Runs the start-up path against local resource folders the harness serves: connecting, the
 * version check, downloading the config bundle and reading its tables, and the failures that must
 * stop it. ExampleRes finds the example resources by walking up to the solution root. Copy makes a
 * throwaway copy of a folder tree, optionally leaving some paths out, so tests can change or
 * remove files without touching the originals. Each Harness block is disposed before the next
 * starts, and temporary folders are deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1–2: start-up and the version check against the server stand-in's example resources.</summary>
[Collection("Game")]
public class VersionCheckTests
{
    const string Bar = "GameGUI/FixedLayer/Panel_CheckVersion/PrograssBar";

    static string ExampleRes()
    {
        // Starts at the test output folder and climbs until a folder holding XGame.sln is found.
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "XGame.sln"))) dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, "stubs", "GameServer", "examples", "res");
    }

    // A copy of a folder tree, leaving out the paths that end with one of the given names.
    static string Copy(string from, params string[] without)
    {
        // A GUID in "N" format gives each call its own folder.
        string to = Path.Combine(Path.GetTempPath(), "xgame-copy-" + Guid.NewGuid().ToString("N"));
        foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string rel = Path.GetRelativePath(from, f);
            // A file is skipped when its slash-normalised relative path contains any given
            // fragment, so "AssetBundles/config/" drops every file under that folder.
            if (without.Any(w => rel.Replace('\\', '/').Contains(w))) continue;
            // Parent folders are created per file, since GetFiles lists the whole tree flat.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(to, rel)));
            File.Copy(f, Path.Combine(to, rel));
        }
        return to;
    }

    [Fact]
    public void StartUpDownloadsTheConfigBundleAndReadsTheTables()
    {
        // The shipped data without its config bundle: the tables can come only from the download.
        string data = Copy(Path.Combine(AppContext.BaseDirectory, "Data"), "AssetBundles/config/");
        using (var h = new Harness(res: ExampleRes(), data: data))
        {
            var texts = new List<string>();
            Assert.True(h.RunUntil(() =>
            {
                var panel = h.Panel<Panel_CheckVersion>();
                // A text is recorded only when it differs from the last one, so texts holds each
                // progress message once per change.
                if (panel != null && (texts.Count == 0 || texts.Last() != panel.PrograssText.text)) texts.Add(panel.PrograssText.text);
                return h.Received<C2GLoginGameMessage>().Length > 0;
            }, 30), "no login\n" + string.Join("\n", h.Log));

            // The first two distinct messages come before any download.
            Assert.Equal(new[] { "Connecting to the server...", "Checking for a new version..." }, texts.Take(2));
            // "(1/1)" means exactly one bundle was downloaded.
            Assert.Matches(@"^Downloading \d+ KB/s \(1/1\)$", texts.Last());
            // The slider ends full after a finished download.
            Assert.Equal(1f, h.Find(Bar).GetComponent<Slider>().value);
            Assert.True(V3.DecodeSignature(CommonSettings.LocalBundlePath("config"), out V3.Signature sig), V3.error);
            string manifest = File.ReadAllText(Path.Combine(ExampleRes(), "linux", "resVersions.properties"));
            // The version in the saved bundle's signature must be the one the manifest lists for
            // config, followed by a comma.
            Assert.Contains("config=" + sig.version + ",", manifest);
            // These values can only have come from the downloaded bundle, since the copy had none.
            Assert.Equal("[\"1000\",\"2000\",\"3000\"]", D_Global.Find(14).StringVal);
            Assert.Equal(100, D_Level.Find(1).Exp);
            Assert.Equal("Collect", XLocale.Lan(1005));  // a row of the language bundle lan.english
        }
        Directory.Delete(data, true);
    }

    [Fact]
    public void AnUnreachableGateAForcedUpdateAndABadSignatureStopTheStart()
    {
        const string Notice = "GameGUI/TopLayer/Panel_SystemNotice/Panel/BG/PanelNoticeText";
        using (var h = new Harness())
        {
            Environment.SetEnvironmentVariable("XGAME_GATE_PORT", "1");  // nothing listens there
            Assert.True(h.RunUntil(() => h.Panel<Panel_SystemNotice>() != null, 15), "no notice");
            Assert.Equal("Cannot connect to the server. Please try again later.", h.Text(Notice));
            Assert.Equal("Confirm", h.Text("GameGUI/TopLayer/Panel_SystemNotice/Panel/OkButton/OkText"));  // Restart
            Assert.Equal("Cancel", h.Text("GameGUI/TopLayer/Panel_SystemNotice/Panel/CancelButton /CancelText"));  // Quit
        }

        string errorPage = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(errorPage, "gate"), "<html>Server error</html>");  // served at /gate with 200
        // A gate reply that is not the expected JSON gives the same notice as no connection.
        using (var h = new Harness(res: errorPage))
        {
            Assert.True(h.RunUntil(() => h.Panel<Panel_SystemNotice>() != null, 15), "no notice");
            Assert.Equal("Cannot connect to the server. Please try again later.", h.Text(Notice));
        }
        Directory.Delete(errorPage, true);

        // The gate reply carries a version and an apk URL, which the test expects to start the
        // forced-update download notice.
        using (var h = new Harness(gate: "{\"version\": \"9.0.0\", \"apkurl\": \"http://127.0.0.1/game.apk\"}"))
        {
            Assert.True(h.RunUntil(() => h.Panel<Panel_SystemNotice>() != null, 15), "no notice");  // the forced update
            Assert.Equal("A new version is downloading. Please install it when it is done.", h.Text(Notice));
        }

        string res = Copy(ExampleRes());
        string bundle = Path.Combine(res, "linux", "config");
        byte[] bytes = File.ReadAllBytes(bundle);
        // Inverting every bit of the last byte breaks the match between the signature and the
        // content.
        bytes[bytes.Length - 1] ^= 0xFF;  // content changed after signing
        File.WriteAllBytes(bundle, bytes);
        var errors = new StringWriter();
        var stderr = Console.Error;
        // Console.Error is captured so the rejection messages can be checked, and it is restored
        // in finally.
        Console.SetError(errors);
        try
        {
            using (var h = new Harness(res: res))
            {
                // Waits until the changed bundle has been served, then runs three seconds so the
                // check can reject it.
                Assert.True(h.RunUntil(() => h.Log.Any(l => l.Contains("/linux/config -> 200")), 15), string.Join("\n", h.Log));
                h.Run(3);
                Assert.Contains("file format is invalid", errors.ToString());
                Assert.Contains("signature does not match the content", errors.ToString());
                // The rejected bundle is not saved, login is never sent, and the slider stays at
                // 0.
                Assert.False(File.Exists(CommonSettings.LocalBundlePath("config")));
                Assert.Empty(h.Received<C2GLoginGameMessage>());
                Assert.Equal(0f, h.Find(Bar).GetComponent<Slider>().value);
            }
        }
        finally { Console.SetError(stderr); Directory.Delete(res, true); }
    }
}
