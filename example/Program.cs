// The example plays the engine's part for the game's opening: it builds the objects each of the
// first scenes holds as that scene loads, runs the frames, and prints each scene it enters with the
// language and the music playing. A first run stops at the language picker unless a language is
// given as the argument (as a click on the picker would choose it); later runs go straight on.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static string choice;

    static int Main(string[] args)
    {
        choice = args.Length > 0 ? args[0] : null;
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        BuildSoundPlayers();
        SceneManager.LoadScene("0.LANGUAGE");

        string playing = "-";
        float menuSince = -1;
        while (!Application.isQuitting)
        {
            Engine.Frame();
            AudioSource music = Music_manager_script.Instance.source;
            string now = music.isPlaying ? music.clip.name : "-";
            if (now != playing) Console.WriteLine($"  music: {playing = now}");

            if (SceneManager.GetActiveScene().name == "2.MAIN_MENU")
            {
                if (menuSince < 0) menuSince = Time.time;
                if (Time.time - menuSince >= 3)
                {
                    Console.WriteLine($"  rain: {SfxManager3.Instance.source.clip.name} at volume {SfxManager3.Instance.source.volume:0.00}");
                    return 0;
                }
            }
        }
        return 0;
    }

    /// <summary>The sound players of the first scene, kept across every later scene.</summary>
    static void BuildSoundPlayers()
    {
        var music = Player<Music_manager_script>("Music_manager");
        music.source = music.GetComponent<AudioSource>();
        music.B_MAIN = new AudioClip("MAIN");
        music.B_BASEMENT = new AudioClip("BASEMENT");
        Player<Sfx_manager_script>("Sfx_manager").source = GameObject.Find("Sfx_manager").GetComponent<AudioSource>();
        Player<Sfx_manager_script_2>("Sfx_manager_2").source = GameObject.Find("Sfx_manager_2").GetComponent<AudioSource>();
        var sfx3 = Player<SfxManager3>("SfxManager3");
        sfx3.source = sfx3.GetComponent<AudioSource>();
        sfx3.sound = new[] { new AudioClip("DOOR_OPENING"), new AudioClip("DOOR_OPENED"), new AudioClip("RAIN") };
    }

    static T Player<T>(string name) where T : MonoBehaviour, new()
    {
        var go = new GameObject(name);
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    /// <summary>Builds the scene's objects under an inactive root, then wakes them as a load does.</summary>
    static void Build(string scene)
    {
        var root = new GameObject(scene);
        root.SetActive(false);
        switch (scene)
        {
            case "0.LANGUAGE":
                var picker = Child<Language_manager_script>(root, "Language_manager");
                picker.ob = Child<UIPanel>(root, "Language_panel");
                picker.ob.enabled = false;
                var click = Child<Click>(root, "Language_button");
                click.picker = picker;
                break;
            case "1.LOGO":
                var logo = Child<Logo_manager_script>(root, "Logo_manager");
                logo.Tween = Child<TweenAlpha>(root, "Logo");
                logo.Tween.enabled = false;
                logo.Tween.from = 0;
                logo.Tween.duration = 2;
                EventDelegate.Add(logo.Tween.onFinished, logo.Go_main);
                break;
            case "2.MAIN_MENU":
                var menu = Child<MainMenuManager>(root, "MainMenuManager");
                menu.Rain = new[] { Child<TweenPosition>(root, "Rain_1"), Child<TweenPosition>(root, "Rain_2") };
                foreach (TweenPosition rain in menu.Rain)
                {
                    rain.from = new Vector3(0, 400, 0);
                    rain.style = UITweener.Style.Loop;
                }
                var option = Child<Option_script>(root, "Option");
                option.gameObject.AddComponent<UIPlayTween>().tweenTarget = Child<TweenScale>(root, "Option_panel").gameObject;
                option.Slider_MUSIC = Child<UISlider>(root, "Slider_MUSIC").gameObject;
                option.Checkmark = new GameObject("Checkmark");
                option.Checkmark.transform.SetParent(root.transform, false);
                option.Sure = new GameObject("Sure");
                option.Sure.transform.SetParent(root.transform, false);
                option.Sure.SetActive(false);
                break;
        }
        Child<Report>(root, "Report");
        root.SetActive(true);
    }

    static T Child<T>(GameObject root, string name) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.SetParent(root.transform, false);
        return go.AddComponent<T>();
    }

    /// <summary>Prints the scene once its objects have started.</summary>
    class Report : MonoBehaviour
    {
        void Start()
        {
            Console.WriteLine($"{SceneManager.GetActiveScene().name} | language {Localization.language}");
        }
    }

    /// <summary>The picker's button: once the picker shows, it picks the argument's language.</summary>
    class Click : MonoBehaviour
    {
        public Language_manager_script picker;

        void Update()
        {
            if (!picker.ob.enabled) return;
            if (choice == null)
            {
                Console.WriteLine("  language picker shown: run again with 한국어, ENGLISH or 中文 as the argument to choose");
                Application.Quit();
                return;
            }
            Localization.language = choice;
            picker.Go();
        }
    }
}
