/*
 * Checks the language picker, logo, main menu, loading and credits scenes, and the options object
 * that menu and stage scenes share. BuildOptions lays out the options panel, its scale tweens, the
 * slider, checkmark, confirm and credits windows and the four menu label colliders, and wires them
 * into Option_script. MenuOptions builds them under an inactive root and then activates it, so
 * every component wakes together after a scene load. The tests then call the buttons' public
 * methods or tap keys, and check the time scale, panel scale, sound players, prefs and active
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : StageHost
{
    /// <summary>
    /// Set by BuildOptions so that each test can check the objects the options script was given.
    /// </summary>
    GameObject panel, credits, sure, checkmark, exWindow;
    UISlider slider;

    /// <summary>The Option object as the menu and stage scenes hold it, under an inactive root.</summary>
    Option_script BuildOptions(GameObject root)
    {
        GameObject option = Make("Option", root);
        panel = Make("Option_Panel", root);
        // The panel starts closed at scale zero; group 0 grows it to one and group 1 shrinks it
        // back, each over 0.3 s.
        panel.transform.localScale = Vector3.zero;
        Tween(panel, 0, Vector3.zero, Vector3.one);
        Tween(panel, 1, Vector3.one, Vector3.zero);
        Add<UIPlayTween>(option).tweenTarget = panel;
        slider = Add<UISlider>(Make("Slider_MUSIC", root));
        checkmark = Make("Checkmark", root);
        sure = Make("Sure", root);
        sure.SetActive(false);
        credits = Make("Developer", root);
        credits.SetActive(false);
        exWindow = Make("Ex_Window", root);
        Tween(exWindow, 0, Vector3.zero, Vector3.one);
        // The four menu labels, whose colliders Developer_in is expected to disable.
        foreach (string label in new[] { "Start_Label", "Option_Label", "Developer_Label", "Exit_Label" })
            Add<BoxCollider2D>(Make(label, root));
        Option_script script = Add<Option_script>(option);
        script.Slider_MUSIC = slider.gameObject;
        script.Checkmark = checkmark;
        script.Sure = sure;
        script.Developer_scene = credits;
        return script;
    }

    static void Tween(GameObject target, int group, Vector3 from, Vector3 to)
    {
        TweenScale tween = Add<TweenScale>(target);
        tween.tweenGroup = group;
        tween.from = from;
        tween.to = to;
        tween.duration = 0.3f;
        // Disabled so that the tween waits for its group to be played.
        tween.enabled = false;
    }

    /// <summary>The options of a menu scene with the four sound players, awake and started.</summary>
    Option_script MenuOptions(string scene = "2.MAIN_MENU")
    {
        // The sound players outlive scene loads, so a second MenuOptions call in one test reuses
        // them instead of building another set.
        if (Music_manager_script.Instance == null) Audio();
        EnterScene(scene);
        GameObject root = Make("Scene");
        root.SetActive(false);
        Option_script option = BuildOptions(root);
        root.SetActive(true);
        // One frame runs the components' Start before the test acts.
        Engine.Frame();
        return option;
    }

    static string ActiveScene => SceneManager.GetActiveScene().name;

    static Language_manager_script LanguageScene()
    {
        EnterScene("0.LANGUAGE");
        Language_manager_script manager = Add<Language_manager_script>(Make("Language_manager"));
        manager.ob = Add<UIPanel>(Make("Panel"));
        // Disabled so the test can see the picker show it on a first launch.
        manager.ob.enabled = false;
        Engine.Frame();
        return manager;
    }

    [Fact]
    public void FirstLaunchShowsThePickerThenLaterRunsGoStraightToTheLogo()
    {
        Language_manager_script manager = LanguageScene();
        Assert.Equal("한국어", Localization.language);
        Assert.True(manager.ob.enabled);

        Localization.language = "ENGLISH";
        manager.Go();
        Engine.Frame();
        Assert.Equal("1.LOGO", ActiveScene);
        // Go saves FIRST_START as 1, so the second LanguageScene goes straight to 1.LOGO and keeps
        // the chosen language.
        Assert.Equal(1, PlayerPrefs.GetInt("FIRST_START"));

        LanguageScene();
        Assert.Equal("1.LOGO", ActiveScene);
        Assert.Equal("ENGLISH", Localization.language);
    }

    /// <summary>English only before the main menu was ever reached; the fade's end goes to the menu.</summary>
    [Theory]
    [InlineData(0, "ENGLISH")]
    [InlineData(1, "한국어")]
    public void LogoFadesIntoTheMainMenu(int firstStart, string language)
    {
        PlayerPrefs.SetInt("FIRST_START", firstStart);
        Localization.language = "한국어";
        EnterScene("1.LOGO");
        // Time is stopped beforehand; one frame of the logo manager is expected to restore it to
        // 1, start the fade and, with FIRST_START 0, force ENGLISH.
        Time.timeScale = 0;
        GameObject logo = Make("Logo");
        Add<UISprite>(logo);
        TweenAlpha fade = Add<TweenAlpha>(logo);
        fade.enabled = false;
        Logo_manager_script manager = Add<Logo_manager_script>(Make("Logo_manager"));
        manager.Tween = fade;
        EventDelegate.Add(fade.onFinished, manager.Go_main);
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.True(fade.enabled);
        Assert.Equal(language, Localization.language);

        // The fade's finish calls Go_main, which loads the main menu within 1.1 s.
        Engine.Seconds(1.1f);
        Assert.Equal("2.MAIN_MENU", ActiveScene);
    }

    [Fact]
    public void MainMenuPlaysItsMusicAndFadesTheRainIn()
    {
        Music_manager_script music = Audio();
        EnterScene("2.MAIN_MENU");
        Add<MainMenuManager>(Make("MainMenuManager"));
        Engine.Frame();
        AudioSource rain = SfxManager3.Instance.source;
        Assert.Same(music.B_MAIN, music.source.clip);
        Assert.True(music.source.isPlaying);
        Assert.Same(SfxManager3.Instance.sound[2], rain.clip);
        Assert.True(rain.isPlaying && rain.loop);
        Assert.Equal(0, rain.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("FIRST_START"));

        Engine.Seconds(1);
        // The rain fades up from 0: partway, between 0.35 and 0.6, after 1 s, and full after 2.5
        // s.
        Assert.InRange(rain.volume, 0.35f, 0.6f);
        Engine.Seconds(1.5f);
        Assert.Equal(1, rain.volume);
    }

    /// <summary>Escape plays the open group with the game paused, then the close group; not while a window is open.</summary>
    [Fact]
    public void EscapeOpensAndClosesTheOptionsUnlessAWindowIsOpen()
    {
        Option_script option = MenuOptions();
        Tap(KeyCode.Escape);
        // Escape pauses at once; after 0.5 s, longer than the 0.3 s tween, the panel is fully
        // open.
        Assert.Equal(0, Time.timeScale);
        Engine.Seconds(0.5f);
        Assert.Equal(Vector3.one, panel.transform.localScale);

        Tap(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Engine.Seconds(0.5f);
        Assert.Equal(Vector3.zero, panel.transform.localScale);

        // With a window marked open, Escape is expected to change neither the time scale nor the
        // panel.
        option.Window_exist = true;
        Tap(KeyCode.Escape);
        Engine.Seconds(0.5f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Vector3.zero, panel.transform.localScale);
    }

    [Fact]
    public void CheckmarkMutesAllSoundAndTheSliderSetsTheMusicVolume()
    {
        MenuOptions();
        AudioSource[] sources =
        {
            Music_manager_script.Instance.source, SfxManager3.Instance.source,
            Sfx_manager_script.Instance.source, Sfx_manager_script_2.Instance.source,
        };
        // A checkmark shrunk to 0.7 mutes all four players; back at scale one they unmute, and the
        // slider value becomes the music volume.
        checkmark.transform.localScale = new Vector3(0.7f, 0.7f, 1);
        Engine.Frame();
        Assert.All(sources, source => Assert.True(source.mute));

        checkmark.transform.localScale = Vector3.one;
        slider.value = 0.3f;
        Engine.Frame();
        Assert.All(sources, source => Assert.False(source.mute));
        Assert.Equal(0.3f, sources[0].volume);
    }

    /// <summary>Closing the options after a language change restarts a stage or leaves the other scenes for the menu; no change, no load.</summary>
    [Theory]
    [InlineData("11.SECOND_ADD_STAGE", 3, "한국어", "11.SECOND_ADD_STAGE")]
    [InlineData("3.FIRST_STAGE", 1, "ENGLISH", null)]
    [InlineData("BASEMENT", 0, "한국어", "2.MAIN_MENU")]
    [InlineData("ELEVATOR", 0, "한국어", "2.MAIN_MENU")]
    [InlineData("BASE_09", 0, "한국어", "2.MAIN_MENU")]
    [InlineData("ENDING", 0, "한국어", "2.MAIN_MENU")]
    public void LanguageChangeRestartsOrLeavesTheScene(string scene, int stage, string language, string loaded)
    {
        BuildStage(scene, stage);
        Option_script option = BuildOptions(SceneRoot);
        Wake();
        string next = null;
        // Records the name of any scene loaded afterwards; a null row means no load is expected.
        SceneManager.sceneLoaded += (s, mode) => next = s.name;

        option.Option_in();
        Localization.language = language;
        option.Option_out();
        Engine.Frame();
        // A stage row reloads its own scene, the other rows load the main menu, and the ENGLISH
        // row expects no load; every row expects time back at 1.
        Assert.Equal(loaded, next);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MenuButtonsWithinTheMenu()
    {
        Option_script option = MenuOptions();
        option.Yesorno();
        Assert.True(sure.activeSelf);
        option.No();
        Assert.False(sure.activeSelf);

        option.Yesorno();
        option.Developer_in();
        // Taken after Developer_in, so the same colliders are checked disabled and then enabled
        // again.
        BoxCollider2D[] labels = Object.FindObjectsOfType<BoxCollider2D>();
        Assert.False(sure.activeSelf);
        Assert.True(credits.activeSelf);
        Assert.All(labels, label => Assert.False(label.enabled));
        option.Developer_out();
        Assert.False(credits.activeSelf);
        Assert.All(labels, label => Assert.True(label.enabled));

        // Each call flips between 1920 by 1080 fullscreen and 1280 by 720 windowed.
        option.ScreenModeChange();
        Assert.True(Screen.fullScreen);
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
        option.ScreenModeChange();
        Assert.False(Screen.fullScreen);
        Assert.Equal((1280, 720), (Screen.width, Screen.height));

        exWindow.GetComponent<TweenScale>().PlayForward();
        option.Window_exist = true;
        Time.timeScale = 0;
        // The window opens while time is paused; Window_Out is expected to close it, clear
        // Window_exist and resume time.
        Engine.Seconds(0.5f);
        option.Window_Out();
        Engine.Seconds(0.5f);
        Assert.False(option.Window_exist);
        Assert.Equal(Vector3.zero, exWindow.transform.localScale);
        Assert.Equal(1, Time.timeScale);

        option.Exit();
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void MenuButtonsThatLeaveTheMenu()
    {
        Option_script option = MenuOptions();
        AudioSource rain = SfxManager3.Instance.source;
        SfxManager3.Instance.PlaySfx(2);
        rain.loop = true;
        // Starting the game stops the looping rain and clears its loop flag before LOADING loads.
        option.Start_button();
        Engine.Frame();
        Assert.Equal("LOADING", ActiveScene);
        Assert.False(rain.isPlaying || rain.loop);

        MenuOptions("3.FIRST_STAGE").Go_main_menu();
        Engine.Frame();
        Assert.Equal("2.MAIN_MENU", ActiveScene);

        PlayerPrefs.SetFloat("PROCESS", 2.41f);
        Localization.language = "한국어";
        Music_manager_script.Instance.source.Play();
        // Initialization resets PROCESS to 0 and the language to ENGLISH, stops the music and
        // returns to the logo.
        MenuOptions().Initialization();
        Engine.Frame();
        Assert.Equal("1.LOGO", ActiveScene);
        Assert.Equal(0, PlayerPrefs.GetFloat("PROCESS"));
        Assert.Equal("ENGLISH", Localization.language);
        Assert.False(Music_manager_script.Instance.source.isPlaying);
    }

    [Fact]
    public void LoadingLoadsTheFirstTracksAndTheNextSceneAsync()
    {
        Music_manager_script music = Audio();
        EnterScene("LOADING");
        Add<Loading_manager_script>(Make("Loading_manager"));
        // After two frames LOADING has moved on to LOADING_02, and the music player holds the
        // first two chapter tracks.
        Engine.Frames(2);
        Assert.Equal("LOADING_02", ActiveScene);
        Assert.Equal("1_2", music.B_1_2.name);
        Assert.Equal("3_4", music.B_3_4.name);
    }

    [Fact]
    public void CreditsReturnToTheMainMenuInSilence()
    {
        Audio();
        EnterScene("CREDIT");
        SfxManager3.Instance.PlaySfx(2);
        // Leaving the credits stops the rain sound as the main menu loads.
        Add<CreditManager>(Make("CreditManager")).GoMain();
        Engine.Frame();
        Assert.Equal("2.MAIN_MENU", ActiveScene);
        Assert.False(SfxManager3.Instance.source.isPlaying);
    }
}
