using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for a test: a clean engine and empty prefs in a file of the test's own,
/// and the objects a scene would hold, built from the test's input.
/// </summary>
public abstract class Host
{
    protected Host()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId, "PlayerPrefs.txt");
        PlayerPrefs.DeleteAll();
        Engine.Reset();
    }

    /// <summary>Makes the named scene active (its load runs at the end of one frame).</summary>
    protected static void EnterScene(string name)
    {
        SceneManager.LoadScene(name);
        Engine.Frame();
    }

    protected static GameObject Make(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    protected static T Add<T>(GameObject go) where T : Component, new()
    {
        return go.AddComponent<T>();
    }

    protected static void Tap(KeyCode key, int frames = 1)
    {
        Input.PressKey(key);
        Engine.Frames(frames);
        Input.ReleaseKey(key);
    }

    /// <summary>
    /// The four sound players kept across scenes, as the first scene holds them; clips carry the
    /// names of their fields.
    /// </summary>
    protected static Music_manager_script Audio()
    {
        Music_manager_script music = AudioPlayer<Music_manager_script>("Music_manager");
        music.B_MAIN = new AudioClip("B_MAIN");
        music.B_BASEMENT = new AudioClip("B_BASEMENT");
        SfxManager3 sfx3 = AudioPlayer<SfxManager3>("SfxManager3");
        sfx3.sound = new[] { new AudioClip("DoorOpening"), new AudioClip("DoorOpened"), new AudioClip("Rain") };
        Sfx_manager_script sfx = AudioPlayer<Sfx_manager_script>("Sfx_manager");
        sfx.Clear_tile_sound = new AudioClip("Clear_tile");
        sfx.CC_sound = new AudioClip("CC");
        sfx.Normal_npc_conversation_sound = new AudioClip("Talk");
        sfx.Elevator_Sound = new AudioClip("Elevator");
        sfx.Elevator_Bell = new AudioClip("Bell");
        Sfx_manager_script_2 sfx2 = AudioPlayer<Sfx_manager_script_2>("Sfx_manager_2");
        sfx2.DoorSlam = new AudioClip("DoorSlam");
        sfx2.Game_Over = new AudioClip("Game_Over");
        sfx2.Knock = new AudioClip("Knock");
        sfx2.Sign_up_sound = new AudioClip("Sign_up");
        sfx2.Ex_mark_up_sound = new AudioClip("Ex_mark_up");
        sfx2.Elevator_End = new AudioClip("Elevator_End");
        sfx2.MuntineOpen = new AudioClip("MuntineOpen");
        return music;
    }

    static T AudioPlayer<T>(string name) where T : MonoBehaviour, new()
    {
        var go = new GameObject(name);
        AudioSource source = go.AddComponent<AudioSource>();
        T player = go.AddComponent<T>();
        typeof(T).GetField("source").SetValue(player, source);
        return player;
    }
}
