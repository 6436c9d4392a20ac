// Stand-in for the asset-bundle loader (AssetBundleManager and its load operations): a bundle is a downloaded signed file (its files zipped after the V3 header) or a folder of its files on disk.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using XAutarky;

public static class AssetBundleManager
{
    // Downloaded bundles (persistent data) are looked up first, then the shipped ones (data folder).
    static string[] Roots()
    {
        return new[]
        {
            Path.Combine(Application.persistentDataPath, "AssetBundles"),
            Path.Combine(Application.dataPath, "AssetBundles"),
        };
    }

    const int SignedHeader = 40;  // "XGV3", version, HMAC-SHA256: the header AssetManagerSystem saves downloads with

    // A bundle's files by name (lower-case), in name order: the downloaded signed file <root>/<bundle> if there is
    // one, else the folder <root>/<bundle>/; null when the bundle is nowhere.
    static SortedDictionary<string, Func<byte[]>> Files(string bundleName)
    {
        foreach (var root in Roots())
        {
            string path = Path.Combine(root, bundleName);
            var files = new SortedDictionary<string, Func<byte[]>>(StringComparer.Ordinal);
            if (File.Exists(path))
            {
                byte[] data = File.ReadAllBytes(path);
                if (data.Length < SignedHeader || data[0] != 'X' || data[1] != 'G' || data[2] != 'V' || data[3] != '3') continue;
                using (var zip = new ZipArchive(new MemoryStream(data, SignedHeader, data.Length - SignedHeader)))
                    foreach (var e in zip.Entries)
                    {
                        var ms = new MemoryStream();
                        using (var s = e.Open()) s.CopyTo(ms);
                        byte[] bytes = ms.ToArray();
                        files[e.Name.ToLowerInvariant()] = () => bytes;
                    }
                return files;
            }
            if (Directory.Exists(path))
            {
                foreach (var f in Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories))
                    files[Path.GetFileName(f).ToLowerInvariant()] = () => File.ReadAllBytes(f);
                return files;
            }
        }
        return null;
    }

    static Func<byte[]> FindFile(string bundleName, string assetName)
    {
        var files = Files(bundleName);
        if (files == null) return null;
        assetName = assetName.ToLowerInvariant();
        return files.Where(f => f.Key == assetName || Path.GetFileNameWithoutExtension(f.Key) == assetName).Select(f => f.Value).FirstOrDefault();
    }

    public static AssetBundleLoadOperation Initialize() { return new AssetBundleLoadOperation(); }

    // Asset names (file names without extension) of a bundle, in name order; empty when the bundle is missing.
    public static string[] GetAllAssetsNameFromBundle(string bundleName)
    {
        var files = Files(bundleName);
        if (files == null) return new string[0];
        return files.Keys.Select(Path.GetFileNameWithoutExtension).Distinct().ToArray();
    }

    public static T LoadAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        var file = FindFile(bundleName, assetName);
        if (typeof(T) == typeof(TextAsset) || (file != null && typeof(T) == typeof(UnityEngine.Object)))
            return file == null ? null : (T)(UnityEngine.Object)new TextAsset(file()) { name = assetName };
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
