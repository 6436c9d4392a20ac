using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Server addresses and local paths. Addresses come from settings (environment variables), never
/// from the code: XGAME_SERVER (host, default 127.0.0.1) and XGAME_GATE_PORT (default 7888);
/// XGAME_SERVER_&lt;RemoteName&gt; overrides the host for one named server of debug builds.
/// </summary>
public static class CommonSettings
{
    /// <summary>
    /// The gate's URL template: {0} platform number, {1} app version, {2} channel.
    /// </summary>
    public static string WebServer
    {
        get { return GateUrl(Setting("XGAME_SERVER", "127.0.0.1")); }
    }

    /// <summary>
    /// The gate URL template of each RemoteName, for debug builds (GameApp.Server).
    /// </summary>
    public static Dictionary<string, string> WebServers
    {
        get
        {
            var servers = new Dictionary<string, string>();
            foreach (string name in Enum.GetNames(typeof(RemoteName)))
                servers[name] = GateUrl(Setting("XGAME_SERVER_" + name.ToUpperInvariant(), Setting("XGAME_SERVER", "127.0.0.1")));
            return servers;
        }
    }

    static string GateUrl(string host)
    {
        return "http://" + host + ":" + Setting("XGAME_GATE_PORT", "7888") + "/gate?platform={0}&version={1}&channel={2}";
    }

    static string Setting(string name, string defaultValue)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? defaultValue : value;
    }

    /// <summary>
    /// The resource server's folder name for this platform.
    /// </summary>
    public static string GetPlatformName()
    {
        string platform = Application.platform.ToString();
        if (platform.StartsWith("Android")) return "android";
        if (platform.StartsWith("IPhone")) return "ios";
        if (platform.StartsWith("Windows")) return "windows";
        if (platform.StartsWith("OSX")) return "osx";
        return "linux";
    }

    /// <summary>
    /// Where a downloaded bundle is kept: persistentDataPath/AssetBundles/&lt;name&gt;.
    /// </summary>
    public static string LocalBundlePath(string bundleName)
    {
        return Path.Combine(Path.Combine(Application.persistentDataPath, "AssetBundles"), bundleName);
    }

    public static string GetPlayerPrefsKey(string key)
    {
        return "XGame." + key;
    }
}
