// Stand-in for the rest of the Unity engine API the code calls: time, input, screen, application, log,
// camera, canvas, effects, assets, audio and WWW. No device, renderer or network is used.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => StandIn.keysUp.Contains(key);
    }

    public static class Screen
    {
        public static int width { get; set; } = 750;
        public static int height { get; set; } = 1334;
    }

    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        // The machine's own desktop platform.
        public static RuntimePlatform platform { get; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static void Quit() => StandIn.QuitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("[error] " + message);
    }

    // World units are screen pixels.
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new GameObject("Main Camera").AddComponent<Camera>();
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    public class ParticleSystem : Component
    {
        public float duration { get; set; }
        public void Clear() { }
    }

    public class Renderer : Component { }

    public class TrailRenderer : Renderer
    {
        public void Clear() { }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name };
    }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public void Play() => Console.WriteLine("[audio] " + clip?.name);
    }

    // Completes at once without a download: a blank texture or clip named by the URL.
    public class WWW
    {
        readonly string url;
        public WWW(string url) => this.url = url;
        public string error => null;
        public Texture2D texture => new Texture2D { name = url };
        public AudioClip GetAudioClip() => new AudioClip { name = url };
    }
}

namespace UnityEngine.Networking
{
    // Only keeps the namespace that the code's "using UnityEngine.Networking;" names; nothing in it is called.
    internal static class Namespace { }
}
