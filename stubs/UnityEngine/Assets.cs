// Plain stand-in for the Unity engine, which can't be had here: assets, Resources and audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>
    /// Loads from the Resources folder that ships beside the game's assembly: a .wav file is an
    /// AudioClip, a .png a Sprite, a .txt a TextAsset. A path loads one asset, the same each time.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            string name = Path.GetFileName(path);
            switch (file == null ? "" : Path.GetExtension(file))
            {
                case ".wav": asset = new AudioClip(name); break;
                case ".png": asset = new Sprite(name); break;
                case ".txt": asset = new TextAsset(File.ReadAllText(file)) { name = name }; break;
                default: return null;
            }
            return loaded[path] = asset;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public class AudioSource : Behaviour
    {
        float level = 1f;

        public AudioClip clip { get; set; }

        /// <summary>Clamped to 0..1, as the engine does.</summary>
        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }

        public bool loop { get; set; }

        public bool mute { get; set; }

        /// <summary>A clip plays until Stop; the art's lengths aren't here, so a clip never ends by itself.</summary>
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }

        /// <summary>Plays a clip over the current one, leaving clip as it is; no audio device here, so nothing else shows it.</summary>
        public void PlayOneShot(AudioClip shot) { }

        public void Stop() { isPlaying = false; }
    }
}
