using System.Collections.Generic;

public partial class AssetManagerSystem
{
    /// <summary>
    /// The asset cached for bundle and location, or null when there is none (or not of type T).
    /// </summary>
    T GetAssetInCache<T>(string bundleName, string location) where T : UnityEngine.Object
    {
        Dictionary<string, UnityEngine.Object> dic;
        UnityEngine.Object asset;
        if (mAssetCache.TryGetValue(bundleName, out dic) && dic.TryGetValue(location, out asset))
            return asset as T;
        return null;
    }
}
