// Stand-in for UnityEngine Time, Input, Screen and Application (Unity engine): settings come from the environment.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Here this only advances when frames advance, unlike Unity, where it is read from the
        /// real clock.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void ResetClock() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; timeScale = 1; frameCount = 0; }
    }

    public enum KeyCode { Escape = 27 }

    /// <summary>No device is read: keys come from the Player through PressKey, true during the next frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        /// <summary>Stub-only: the key is down (and GetKeyDown true) during the next frame.</summary>
        public static void PressKey(KeyCode key) { lock (pending) pending.Add(key); }
        internal static void NextFrame()
        {
            up.Clear(); up.UnionWith(down); down.Clear();
            lock (pending) { down.UnionWith(pending); pending.Clear(); }
        }
        internal static void ResetKeys() { lock (pending) pending.Clear(); down.Clear(); up.Clear(); }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public enum RuntimePlatform { LinuxPlayer = 13 }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
        Hungarian = Hugarian
    }

    public static class Application
    {
        public delegate void LowMemoryCallback();
        static string persistent;
        public static string dataPath => Env("XGAME_DATA") ?? Path.Combine(AppContext.BaseDirectory, "Data");
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        public static string persistentDataPath
        {
            get
            {
                var p = Env("XGAME_PERSISTENT") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".xgame");
                if (p != persistent) { Directory.CreateDirectory(p); persistent = p; }
                return p;
            }
        }
        public static string version => Env("XGAME_VERSION") ?? "1.0.0";
        /// <summary>
        /// Both values are fixed in this stub, while Unity reports the actual platform and the
        /// operating system's language.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isDebugBuild => Env("XGAME_DEBUG") == "1";
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static int targetFrameRate { get; set; } = 30;
        /// <summary>
        /// No code here ever raises this event, while Unity raises it when the device runs low on
        /// memory.
        /// </summary>
        public static event LowMemoryCallback lowMemory;
        /// <summary>Raised by Quit(); the Player stops its frame loop.</summary>
        public static event Action quitting;
        /// <summary>Stub-only: true once Quit() was called.</summary>
        public static bool QuitRequested { get; private set; }

        public static void Quit() { Quit(0); }
        /// <summary>
        /// Only logs, sets the flag and raises quitting, and the process keeps running; Unity
        /// closes the player.
        /// </summary>
        public static void Quit(int exitCode)
        {
            Console.WriteLine("Application.Quit(" + exitCode + ")");
            QuitRequested = true;
            quitting?.Invoke();
        }
        internal static void ResetState() { QuitRequested = false; }
        static string Env(string name) { var v = Environment.GetEnvironmentVariable(name); return string.IsNullOrEmpty(v) ? null : v; }
    }

    // Stand-in for UnityEngine.Gizmos (Unity engine): nothing is drawn.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
