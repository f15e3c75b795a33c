// Plain stand-in for the Unity engine, which can't be had here: time, input, screen, application, log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        /// <summary>Scaled seconds since start-up.</summary>
        public static float time { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; private set; }

        internal static void Advance(float frame)
        {
            frameCount++;
            unscaledDeltaTime = frame;
            // deltaTime has no maximumDeltaTime cap here, unlike Unity.
            deltaTime = frame * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum KeyCode { None, Escape, Space, R, Tab, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>The host presses a key: it is down in the next frame and held until released.</summary>
        public static void PressKey(KeyCode key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void ReleaseKey(KeyCode key) { held.Remove(key); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool anyKey { get { return held.Count > 0; } }

        internal static void BeginFrame()
        {
            down = new HashSet<KeyCode>(pressed);
            pressed.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            down.Clear();
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 720;

        public static bool fullScreen { get; set; }

        /// <summary>The display's modes, smallest first, as the engine sorts them.</summary>
        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
        };

        /// <summary>
        /// Width, height and fullScreen change at once here; in Unity the switch takes effect only
        /// when the current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }

        internal static void Reset() { SetResolution(1280, 720, false); }
    }

    public static class Application
    {
        /// <summary>Set by Quit, so the host can end its loop.</summary>
        public static bool isQuitting { get; internal set; }

        /// <summary>
        /// Only raises the flag; Unity's Quit shuts the player down and is ignored in the editor.
        /// </summary>
        public static void Quit() { isQuitting = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }
}
