// Stand-in hooks of the Unity engine that a host or a test drives in place of the engine's player loop:
// the frame step, the fixed step, key presses, the quit flag and where prefabs are read from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;

namespace UnityEngine
{
    public static class StandIn
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static float fixedDue;
        static bool fixedRan = true;

        // The engine's fixed step: raised in Step once per Time.fixedDeltaTime of game time, before the
        // frame's coroutines and tweens; Time.deltaTime is fixedDeltaTime meanwhile, as in a FixedUpdate.
        public static event Action FixedUpdate;

        public static string ResourcesRoot { get; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static bool QuitRequested { get; internal set; }
        public static bool Busy => tweens.Count > 0 || coroutines.Count > 0;

        // Input.GetKeyUp(key) is true during the next frame only (and the next, if that one has no fixed step).
        public static void PressKey(KeyCode key) => keysPressed.Add(key);

        // One frame: key presses become "up", Time advances, fixed steps run, coroutines run, then tweens and sequences play.
        public static void Step(float dt)
        {
            if (fixedRan) keysUp.Clear();
            keysUp.UnionWith(keysPressed);
            keysPressed.Clear();
            fixedRan = false;
            Time.deltaTime = dt;
            Time.time += dt;
            for (fixedDue += dt; fixedDue >= Time.fixedDeltaTime - 1e-5f; fixedDue -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                fixedRan = true;
                FixedUpdate?.Invoke();
            }
            Time.deltaTime = dt;
            foreach (var c in coroutines.ToArray())
                if (!c.Next()) coroutines.Remove(c);
            foreach (var t in tweens.ToArray())
                if (t.Tick(dt)) tweens.Remove(t);
        }

        // Runs the routine to its first yield at once, as Unity does; the rest runs in Step.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            if (c.Next()) coroutines.Add(c);
            return c;
        }
    }
}
