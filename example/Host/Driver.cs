// The example host: does Unity's part for the hotfix code. It starts the start class, runs frames
// (1/60 s of game time each), clicks buttons, fills inputs, presses Escape and prints the open windows.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using BDFramework.UFlux;
using Code.Game_hotfix;
using Game.GameCore;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public class Driver
    {
        public const float Frame = 1f / 60;
        public readonly HotfixGameStart Game = new HotfixGameStart();

        public bool Quit => StandIn.QuitRequested;

        public void Start(bool idle = true)
        {
            Game.Start();
            if (idle) Idle();
        }

        /// <summary>One frame; while a request is out, a short real sleep and a frame of no game time.</summary>
        public void Tick()
        {
            bool waiting = HttpClient.getInstance().Pending > 0;
            if (waiting) Thread.Sleep(1);
            StandIn.Step(waiting ? 0 : Frame);
            Game.Update();
            Game.LateUpdate();
        }

        /// <summary>Runs frames until no request is out and nothing is due for 5 frames (at most 60 s game, 20 s real time).</summary>
        public void Idle()
        {
            var clock = Stopwatch.StartNew();
            float end = UnityEngine.Time.time + 60;
            for (int quiet = 0; quiet < 5 && !Quit && UnityEngine.Time.time < end && clock.ElapsedMilliseconds < 20000; )
            {
                Tick();
                quiet = HttpClient.getInstance().Pending > 0 || StandIn.Busy ? 0 : quiet + 1;
            }
        }

        public void Wait(float seconds)
        {
            float end = UnityEngine.Time.time + seconds;
            while (UnityEngine.Time.time < end - 1e-4f && !Quit) Tick();
            Idle();
        }

        public void Click(string path)
        {
            var button = Find(path)?.GetComponent<Button>() ?? throw new ArgumentException("no button " + path);
            button.onClick.Invoke();
            Idle();
        }

        public void Input(string path, string text)
        {
            var input = Find(path)?.GetComponent<InputField>() ?? throw new ArgumentException("no input " + path);
            input.text = text;
            Idle();
        }

        public void Escape()
        {
            StandIn.PressKey(KeyCode.Escape);
            Idle();
        }

        static IEnumerable<AWindow> Open => UIManager.Inst.Windows.Where(w => w.IsOpen);

        /// <summary>The active children with unique names: a repeated name gets #2, #3... in order.</summary>
        static IEnumerable<(string, Transform)> Children(Transform t)
        {
            var seen = new Dictionary<string, int>();
            for (int i = 0; i < t.childCount; i++)
            {
                var c = t.GetChild(i);
                if (!c.gameObject.activeSelf) continue;
                int n = seen[c.name] = seen.GetValueOrDefault(c.name) + 1;
                yield return (n == 1 ? c.name : c.name + "#" + n, c);
            }
        }

        /// <summary>The active node at "Window/a/b" in an open window, else null.</summary>
        public Transform Find(string path)
        {
            var parts = path.Split('/');
            var node = Open.FirstOrDefault(w => w.GetType().Name == parts[0])?.Transform;
            foreach (var part in parts.Skip(1))
                node = node == null ? null : Children(node).Where(c => c.Item1 == part).Select(c => c.Item2).FirstOrDefault();
            return node;
        }

        public string Show()
        {
            var s = new StringBuilder();
            foreach (var w in Open)
            {
                s.Append("== ").Append(w.GetType().Name).Append('\n');
                Print(s, w.Transform, "");
            }
            return s.ToString();
        }

        static void Print(StringBuilder s, Transform t, string prefix)
        {
            foreach (var (name, c) in Children(t))
            {
                string path = prefix + name, line = "";
                var text = c.GetComponent<Text>();
                var button = c.GetComponent<GameButton>();
                var input = c.GetComponent<InputField>();
                if (text != null && text.text != "") line += ": " + text.text.Replace("\n", "\\n");
                if (button != null && button.enabled) line += " [" + (button.game_event + " " + button.game_event_param).Trim() + "]" + (button._isSelect ? " (selected)" : "");
                if (input != null) line += " [input \"" + input.text + "\"]";
                if (line != "") s.Append(path).Append(line).Append('\n');
                Print(s, c, path + "/");
            }
        }
    }
}
