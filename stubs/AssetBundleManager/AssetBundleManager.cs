// Stand-in for the asset-bundle loader (AssetBundleManager and its load operations): a bundle is the folder of its files on disk, downloaded or shipped.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using XAutarky;

public static class AssetBundleManager
{
    // Stub-only: downloaded bundles (persistent data) are looked up first, then the shipped ones (data folder).
    public static string DownloadedRoot = null;
    public static string ShippedRoot = null;

    static string[] Roots()
    {
        return new[]
        {
            DownloadedRoot ?? Path.Combine(Application.persistentDataPath, "AssetBundles"),
            ShippedRoot ?? Path.Combine(Application.dataPath, "AssetBundles"),
        };
    }

    // The folder of a bundle, or null when neither copy exists.
    public static string BundleFolder(string bundleName)
    {
        foreach (var root in Roots())
        {
            string dir = Path.Combine(root, bundleName);
            if (Directory.Exists(dir)) return dir;
        }
        return null;
    }

    static string FindFile(string bundleName, string assetName)
    {
        string dir = BundleFolder(bundleName);
        if (dir == null) return null;
        return Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories)
            .Where(f => string.Equals(Path.GetFileName(f), assetName, StringComparison.OrdinalIgnoreCase)
                     || string.Equals(Path.GetFileNameWithoutExtension(f), assetName, StringComparison.OrdinalIgnoreCase))
            .OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
    }

    public static AssetBundleLoadOperation Initialize() { return new AssetBundleLoadOperation(); }

    // Asset names (file names without extension) of a bundle, in name order; empty when the bundle is missing.
    public static string[] GetAllAssetsNameFromBundle(string bundleName)
    {
        string dir = BundleFolder(bundleName);
        if (dir == null) return new string[0];
        return Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories)
            .Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    public static T LoadAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        string file = FindFile(bundleName, assetName);
        if (typeof(T) == typeof(TextAsset) || (file != null && typeof(T) == typeof(UnityEngine.Object)))
            return file == null ? null : (T)(UnityEngine.Object)new TextAsset(File.ReadAllBytes(file)) { name = assetName };
        // Art has no files here: the blank asset / placeholder prefab that Resources gives for missing art.
        return Resources.Load(bundleName + "/" + assetName, typeof(T)) as T;
    }

    public static AssetBundleLoadAssetOperation<T> LoadAssetAsync<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        return new AssetBundleLoadAssetOperation<T>(LoadAsset<T>(bundleName, assetName));
    }

    // Files are read on demand, so there is nothing held to unload.
    public static void UnloadAssetBundle(string bundleName) { }
}

namespace XAutarky
{
    // A load that is finished when made (files are read at once); yieldable in a coroutine.
    public class AssetBundleLoadOperation : IEnumerator
    {
        public object Current { get { return null; } }
        public bool MoveNext() { return !IsDone(); }
        public void Reset() { }
        public virtual bool IsDone() { return true; }
        public IEnumerator Operation { get { return this; } }
    }

    public class AssetBundleLoadAssetOperation<T> : AssetBundleLoadOperation where T : UnityEngine.Object
    {
        readonly T asset;
        public AssetBundleLoadAssetOperation(T asset) { this.asset = asset; }
        public T GetAsset() { return asset; }
    }
}
