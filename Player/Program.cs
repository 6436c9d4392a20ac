// The start: the Unity player's part and no more — the scene's root objects, 30 frames a second, the user's commands.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace XGame.Player
{
    public static class Program
    {
        const float FrameTime = 1f / 30f;
        static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        static volatile bool inputEnded;

        // Player [--server HOST] [--gate-port N] [--account NAME] [--debug] [--data DIR] [--persistent DIR]
        //        [--version V] [SCRIPT]. A flag --some-name VALUE sets the environment variable XGAME_SOME_NAME.
        static int Main(string[] args)
        {
            string script = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (!args[i].StartsWith("--")) { script = args[i]; continue; }
                string name = "XGAME_" + args[i].Substring(2).Replace('-', '_').ToUpperInvariant();
                bool hasValue = name != "XGAME_DEBUG" && i + 1 < args.Length;
                Environment.SetEnvironmentVariable(name, hasValue ? args[++i] : "1");
            }
            if (script != null && !File.Exists(script))
            {
                Console.Error.WriteLine("player: no script " + script);
                return 2;
            }

            var reader = new Thread(() =>
            {
                TextReader input = script != null ? new StreamReader(script) : Console.In;
                string line;
                while ((line = input.ReadLine()) != null) lines.Enqueue(line);
                inputEnded = true;
            }) { IsBackground = true, Name = "commands" };
            reader.Start();

            BuildScene();
            Run();
            EngineLoop.Reset();  // the player closing: OnDisable and OnDestroy run, GameApp closes its systems
            return 0;
        }

        /// <summary>
        /// The objects the scene holds in Unity, found by name or relied on by the code and made by no code.
        /// The GUI root comes first: GameApp's Awake initialises GameGui, which looks the layers up.
        /// </summary>
        public static void BuildScene()
        {
            var gui = new GameObject("GameGUI", typeof(RectTransform));
            gui.AddComponent<Canvas>();
            gui.AddComponent<GraphicRaycaster>();
            foreach (string layer in new[] { "FixedLayer", "PopUpLayer", "TopLayer" })
                new GameObject(layer, typeof(RectTransform)).transform.SetParent(gui.transform, false);

            new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject(InnotechSDK.HandlerObjectName).AddComponent<SDKHandler>();

            // The audio player prefab that GameAudio.Play copies (a scene reference in Unity).
            var audioPlayer = new GameObject("AudioPlayer");
            audioPlayer.SetActive(false);
            audioPlayer.AddComponent<AudioSource>();
            audioPlayer.AddComponent<XAudioPlayer>();

            var app = new GameObject("GameApp");
            app.AddComponent<GameAudio>().CAudioPlayer = audioPlayer;
            app.AddComponent<EventCenterSystem>();
            app.AddComponent<GameApp>();
        }

        static void Run()
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            double next = 0, waitUntil = 0;
            while (!Application.QuitRequested)
            {
                while (clock.Elapsed.TotalSeconds >= waitUntil && lines.TryDequeue(out string line))
                {
                    double wait;
                    if (!Commands.Execute(line.Trim(), out wait)) return;
                    waitUntil = clock.Elapsed.TotalSeconds + wait;
                }
                if (inputEnded && lines.IsEmpty && clock.Elapsed.TotalSeconds >= waitUntil) return;

                try { EngineLoop.Tick(FrameTime); }
                catch (Exception e) { Debug.LogException(e); }

                next += FrameTime;
                double ahead = next - clock.Elapsed.TotalSeconds;
                if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
                else if (ahead < -1) next = clock.Elapsed.TotalSeconds;  // far behind: don't race to catch up
            }
        }
    }
}
