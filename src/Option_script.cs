/*
 * Runs the options panel and the menu buttons, and tells the shared music player which music the
 * current scene needs. Awake maps the active scene's name to a music request and loads later-stage
 * clips first, so they exist when the music player reads the request on its next Update. Every
 * frame, Update turns the checkmark's scale into the mute state of all four audio singletons,
 * copies the slider into the music volume, and uses Escape to open or close the panel. Option_in
 * pauses time and plays tween group 0. Option_out resumes time, plays group 1, and returns to the
 * main menu or restarts the stage if the language changed while the panel was open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Option_script : MonoBehaviour
{
    public GameObject Developer_scene;
    public GameObject Slider_MUSIC;
    public GameObject Checkmark;
    public GameObject Sure;
    /// <summary>
    /// Copied from the music slider each frame, but only while sound is not muted.
    /// </summary>
    public float bgm_volume;
    /// <summary>
    /// The checkmark's x scale acts as the sound on/off state.
    /// </summary>
    public float Check_mark_scale;
    public bool Option_exist;
    public bool Devel_exist;
    /// <summary>
    /// While true, Escape is ignored. Window_Out clears it; nothing in this class sets it.
    /// </summary>
    public bool Window_exist;
    /// <summary>
    /// Tracks whether the Sure dialog is shown, so Yesorno and No only change its active state once
    /// each.
    /// </summary>
    bool sure;
    /// <summary>
    /// Snapshot of the language taken in Awake. Option_out compares it with the current language to
    /// detect a change.
    /// </summary>
    string now_language;
    string next_language;
    /// <summary>
    /// Grows by half of the scaled frame time, so it stops advancing while options are open.
    /// Nothing in this class reads it.
    /// </summary>
    public float time;

    // Use this for initialization
    void Awake()
    {
        // Taken once per scene load. A language change is therefore measured against the language
        // this scene started with.
        now_language = Localization.language;
        Option_exist = false;
        Devel_exist = false;
        Window_exist = false;
        sure = false;
        // Music_manager_script.Instance must already exist, from an earlier scene or from an Awake
        // that ran first; otherwise these accesses throw.
        if (SceneManager.GetActiveScene().name == "BASEMENT")
        {
            Music_manager_script.Instance.next_step = Music_manager_script.STEP.BASEMENT;
        }
        else if (SceneManager.GetActiveScene().name == "GALLERY" || SceneManager.GetActiveScene().name == "BASE_09")
        {
            Music_manager_script.Instance.next_step = Music_manager_script.STEP.BASE_09;
        }
        else if (SceneManager.GetActiveScene().name == "BASE_08_TO_01_VER2")
        {
            // Loads the clip that the BASE_08_01_VER2 request will pick for the same PROCESS
            // value. Only the 5_6 and 7_8 values need a load here.
            if (PlayerPrefs.GetFloat("PROCESS") == 4.8f)
            {
                if (Music_manager_script.Instance.B_5_6 == null)
                {
                    Music_manager_script.Instance.LoadMuisc_5_6();
                }
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 5.9f)
            {
                if (Music_manager_script.Instance.B_5_6 == null)
                {
                    Music_manager_script.Instance.LoadMuisc_5_6();
                }
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 6.8f)
            {
                if (Music_manager_script.Instance.B_7_8 == null)
                {
                    Music_manager_script.Instance.LoadMusic_7_8();
                }
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 7.99f)
            {
                if (Music_manager_script.Instance.B_7_8 == null)
                {
                    Music_manager_script.Instance.LoadMusic_7_8();
                }
            }
            // This request is set whatever PROCESS holds. The music player itself ignores values
            // it does not list.
            Music_manager_script.Instance.next_step = Music_manager_script.STEP.BASE_08_01_VER2;
        }
        else if (SceneManager.GetActiveScene().name == "3.FIRST_STAGE" || SceneManager.GetActiveScene().name == "4.SECOND_STAGE")
        {
            Music_manager_script.Instance.next_step = Music_manager_script.STEP.S_1_2;
        }
        else if (SceneManager.GetActiveScene().name == "5.THIRD_STAGE" || SceneManager.GetActiveScene().name == "11.SECOND_ADD_STAGE")
        {
            Music_manager_script.Instance.next_step = Music_manager_script.STEP.S_3_4;
        }
        else if (SceneManager.GetActiveScene().name == "6.FOURTH_STAGE" || SceneManager.GetActiveScene().name == "7.FIFTH_STAGE")
        {
            Music_manager_script.Instance.LoadMuisc_5_6();
            Music_manager_script.Instance.next_step = Music_manager_script.STEP.S_5_6;
        }
        else if (SceneManager.GetActiveScene().name == "8.SIXTH_STAGE" || SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE")
        {
            Music_manager_script.Instance.LoadMusic_7_8();
            Music_manager_script.Instance.next_step = Music_manager_script.STEP.S_7_8;
        }
        else if (SceneManager.GetActiveScene().name == "ENDING")
        {
            // For the ending, the clip is only loaded and the music stopped; no step is requested
            // here.
            Music_manager_script.Instance.LoadMusic_Ending();
            Music_manager_script.Instance.source.Stop();
        }
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime * 0.5f;
        // A scale under 0.8 mutes all four sources. For example, a checkmark tweened down to 0
        // mutes them, and one at 1 unmutes them.
        Check_mark_scale = Checkmark.GetComponent<Transform>().localScale.x;
        if (Check_mark_scale < 0.8)
        {
            Sfx_manager_script.Instance.source.mute = true;
            Sfx_manager_script_2.Instance.source.mute = true;
            SfxManager3.Instance.source.mute = true;
            Music_manager_script.Instance.source.mute = true;
        }
        else
        {
            Sfx_manager_script.Instance.source.mute = false;
            Sfx_manager_script_2.Instance.source.mute = false;
            SfxManager3.Instance.source.mute = false;
            Music_manager_script.Instance.source.mute = false;
            // The volume follows the slider only while unmuted.
            bgm_volume = Slider_MUSIC.GetComponent<UISlider>().value;
            Music_manager_script.Instance.source.volume = bgm_volume;
        }
        // Escape opens the panel when it is closed and closes it when it is open.
        if(Window_exist == false)
        {
            if (Option_exist == false)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Option_in();
                }
            }
            else
            {
                if(Option_exist == true)
                {
                    if(Input.GetKeyDown(KeyCode.Escape))
                    {
                        Option_out();
                    }
                }
            }
        }
    }
    // 시작 버튼
    public void Start_button()
    {
        // Stops SfxManager3 and turns off its looping before the loading scene, because that
        // source persists through scene loads.
        SfxManager3.Instance.source.Stop();
        SfxManager3.Instance.source.loop = false;
        SceneManager.LoadScene("LOADING");
    }
    // 옵션 열기 (Scale 포함)
    public void Option_in()
    {
        // A timeScale of 0 freezes Time.deltaTime-based logic and scaled WaitForSeconds waits,
        // including the music coroutines, until Option_out sets it back to 1.
        Time.timeScale = 0;
        Option_exist = true;
        // Group 0 opens and group 1 closes. Both play Forward, so each group carries its own
        // direction of tween.
        GetComponent<UIPlayTween>().tweenGroup = 0;
        GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
        GetComponent<UIPlayTween>().Play(isActiveAndEnabled);
    }
    // 옵션 닫기 (Scale 포함)
    public void Option_out()
    {
        // A language picked while the panel was open shows up here as a difference from the Awake
        // snapshot.
        next_language = Localization.language;
        // 언어가 바뀌었다면
        if (now_language != next_language)
        {
            // 언어가 바뀌고 옵션을 빠져 나갈때 자동으로 언어마다 게임이 리셋 됨
            if (SceneManager.GetActiveScene().name == "BASEMENT" ||
                SceneManager.GetActiveScene().name == "ELEVATOR" ||
                SceneManager.GetActiveScene().name == "BASE_09" ||
                SceneManager.GetActiveScene().name == "ENDING")
            {
                Sfx_manager_script.Instance.Stop();
                Sfx_manager_script_2.Instance.Stop();
                SfxManager3.Instance.source.Stop();
                SceneManager.LoadScene("2.MAIN_MENU");
            }
            else if (SceneManager.GetActiveScene().name == "3.FIRST_STAGE" ||
                     SceneManager.GetActiveScene().name == "4.SECOND_STAGE" ||
                     SceneManager.GetActiveScene().name == "11.SECOND_ADD_STAGE" ||
                     SceneManager.GetActiveScene().name == "5.THIRD_STAGE" ||
                     SceneManager.GetActiveScene().name == "6.FOURTH_STAGE" ||
                     SceneManager.GetActiveScene().name == "7.FIFTH_STAGE" ||
                     SceneManager.GetActiveScene().name == "8.SIXTH_STAGE" ||
                     SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE")
            {
                // GameObject.Find returns null when no object named GameManager exists, and then
                // the GetComponent call throws.
                GameObject.Find("GameManager").GetComponent<Game_manager_script>().Restart();
            }
        }
        // LoadScene finishes only after this frame, so time is resumed and the panel closed even
        // when a scene change was just requested.
        Time.timeScale = 1;
        No();
        Option_exist = false;
        GetComponent<UIPlayTween>().tweenGroup = 1;
        GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
        GetComponent<UIPlayTween>().Play(isActiveAndEnabled);
    }
    // 개발자 정보 열기
    public void Developer_in()
    {
        // Closes the confirm dialog and disables the colliders of the four main-menu labels, so
        // they cannot be clicked behind the developer panel. If any label is missing, Find returns
        // null and the next line throws.
        No();
        GameObject Start_Label = GameObject.Find("Start_Label");
        GameObject Option_Label = GameObject.Find("Option_Label");
        GameObject Developer_Label = GameObject.Find("Developer_Label");
        GameObject Exit_Label = GameObject.Find("Exit_Label");
        Start_Label.GetComponent<BoxCollider2D>().enabled = false;
        Option_Label.GetComponent<BoxCollider2D>().enabled = false;
        Developer_Label.GetComponent<BoxCollider2D>().enabled = false;
        Exit_Label.GetComponent<BoxCollider2D>().enabled = false;
        Devel_exist = true;
        Developer_scene.SetActive(true);
        // Closing the open options panel here also restores timeScale to 1.
        if(Option_exist == true)
        {
            Option_out();
        }
    }
    // 개발자 정보 닫기
    public void Developer_out()
    {
        // Undoes Developer_in: re-enables the label colliders and hides the panel.
        No();
        GameObject Start_Label = GameObject.Find("Start_Label");
        GameObject Option_Label = GameObject.Find("Option_Label");
        GameObject Developer_Label = GameObject.Find("Developer_Label");
        GameObject Exit_Label = GameObject.Find("Exit_Label");
        Start_Label.GetComponent<BoxCollider2D>().enabled = true;
        Option_Label.GetComponent<BoxCollider2D>().enabled = true;
        Developer_Label.GetComponent<BoxCollider2D>().enabled = true;
        Exit_Label.GetComponent<BoxCollider2D>().enabled = true;
        Devel_exist = false;
        Developer_scene.SetActive(false);
    }
    // 메인 메뉴로 가기
    public void Go_main_menu()
    {
        No();
        // 다시 불러오기를 누르면 이전 사운드 다 stop
        Sfx_manager_script.Instance.Stop();
        Sfx_manager_script_2.Instance.Stop();
        SfxManager3.Instance.source.Stop();
        SceneManager.LoadScene("2.MAIN_MENU");
    }
    /// <summary>
    /// Stops every audio source, resets the language to English and restarts from the logo scene.
    /// </summary>
    public void Initialization()
    {
        Music_manager_script.Instance.source.Stop();
        Sfx_manager_script.Instance.Stop();
        Sfx_manager_script_2.Instance.Stop();
        SfxManager3.Instance.source.Stop();
        // This also removes FIRST_START, so Language_manager_script treats the next start as a
        // first launch.
        PlayerPrefs.DeleteAll();
        Localization.language = "ENGLISH";
        SceneManager.LoadScene("1.LOGO");
    }
    
    public void ScreenModeChange()
    {
        if (!Screen.fullScreen)
        {
            // Goes fullscreen at the last entry of Screen.resolutions, the largest, and returns to
            // a 1280 by 720 window.
            Resolution[] resolutions = Screen.resolutions;
            Screen.SetResolution(resolutions[resolutions.Length - 1].width, resolutions[resolutions.Length - 1].height, true);
        }
        else if (Screen.fullScreen)
        {
            Screen.SetResolution(1280, 720, false);
        }
    }

    /// <summary>
    /// Called to show the confirm dialog. No hides it, and several methods call No first to dismiss
    /// any open dialog.
    /// </summary>
    public void Yesorno()
    {
        if(sure == false)
        {
            Sure.SetActive(true);
            sure = true;
        }
    }

    public void No()
    {
        if(sure == true)
        {
            Sure.SetActive(false);
            sure = false;
        }
    }
    /// <summary>
    /// Plays Ex_Window's scale tween in reverse, resumes time and lets Escape work again.
    /// </summary>
    public void Window_Out()
    {
        Window_exist = false;
        TweenScale ts = GameObject.Find("Ex_Window").GetComponent<TweenScale>();
        ts.PlayReverse();
        Time.timeScale = 1;
    }
    public void Exit()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
}
