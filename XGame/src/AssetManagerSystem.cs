/*
 * Compares a remote bundle manifest with the versions stored in local bundle files, then downloads
 * the outdated bundles one at a time in a coroutine with retries and writes them to disk.
 * CheckVersion must run before UpdateVersion, because it sets the host URL and fills
 * mDownloadBundles; UpdateVersion with no host or an empty list does nothing. Assets are loaded by
 * a "bundle/location" path: first from the in-memory cache, then from Resources, then from
 * AssetBundleManager, and each hit is cached. Clear drops the whole cache and asks Unity to unload
 * unused assets.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using UnityEngine;
using XAutarky;
using UnityEngine.Events;
public partial class AssetManagerSystem : KernelSystem
{

    /// <summary>
    /// Two-level cache keyed by bundle name and then by location; PutAssetToCache stores entries
    /// without regard to the asset type.
    /// </summary>
    private Dictionary<string, Dictionary<string, UnityEngine.Object>> mAssetCache = new Dictionary<string, Dictionary<string, UnityEngine.Object>>();
    private List<UnityEngine.Object> mFreqAssetList = new List<UnityEngine.Object>();
    public override void Clear()
    {
        UnloadUnusedAsset();
    }

    public override bool Init()
    {
        return true;
    }

    public override void OnQuit()
    {

    }

    public override void OnUpdate(float timespan)
    {
    }

    public int DownloadTotal { get; set; }
    public int CurDownloadCount { get; set; }

    DownloadTask mCurDownloadTask;
    Coroutine mCurDownloadCoroutine;


    #region Download
    /// <summary>
    /// m_CachedDownloadBytes holds bytes from finished requests that have not been reported yet;
    /// m_markDownloadBytes is how much of the current request has already been reported.
    /// </summary>
    int m_CachedDownloadBytes;
    int m_markDownloadBytes;
    /// <summary>
    /// Returns the bytes downloaded since the last read, so each read resets the count: at mark 0
    /// with 500 bytes downloaded it returns 500 and sets mark to 500, and a later read at 800 bytes
    /// returns 300.
    /// </summary>
    public int CurrentDownloadBytes
    {
        get
        {
            int _cache = m_CachedDownloadBytes;
            m_CachedDownloadBytes = 0;

            if (mCurDownloadTask != null && mCurDownloadTask.www != null)
            {
                int now_download_count = mCurDownloadTask.www.bytesDownloaded;
                _cache += now_download_count - m_markDownloadBytes;
                m_markDownloadBytes = now_download_count;
            }

            return _cache;
        }
    }


    public class BundleInfo
    {
        public int remoteVersion;
        public int localVersion;
        public int fileSize;
    }
    string mAssetHostURL = string.Empty; 
    Dictionary<string, BundleInfo> mRemoteBundleManifest = new Dictionary<string, BundleInfo>();

    /// <summary>
    /// Returns true only when the manifest parses and at least one bundle needs downloading; an
    /// invalid manifest returns false with nothing queued.
    /// </summary>
    public bool CheckVersion(string hostUrl, string manifest)
    {
        mAssetHostURL = hostUrl;
        if (!ParseManifest(manifest))
        {
            return false;
        }

        return CheckDownloadList(mDownloadBundles);
    }

    public void UpdateVersion()
    {
        DownloadAll(mDownloadBundles);
    }

    /// <summary>
    /// Each line has the form name=version,size; blank lines and lines starting with '#' are
    /// skipped. For example "ui=3,1024" gives remoteVersion 3 and fileSize 1024. One malformed line
    /// makes the method return false, and entries parsed before it stay in the dictionary.
    /// </summary>
    bool ParseManifest(string manifest)
    {
        mRemoteBundleManifest.Clear();
        using (StringReader sr = new StringReader(manifest))
        {
            while (sr.Peek() > 0)
            {
                string line = sr.ReadLine().Trim();
                if (string.IsNullOrEmpty(line)) { continue; }
                if (line.StartsWith("#")) { continue; }
                try
                {
                    // A missing '=' or ',' part, or a non-numeric value, throws here or below and
                    // is handled by the catch.
                    string[] strs = line.Split(new string[] { "=" }, System.StringSplitOptions.RemoveEmptyEntries);
                    string assetName = strs[0];
                    string[] assetInfos = strs[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    int remoteVersion = int.Parse(assetInfos[0]);
                    int fileSize = int.Parse(assetInfos[1]);
                    BundleInfo info = new BundleInfo();
                    info.remoteVersion = remoteVersion;
                    info.fileSize = fileSize;
                    mRemoteBundleManifest[assetName] = info;
                }
                catch
                {
                    XDebug.LogError("The asset-manifest is invalid at ¡°" + line);
                    return false;
                }
            }
            return true;
        }
    }
    public struct DownloadBundleInfo
    {
        public int fileSize;
        public string bundleName;
    }
    /// <summary>
    /// Filled by CheckDownloadList and emptied by AddToDownloadList, so a second UpdateVersion call
    /// without a new CheckVersion finds it empty and returns.
    /// </summary>
    List<DownloadBundleInfo> mDownloadBundles = new List<DownloadBundleInfo>();

    bool CheckDownloadList(List<DownloadBundleInfo> downloadNames)
    {
        downloadNames.Clear();
        // DownloadBundleInfo is a struct, so each Add stores a copy, and reusing this one variable
        // is fine.
        DownloadBundleInfo bundle;
        foreach (var item in mRemoteBundleManifest)
        {
            string bundleName = item.Key;
            BundleInfo info = item.Value;
            if (NeedDownloadBundle(bundleName, info))
            {
                bundle.bundleName = bundleName;
                bundle.fileSize = info.fileSize;
                downloadNames.Add(bundle);
                XDebug.LogWarning("Local bundle [" + bundleName + "] is outdated. localVersion=" + info.localVersion + ", remoteVersion=" + info.remoteVersion);
            }
        }
        return downloadNames.Count > 0;
    }

    /// <summary>
    /// Wraps one WWW request to a single URL; Download can be called again to retry, and Done
    /// releases the request.
    /// </summary>
    public class DownloadTask
    {
        public string url { private set; get; }
        public WWW www { private set; get; }
        public bool done { private set; get; }
        public float EndTime { private set; get; }
        public int fileSize { get; set; }
        private float mStartTime;
        private float mCacheProgress;
        public DownloadTask(string url)
        {
            this.url = url;
            this.www = null;
            this.done = false;
        }

        public float ElapsedTime
        {
            get { return Time.time - mStartTime; }
        }

        /// <summary>
        /// Disposes any previous request before it starts a new one, and resets the progress
        /// baseline so that Speed measures only this attempt.
        /// </summary>
        public WWW Download()
        {
            done = false;
            mCacheProgress = 0f;
            if (www != null) { www.Dispose(); }
            www = new WWW(url);
            mStartTime = Time.time;
            return www;
        }

        /// <summary>
        /// Estimates the bytes fetched since the last read as the progress delta times fileSize; it
        /// returns 0 once Done has been called, and each read moves the baseline.
        /// </summary>
        public float Speed
        {
            get
            {
                float speed = 0f;
                if (www != null && !done)
                {
                    speed = (www.progress - mCacheProgress) * fileSize;
                    mCacheProgress = www.progress;
                }
                return speed;
            }
        }

        public void Done()
        {
            EndTime = this.ElapsedTime;
            if (www != null) { www.Dispose(); }
            www = null;
            done = true;
        }
    }

    // <bundleName, task>
    Dictionary<string, DownloadTask> mDownloadList = new Dictionary<string, DownloadTask>();
    /// <summary>
    /// Bundle names in download order; a name leaves the queue only after its request succeeds or
    /// the bundle is missing from mDownloadList.
    /// </summary>
    Queue<string> mDownloadQueue = new Queue<string>();
    /// <summary>
    /// The URL is the host joined with the bundle name; a name repeated in the list replaces its
    /// task but is queued twice.
    /// </summary>
    void AddToDownloadList(string assetHostURL, List<DownloadBundleInfo> bundleNames)
    {
        DownloadTotal = bundleNames.Count;
        foreach (var info in bundleNames)
        {
            string url = Path.Combine(assetHostURL, info.bundleName);
            DownloadTask task = new DownloadTask(url);
            task.fileSize = info.fileSize;
            mDownloadList[info.bundleName] = task;
            mDownloadQueue.Enqueue(info.bundleName);
        }

        bundleNames.Clear();
    }

    /// <summary>
    /// A nonzero localVersion already at or above the remote version skips the file check; a
    /// localVersion of 0 counts as unknown.
    /// </summary>
    bool NeedDownloadBundle(string bundleName, BundleInfo bundleInfo)
    {
        if (bundleInfo.localVersion != 0 && bundleInfo.localVersion >= bundleInfo.remoteVersion) { return false; }
        // GetBundleInfo reads the local file's signature and writes its version into the same
        // manifest entry; a missing or invalid file means the bundle must be downloaded.
        if (GetBundleInfo(bundleName, ref bundleInfo) && bundleInfo.localVersion >= bundleInfo.remoteVersion) { return false; }
        return true;
    }

    /// <summary>
    /// Returns early when CheckVersion has not set a host or nothing is outdated, so no coroutine
    /// starts.
    /// </summary>
    void DownloadAll(List<DownloadBundleInfo> bundleNames)
    {
        if (string.IsNullOrEmpty(mAssetHostURL) || bundleNames.Count == 0)
        {
            return;
        }

        AddToDownloadList(mAssetHostURL, bundleNames);
        mCurDownloadCoroutine = GameApp.EnterCoroutine(DownloadAll());
    }

    IEnumerator DownloadAll()
    {
        while (mDownloadQueue.Count > 0)
        {
            // Peek rather than Dequeue, so a failed bundle stays at the head of the queue.
            string taskName = mDownloadQueue.Peek();
            mCurDownloadTask = null;
            mDownloadList.TryGetValue(taskName, out mCurDownloadTask);
            if (mCurDownloadTask == null)
            {
                mDownloadQueue.Dequeue();
                continue;
            }

            // Each request counts its bytes from 0.
            m_markDownloadBytes = 0;
            yield return mCurDownloadTask.Download();
            int count = 0;

            // count runs 0 to 3 inside the loop, so a failing bundle gets up to four retries after
            // its first attempt, five requests in all, before the error is logged.
            while (count <= 3 && !string.IsNullOrEmpty(mCurDownloadTask.www.error))
            {
                count++;
                m_markDownloadBytes = 0;
                yield return mCurDownloadTask.Download();
            }

            // On failure the bundle is not dequeued, so the outer loop starts another round of
            // attempts for it.
            if (!string.IsNullOrEmpty(mCurDownloadTask.www.error))
            {
                Debug.LogError(mCurDownloadTask.www.error + "\n" + mCurDownloadTask.url);
            }
            else
            {
                mDownloadQueue.Dequeue();
                byte[] data = mCurDownloadTask.www.bytes;
                // Adds only the bytes that CurrentDownloadBytes has not reported yet: with 1000
                // bytes received and a mark of 700, 300 are added.
                m_CachedDownloadBytes += data.Length - m_markDownloadBytes;
                m_markDownloadBytes = 0;

                V3.Signature sig_v3;
                // The local version is taken from the signature in the downloaded data, not from
                // the manifest, and the manifest entry is updated to match.
                if (V3.DecodeSignature(data, out sig_v3))
                {
                    BundleInfo info = null;
                    if (mRemoteBundleManifest.TryGetValue(taskName, out info))
                    {
                        info.localVersion = sig_v3.version;
                    }

                    string writePath = CommonSettings.LocalBundlePath(taskName);

                    // Any existing local copy is deleted before the new bytes are written.
                    if (File.Exists(writePath))
						File.Delete(writePath);

                    XFile.WriteBytesFile(writePath, data, 0, data.Length);

                    // CurDownloadCount grows only for bundles with a valid signature; invalid
                    // bundles are dequeued and finished without being counted or written.
                    CurDownloadCount++;
                    mCurDownloadTask.Done();
                }
                else
                {
                    string error = string.Format("Bundle download successfully but file format is invalid. \n url : {0} \n bundleName : {1} \n error : {2}", mCurDownloadTask.url, taskName, V3.error);
                    Debug.LogError(error);
                    mCurDownloadTask.Done();
                }
            }
        }
        System.GC.Collect();
    }
    /// <summary>
    /// Reads the signature from the local bundle file; on success it sets localVersion on the
    /// passed object, which is the manifest entry itself.
    /// </summary>
    bool GetBundleInfo(string bundleName, ref BundleInfo info)
    {
        string fileName = CommonSettings.LocalBundlePath(bundleName);
        V3.Signature sig_v3;

        if (V3.DecodeSignature(fileName, out sig_v3))
        {
            info.localVersion = sig_v3.version;
            return true;
        }
        else
        {
            XDebug.Log(bundleName + "=V3 Error:" + V3.error);
        }
        return false;
    }

    /// <summary>
    /// Same as the path overload, but it decodes the signature from bytes already in memory.
    /// </summary>
    bool GetBundleInfo(byte[] data, ref BundleInfo info)
    {
        V3.Signature sig_v3;
        if (V3.DecodeSignature(data, out sig_v3))
        {
            info.localVersion = sig_v3.version;
            return true;
        }
        return false;
    }

    #endregion
    /// <summary>
    /// load asset is sync.
    /// </summary>
    /// <param name="assetPath">Bundle name and asset location, separated by the first '/'.</param>
    public T Load<T>(string assetPath) where T : UnityEngine.Object
    {
        // The path is split at the first '/': "ui/panels/main" gives bundle "ui" and location
        // "panels/main".
        int separateIndex = assetPath.IndexOf('/');
        // Returns null when there is no slash, the slash comes first, or the slash comes last.
        if (separateIndex <= 0 || separateIndex >= assetPath.Length - 1)
        {
            return null;
        }
        string bundleName = assetPath.Substring(0, separateIndex);
        string location = assetPath.Substring(separateIndex + 1);
        if (string.IsNullOrEmpty(bundleName) || string.IsNullOrEmpty(location))
        {
            XDebug.LogError("LoadAsset: bundle name or location is null or empty. package=" + bundleName + " location=" + location);
            return null;
        }

        T asset = GetAssetInCache<T>(bundleName, location);
        if (asset != null) { return asset; }

        // Only the file name ("main" in the example) is used for the bundle lookup, while
        // Resources.Load gets the full path.
        string assetName = Path.GetFileName(location);

        asset = Resources.Load<T>(assetPath);
        if (asset != null)
        {
            PutAssetToCache(bundleName, location, asset);
            return asset;
        }

        // Bundle names are lowercased for AssetBundleManager, but the cache keeps the original
        // case.
        asset = AssetBundleManager.LoadAsset<T>(bundleName.ToLower(), assetName);
        if (asset != null)
        {
            PutAssetToCache(bundleName, location, asset);
            return asset;
        }

        XDebug.LogError("no such asset in path:" + assetPath);
        return null;
    }

    public void LoadAsync<T>(string assetPath, UnityAction<T> callback) where T : UnityEngine.Object
    {
        GameApp.EnterCoroutine(LoadAssetAsync(assetPath, callback));
    }
    /// <summary>
    /// Follows the same lookup order as Load, but each step yields; on an invalid path or a failed
    /// lookup the callback is never called, so callers cannot rely on it firing. A null callback is
    /// allowed.
    /// </summary>
    IEnumerator LoadAssetAsync<T>(string assetPath, UnityAction<T> callback) where T : UnityEngine.Object
    {
        int separateIndex = assetPath.IndexOf('/');
        if (separateIndex <= 0 || separateIndex >= assetPath.Length - 1)
        {
            yield break;
        }

        string bundleName = assetPath.Substring(0, separateIndex);
        string location = assetPath.Substring(separateIndex + 1);
        if (string.IsNullOrEmpty(bundleName) || string.IsNullOrEmpty(location))
        {
            XDebug.LogError("LoadAssetAsync: bundle name or location is null or empty. package=" + bundleName + " location=" + location);
            yield break;
        }

        T asset = GetAssetInCache<T>(bundleName, location);
        if (asset != null)
        {
            if (callback != null)
            {
                callback(asset);
            }
            yield break;
        }

        string assetName = Path.GetFileName(location);
        // Resources is tried with the full assetPath before any bundle, so a Resources asset hides
        // a bundle asset with the same path.
        ResourceRequest request = Resources.LoadAsync<T>(assetPath);
        yield return request;

        asset = request.asset as T;
        if (asset != null)
        {
            PutAssetToCache(bundleName, location, asset);
            if (callback != null)
            {
                callback(asset);
            }
            yield break;
        }

        AssetBundleLoadAssetOperation<T> operation = AssetBundleManager.LoadAssetAsync<T>(bundleName.ToLower(), assetName);
        yield return operation.Operation;

        asset = operation.GetAsset();
        if (asset != null)
        {
            PutAssetToCache(bundleName, location, asset);
            if (callback != null)
            {
                callback(asset);
            }
            yield break;
        }

        XDebug.LogError("no such asset in path:" + assetPath);
    }

    /// <summary>
    /// be careful:this api will destroy all assets hold by this module.
    /// just used to free up memory.
    /// </summary>
    public void UnloadUnusedAsset()
    {
        // Inner dictionaries are cleared before the outer one, so no cached reference keeps an
        // asset alive when UnloadUnusedAssets runs.
        foreach (var item in mAssetCache)
        {
            item.Value.Clear();
        }

        mAssetCache.Clear();

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    private void PutAssetToCache(string bundleName, string location, UnityEngine.Object asset)
    {
        Dictionary<string, UnityEngine.Object> dic = null;
        if (!mAssetCache.TryGetValue(bundleName, out dic))
        {
            dic = new Dictionary<string, UnityEngine.Object>();
            mAssetCache.Add(bundleName, dic);
        }

        // The first asset stored for a location is kept; later puts for the same location are
        // ignored.
        if (!dic.ContainsKey(location))
        {
            dic.Add(location, asset);
        }
    }
}
