/*
 * Keeps one background-music player alive across scene loads and switches its clip on request.
 * Other scripts write a STEP into next_step. Update takes that request on the next frame, records
 * it in step and picks a clip. Most switches go through a coroutine that clears the clip, waits
 * two seconds and then plays the new one. Some requests act only when the main theme is playing or
 * when the target clip differs from the current one. The 5_6, 7_8 and ending clips stay null until
 * their Load method runs, so it has to run before the matching step is requested.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Music_manager_script : MonoBehaviour {
    /// <summary>
    /// NONE means no request is pending. Each other value names a scene group whose music Update
    /// knows how to start.
    /// </summary>
    public enum STEP
    {
        NONE = -1,
        MAIN,
        BASEMENT,
        BASE_09,
        BASE_08_01_VER2,
        S_1_2,
        S_3_4,
        S_5_6,
        S_7_8,
        S_E
    }
    /// <summary>
    /// Set by other scripts, for example Option_script.Awake, and reset to NONE by Update as soon
    /// as it is read.
    /// </summary>
    public STEP next_step = STEP.NONE;
    public STEP step = STEP.NONE;
    /// <summary>
    /// Holds the first copy that ran Awake, so Instance is null until then.
    /// </summary>
    static Music_manager_script instance;
    /// <summary>
    /// Other scripts mute, stop and set the volume of the music through this field, while this
    /// class plays its clips through GetComponent&lt;AudioSource&gt;().
    /// </summary>
    public AudioSource source;
    public static Music_manager_script Instance
    {
        get
        {
            return instance;
        }
    }

    public AudioClip B_MAIN;
    public AudioClip B_BASEMENT;
    public AudioClip B_1_2;
    public AudioClip B_3_4;
    /// <summary>
    /// B_5_6, B_7_8 and B_ENDING are filled lazily by the Load methods below. Until then they
    /// compare equal to null.
    /// </summary>
    public AudioClip B_5_6;
    public AudioClip B_7_8;
    public AudioClip B_ENDING;

    /// <summary>
    /// When a scene that holds another copy loads, that copy destroys itself, so the first player
    /// keeps playing through the scene change.
    /// </summary>
    void Awake()
    {
        if (instance)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    // Update is called once per frame
    void Update() {
        // Each pass clears next_step before acting. The loop therefore handles one request per
        // frame unless a case sets a new one, and none here does.
        while(next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;
            switch (step)
            {
                case STEP.MAIN:
                    GetComponent<AudioSource>().clip = B_MAIN;
                    GetComponent<AudioSource>().Play();
                    break;
                case STEP.BASEMENT:
                    GetComponent<AudioSource>().clip = B_BASEMENT;
                    GetComponent<AudioSource>().Play();
                    break;
                // The basement music replaces the current clip only when the main theme is
                // playing. With any other clip, this request changes nothing.
                case STEP.BASE_09:
                    if (GetComponent<AudioSource>().clip == B_MAIN)
                    {
                        StartCoroutine("Player_bgm_basement");
                    }
                    break;
                case STEP.BASE_08_01_VER2:
                    if (GetComponent<AudioSource>().clip == B_MAIN)
                    {
                        // PROCESS is compared exactly against fixed floats. For example, 2.99
                        // starts the 3_4 music and 4.8 starts the 5_6 music. A value not in this
                        // list leaves the main theme playing.
                        if (PlayerPrefs.GetFloat("PROCESS") == 1.4f)
                        {
                            StartCoroutine("Player_bgm_1_2");
                        }
                        else if (PlayerPrefs.GetFloat("PROCESS") == 2.41f)
                        {
                            StartCoroutine("Player_bgm_1_2");
                        }
                        else if (PlayerPrefs.GetFloat("PROCESS") == 2.99f)
                        {
                            StartCoroutine("Player_bgm_3_4");
                        }
                        else if (PlayerPrefs.GetFloat("PROCESS") == 3.7f)
                        {
                            StartCoroutine("Player_bgm_3_4");
                        }
                        else if (PlayerPrefs.GetFloat("PROCESS") == 4.8f)
                        {
                            StartCoroutine("Player_bgm_5_6");
                        }
                        else if (PlayerPrefs.GetFloat("PROCESS") == 5.9f)
                        {
                            StartCoroutine("Player_bgm_5_6");
                        }
                        else if (PlayerPrefs.GetFloat("PROCESS") == 6.8f)
                        {
                            StartCoroutine("Player_bgm_7_8");
                        }
                        else if (PlayerPrefs.GetFloat("PROCESS") == 7.99f)
                        {
                            StartCoroutine("Player_bgm_7_8");
                        }
                    }
                    break;
                // Skipping the restart when the clip is already assigned lets two stages that
                // share a clip keep the music running. During a coroutine's two-second wait the
                // clip is null, so a request that arrives then passes this check again.
                case STEP.S_1_2:
                    if (GetComponent<AudioSource>().clip != B_1_2)
                    {
                        // StartCoroutine by string only finds the method if the name matches it
                        // exactly.
                        StartCoroutine("Player_bgm_1_2");
                    }
                    break;
                case STEP.S_3_4:
                    if (GetComponent<AudioSource>().clip != B_3_4)
                    {
                        StartCoroutine("Player_bgm_3_4");
                    }
                    break;
                case STEP.S_5_6:
                    if (GetComponent<AudioSource>().clip != B_5_6)
                    {
                        StartCoroutine("Player_bgm_5_6");
                    }
                    break;
                case STEP.S_7_8:
                    if (GetComponent<AudioSource>().clip != B_7_8)
                    {
                        StartCoroutine("Player_bgm_7_8");
                    }
                    break;
                case STEP.S_E:
                    if (GetComponent<AudioSource>().clip != B_ENDING)
                    {
                        StartCoroutine("Player_bgm_e");
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Loads both clips on every call, with no null check. Resources.Load returns null for a
    /// missing path, and the as cast gives null for an asset that is not an AudioClip.
    /// </summary>
    public void LoadMusic()
    {
        B_1_2 = Resources.Load("Sound/BGM/1_2") as AudioClip;
        B_3_4 = Resources.Load("Sound/BGM/3_4") as AudioClip;
    }
    /// <summary>
    /// Loads only while the field is still null, so repeated calls from Option_script reuse the
    /// clip already loaded.
    /// </summary>
    public void LoadMuisc_5_6()
    {
        if(B_5_6 == null)
        {
            B_5_6 = Resources.Load("Sound/BGM/5_6") as AudioClip;
        }
    }
    public void LoadMusic_7_8()
    {
        if (B_7_8 == null)
        {
            B_7_8 = Resources.Load("Sound/BGM/7_8") as AudioClip;
        }
    }
    public void LoadMusic_Ending()
    {
        if (B_ENDING == null)
        {
            B_ENDING = Resources.Load("Sound/BGM/ENDING") as AudioClip;
        }
    }
    /// <summary>
    /// WaitForSeconds runs on scaled time. While Option_script holds Time.timeScale at 0, the
    /// two-second gap does not advance.
    /// </summary>
    IEnumerator Player_bgm_basement()
    {
        // Clearing the clip first makes the clip comparisons in Update see null for the whole
        // wait.
        GetComponent<AudioSource>().clip = null;
        yield return new WaitForSeconds(2);
        GetComponent<AudioSource>().clip = B_BASEMENT;
        GetComponent<AudioSource>().Play();
        yield return null;
    }
    IEnumerator Player_bgm_1_2()
    {
        GetComponent<AudioSource>().clip = null;
        yield return new WaitForSeconds(2);
        GetComponent<AudioSource>().clip = B_1_2;
        GetComponent<AudioSource>().Play();
        yield return null;
    }
    IEnumerator Player_bgm_3_4()
    {
        GetComponent<AudioSource>().clip = null;
        yield return new WaitForSeconds(2);
        GetComponent<AudioSource>().clip = B_3_4;
        GetComponent<AudioSource>().Play();
        yield return null;
    }
    IEnumerator Player_bgm_5_6()
    {
        GetComponent<AudioSource>().clip = null;
        yield return new WaitForSeconds(2);
        GetComponent<AudioSource>().clip = B_5_6;
        GetComponent<AudioSource>().Play();
        yield return null;
    }
    IEnumerator Player_bgm_7_8()
    {
        GetComponent<AudioSource>().clip = null;
        yield return new WaitForSeconds(2);
        GetComponent<AudioSource>().clip = B_7_8;
        GetComponent<AudioSource>().Play();
        yield return null;
    }
    IEnumerator Player_bgm_e()
    {
        GetComponent<AudioSource>().clip = null;
        yield return new WaitForSeconds(2);
        GetComponent<AudioSource>().clip = B_ENDING;
        GetComponent<AudioSource>().Play();
        yield return null;
    }
}
