// Stand-in for UnityEngine PlayerPrefs, Resources and JsonUtility (Unity engine): a prefs file, a data folder, System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine.U2D;

namespace UnityEngine
{
    /// <summary>Values kept in PlayerPrefs.json in persistentDataPath: loaded on first use, written on Set and Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> Values
        {
            get
            {
                var path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    loadedFrom = path;
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                                               : new Dictionary<string, string>();
                }
                return values;
            }
        }
        internal static void Unload() { values = null; }
        /// <summary>
        /// Every Set writes the whole file at once, while Unity writes prefs to disk only on Save
        /// or at exit.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        static string Get(string key, char kind) => Values.TryGetValue(key, out var v) && v.Length > 1 && v[0] == kind ? v.Substring(2) : null;

        public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    /// <summary>Assets from Application.dataPath/Resources; missing art is a blank placeholder, a missing text is null.</summary>
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        internal static void ClearCache() => cache.Clear();

        static string FindFile(string path)
        {
            var full = Path.Combine(Application.dataPath, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            if (File.Exists(full)) return full;
            foreach (var f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*")) if (!f.EndsWith(".meta")) return f;
            return null;
        }
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (typeof(Component).IsAssignableFrom(type)) return (Load(path, typeof(GameObject)) as GameObject)?.GetComponent(type);
            if (type == typeof(Object) && FindFile(path) == null) type = typeof(GameObject);
            if (cache.TryGetValue((path, type), out var hit) && hit != null) return hit;
            var file = FindFile(path);
            var name = Path.GetFileName(path);
            Object asset = null;
            if (type == typeof(TextAsset) || (type == typeof(Object) && file != null && !IsImage(file)))
                asset = file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = name };
            else if (type == typeof(GameObject) || type == typeof(Object))
            {
                // Any path gives a placeholder here, even one with no file behind it, where
                // Unity's Load returns null.
                asset = new GameObject(name, false, new[] { typeof(RectTransform) }) { IsPlaceholder = true };
                if (file != null && file.EndsWith(".json")) PrefabLists.Build((GameObject)asset, file);
            }
            else if (type == typeof(Sprite)) asset = new Sprite { name = name };
            else if (type == typeof(Texture2D) || type == typeof(Texture)) asset = new Texture2D(2, 2) { name = name };
            else if (type == typeof(SpriteAtlas)) asset = new SpriteAtlas { name = name };
            else if (type == typeof(AudioClip)) asset = new AudioClip { name = name };
            else if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
                asset = ScriptableObject.CreateInstance(type);
            else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                asset = (Object)Activator.CreateInstance(type);
            if (asset != null) { asset.name = name; cache[(path, type)] = asset; }
            return asset;
        }
        static bool IsImage(string f) { var e = Path.GetExtension(f).ToLowerInvariant(); return e == ".png" || e == ".jpg" || e == ".jpeg"; }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        /// <summary>
        /// The request is already done when returned, while Unity's completes on a later frame.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { asset = Load(path, type) };
            r.SetDone();
            return r;
        }
        /// <summary>
        /// Nothing is freed and the cache is kept; Unity unloads assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.SetDone(); return op; }
    }

    /// <summary>JSON of public fields (and [SerializeField] ones), as Unity's JsonUtility writes them.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// With these options System.Text.Json also writes public properties, which Unity's
        /// JsonUtility skips, and it writes no private field, even one marked [SerializeField].
        /// </summary>
        static readonly JsonSerializerOptions Pretty = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? Pretty : Options);
    }
}
