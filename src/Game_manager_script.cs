/*
 * Handles scene changes and saved progress. Each public Go_ method starts a coroutine that shows
 * Dissolve_window, waits and loads a scene, and Restart reloads the current stage when R is
 * pressed. Progress is a chain of checkpoints in the PlayerPrefs float PROCESS. Go_Gallery writes
 * 0.25 and Go_BASE_09 moves 0.25 to 0.5. Go_BASE_01_08_VER2 writes the checkpoint for the finished
 * stage, and Go_Stage turns each checkpoint into the next stage's start value and loads that
 * stage. For example, finishing STAGE 2 writes 2.41, and the next Go_Stage turns it into 2.5 and
 * loads "11.SECOND_ADD_STAGE".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Game_manager_script : MonoBehaviour
{
    /// <summary>
    /// Start finds the object named "Player" and caches it here. Restart and the coroutines read
    /// its STAGE and set its input mode, so Start must have run first.
    /// </summary>
    private Player_Controller_script player;

    public GameObject Dissolve_window;

    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Player_Controller_script>();
        // This runs once on scene load, so only the TypewriterEffect components active at that
        // moment are adjusted.
        Adjust_Type_Speed(Localization.language);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            Restart();
        }
    }

    public void Restart()
    {
        // STAGE 3 maps to "11.SECOND_ADD_STAGE", and each later STAGE maps to the next scene in
        // order. A STAGE outside 1 to 8 loads nothing.
        if (player.STAGE == 1)
        {
            SceneManager.LoadScene("3.FIRST_STAGE");
        }
        else if (player.STAGE == 2)
        {
            SceneManager.LoadScene("4.SECOND_STAGE");
        }
        else if (player.STAGE == 3)
        {
            SceneManager.LoadScene("11.SECOND_ADD_STAGE");
        }
        else if (player.STAGE == 4)
        {
            SceneManager.LoadScene("5.THIRD_STAGE");
        }
        else if (player.STAGE == 5)
        {
            SceneManager.LoadScene("6.FOURTH_STAGE");
        }
        else if (player.STAGE == 6)
        {
            SceneManager.LoadScene("7.FIFTH_STAGE");
        }
        else if (player.STAGE == 7)
        {
            SceneManager.LoadScene("8.SIXTH_STAGE");
        }
        else if (player.STAGE == 8)
        {
            SceneManager.LoadScene("9.SEVENTH_STAGE");
        }
    }

    /// <summary>
    /// Each public entry point only starts its coroutine, so the call returns at once and the scene
    /// loads after the delay.
    /// </summary>
    public void GoEnding()
    {
        StartCoroutine(GoEndingCoroutine());
    }
    public void Go_BASE_09()
    {
        StartCoroutine(Go_BASE_09_Coroutine());
    }
    public void Go_BASE_01_08_VER2()
    {
        StartCoroutine(Go_BASE_01_08_VER2_Coroutine());
    }
    public void Go_ELEVATOR()
    {
        StartCoroutine(Go_ELEVATOR_Coroutine());
    }
    public void Go_Gallery()
    {
        StartCoroutine(Go_Gallery_Coroutine());
    }

    public void Go_Stage()
    {
        StartCoroutine(Go_Stage_Coroutine());
    }

    public void GoCredits()
    {
        StartCoroutine(GoCreditsCoroutine());
    }

    IEnumerator Go_BASE_09_Coroutine()
    {
        // Only the 0.25 written by Go_Gallery lets this run; any other value ends the coroutine
        // with no fade and no load.
        if (PlayerPrefs.GetFloat("PROCESS") == 0.25f)
        {
            // 0.5 is the value the elevator scene shows as "N-8" and Go_Stage turns into stage 1.
            PlayerPrefs.SetFloat("PROCESS", 0.5f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);

            SceneManager.LoadScene("BASE_09");
        }
    }
    IEnumerator Go_BASE_01_08_VER2_Coroutine()
    {
        Dissolve_window.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        // The stage is read after the wait. A STAGE outside 1 to 8 leaves PROCESS unchanged, but
        // PROCESS_SCENE still loads.
        switch (player.STAGE)
        {
            case 1:
                PlayerPrefs.SetFloat("PROCESS", 1.4f);
                break;
            case 2:
                PlayerPrefs.SetFloat("PROCESS", 2.41f);
                break;
            case 3:
                PlayerPrefs.SetFloat("PROCESS", 2.99f);
                break;
            case 4:
                PlayerPrefs.SetFloat("PROCESS", 3.7f);
                break;
            case 5:
                PlayerPrefs.SetFloat("PROCESS", 4.8f);
                break;
            case 6:
                PlayerPrefs.SetFloat("PROCESS", 5.9f);
                break;
            case 7:
                PlayerPrefs.SetFloat("PROCESS", 6.8f);
                break;
            case 8:
                PlayerPrefs.SetFloat("PROCESS", 7.99f);
                break;
        }

        SceneManager.LoadScene("PROCESS_SCENE");
    }

    IEnumerator GoEndingCoroutine()
    {
        Dissolve_window.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        SceneManager.LoadScene("ENDING");

    }

    IEnumerator Go_ELEVATOR_Coroutine()
    {
        Dissolve_window.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        SceneManager.LoadScene("ELEVATOR");
    }

    IEnumerator GoCreditsCoroutine()
    {
        // ISENDING is set before the fade. The door-slam sound plays 3 seconds in, and the credits
        // load 2 seconds after that.
        PlayerPrefs.SetInt("ISENDING", 1);

        Dissolve_window.SetActive(true);

        yield return new WaitForSeconds(3);

        Sfx_manager_script_2.Instance.DoorSlam_Sfx();

        yield return new WaitForSeconds(2);

        SceneManager.LoadScene("CREDITS");
    }

    IEnumerator Go_Gallery_Coroutine()
    {
        // Locks the player's input for the length of the fade.
        player.C_I = Player_Controller_script.Compulsion_Input.NEVER;

        // 0.25 is the only value Go_BASE_09 accepts.
        PlayerPrefs.SetFloat("PROCESS", 0.25f);

        Dissolve_window.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        SceneManager.LoadScene("GALLERY");
    }

    IEnumerator Go_Stage_Coroutine()
    {
        // Input is locked even when PROCESS matches no checkpoint, and in that case no scene
        // loads.
        player.C_I = Player_Controller_script.Compulsion_Input.NEVER;

        // Each branch moves a stage-end checkpoint to the next stage's start value before the
        // wait; for example, 1.4 becomes 2 and "4.SECOND_STAGE" loads.
        if (PlayerPrefs.GetFloat("PROCESS") == 0.5f)
        {
            PlayerPrefs.SetFloat("PROCESS", 1f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);

            //물방울 갯수 초기화
            PlayerPrefs.SetInt("COLLECTED_DEW", 0);

            SceneManager.LoadScene("3.FIRST_STAGE");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 1.4f)
        {
            PlayerPrefs.SetFloat("PROCESS", 2f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);
            //물방울 갯수 초기화
            PlayerPrefs.SetInt("COLLECTED_DEW", 0);
            SceneManager.LoadScene("4.SECOND_STAGE");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.41f)
        {
            PlayerPrefs.SetFloat("PROCESS", 2.5f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);
            //물방울 갯수 초기화
            PlayerPrefs.SetInt("COLLECTED_DEW", 0);
            SceneManager.LoadScene("11.SECOND_ADD_STAGE");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.99f)
        {
            PlayerPrefs.SetFloat("PROCESS", 3f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);
            //물방울 갯수 초기화
            PlayerPrefs.SetInt("COLLECTED_DEW", 0);
            SceneManager.LoadScene("5.THIRD_STAGE");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 3.7f)
        {
            PlayerPrefs.SetFloat("PROCESS", 4f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);
            //물방울 갯수 초기화
            PlayerPrefs.SetInt("COLLECTED_DEW", 0);
            SceneManager.LoadScene("6.FOURTH_STAGE");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.8f)
        {
            PlayerPrefs.SetFloat("PROCESS", 5f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);
            //물방울 갯수 초기화
            PlayerPrefs.SetInt("COLLECTED_DEW", 0);
            SceneManager.LoadScene("7.FIFTH_STAGE");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.9f)
        {
            PlayerPrefs.SetFloat("PROCESS", 6f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);
            //물방울 갯수 초기화
            PlayerPrefs.SetInt("COLLECTED_DEW", 0);
            SceneManager.LoadScene("8.SIXTH_STAGE");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.8f)
        {
            PlayerPrefs.SetFloat("PROCESS", 7f);
            Dissolve_window.SetActive(true);

            yield return new WaitForSeconds(1.5f);
            //물방울 갯수 초기화
            PlayerPrefs.SetInt("COLLECTED_DEW", 0);
            SceneManager.LoadScene("9.SEVENTH_STAGE");
        }
        else
        {
            // When PROCESS matches no checkpoint, the coroutine ends after one frame and the
            // player's input stays locked.
            yield return null;
        }
    }

    /// <summary>
    /// Picks characters per second from the language name and the stage; fade-in time, period delay
    /// and keepFullDimensions are the same in every case. STAGE -1, 0 and 9 get the faster rate,
    /// for example 40 instead of 22 for ENGLISH. A language string other than the three tested
    /// changes nothing.
    /// </summary>
    public void Adjust_Type_Speed(string st)
    {
        if (st == "한국어")
        {
            // The components are searched for on every call, so calling this again after a
            // language change updates every active typewriter.
            TypewriterEffect[] type_array = FindObjectsOfType<TypewriterEffect>();

            if (player.STAGE == -1 || player.STAGE == 0 || player.STAGE == 9)
            {
                for (int i = 0; i < type_array.Length; i++)
                {
                    type_array[i].charsPerSecond = 21;
                    type_array[i].fadeInTime = 0.3f;
                    type_array[i].delayOnPeriod = 0.3f;
                    type_array[i].keepFullDimensions = true;
                }
            }
            else
            {
                for (int i = 0; i < type_array.Length; i++)
                {
                    type_array[i].charsPerSecond = 15;
                    type_array[i].fadeInTime = 0.3f;
                    type_array[i].delayOnPeriod = 0.3f;
                    type_array[i].keepFullDimensions = true;
                }
            }
            
        }
        else if (st == "ENGLISH")
        {
            TypewriterEffect[] type_array = FindObjectsOfType<TypewriterEffect>();

            if (player.STAGE == -1 || player.STAGE == 0 || player.STAGE == 9)
            {
                for (int i = 0; i < type_array.Length; i++)
                {
                    type_array[i].charsPerSecond = 40;
                    type_array[i].fadeInTime = 0.3f;
                    type_array[i].delayOnPeriod = 0.3f;
                    type_array[i].keepFullDimensions = true;
                }
            }
            else
            {
                for (int i = 0; i < type_array.Length; i++)
                {
                    type_array[i].charsPerSecond = 22;
                    type_array[i].fadeInTime = 0.3f;
                    type_array[i].delayOnPeriod = 0.3f;
                    type_array[i].keepFullDimensions = true;
                }
            }
        }
        else if (st == "中文")
        {
            TypewriterEffect[] type_array = FindObjectsOfType<TypewriterEffect>();

            if (player.STAGE == -1 || player.STAGE == 0 || player.STAGE == 9)
            {
                for (int i = 0; i < type_array.Length; i++)
                {
                    type_array[i].charsPerSecond = 12;
                    type_array[i].fadeInTime = 0.3f;
                    type_array[i].delayOnPeriod = 0.3f;
                    type_array[i].keepFullDimensions = true;
                }
            }
            else
            {
                for (int i = 0; i < type_array.Length; i++)
                {
                    type_array[i].charsPerSecond = 10;
                    type_array[i].fadeInTime = 0.3f;
                    type_array[i].delayOnPeriod = 0.3f;
                    type_array[i].keepFullDimensions = true;
                }
            }
        }
    }
}
