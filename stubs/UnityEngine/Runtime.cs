// Stand-in for UnityEngine Time, Input, Screen, Application and SystemInfo (Unity engine): settings come from the environment.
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

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2
    }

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

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }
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
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isDebugBuild => Env("XGAME_DEBUG") == "1";
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static int targetFrameRate { get; set; } = 30;
        public static event LowMemoryCallback lowMemory;
        /// <summary>Raised by Quit(); the Player stops its frame loop.</summary>
        public static event Action quitting;
        /// <summary>Stub-only: true once Quit() was called.</summary>
        public static bool QuitRequested { get; private set; }

        public static void Quit() { Quit(0); }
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
