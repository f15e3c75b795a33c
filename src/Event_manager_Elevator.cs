/*
 * Runs the elevator scene between stages. On load it fades the screen in, locks the player's input
 * and picks the floor-number sprite from the saved PROCESS value that Game_manager_script writes
 * when a stage ends; for example, 2.41 gives "N-6". A two-step machine then starts the docent's
 * monologue while forcing the player's input to RIGHT. It waits until other code sets that input
 * back to NONE, then moves the elevator to its rest position and opens the door after a delay.
 * DoorOpenDone completes the door sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Event_Manager_Elevator : MonoBehaviour
{
    /// <summary>
    /// Scene steps. In next_step, NONE means no transition is pending.
    /// </summary>
    public enum STEP
    {
        NONE = -1,
        DOCENT_ING,
        DOCENT_DONE,
        NUM,
    };

    //처음 및 다음으로 필요한 변수
    public Docent_script Docent;
    public TweenAlpha Dissolve;
    public GameObject player;
    public Transform ElevatorTransfrom;
    public TweenPosition Elevator_Tween;
    public TweenPosition ElevatorDoor;
    public Collider2D Col;
    public UISpriteAnimation[] Ani;
    public GameObject NumberTween;
    public UISprite Number;

    /// <summary>
    /// Update copies next_step into step and resets next_step to NONE, so each step's entry actions
    /// run once per request.
    /// </summary>
    public STEP step = STEP.NONE;
    public STEP next_step = STEP.NONE;


    private void Start()
    {
        Dissolve.PlayForward();
        player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.NEVER;

        // Each test is an exact float comparison against a value Game_manager_script stores. A
        // PROCESS value that matches none of them leaves Number's sprite as the scene set it.
        if (PlayerPrefs.GetFloat("PROCESS") == 0.5f)    //1단계 끝
        {
            Number.spriteName = "N-8";
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 1.4f)   //2-1단계 끝
        {
            Number.spriteName = "N-7";
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.41f)  //2-2단계 끝
        {
            Number.spriteName = "N-6";
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.99f)  //3단계 끝
        {
            Number.spriteName = "N-5";
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 3.7f)   //4단계 끝
        {
            Number.spriteName = "N-4";
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.8f)   //5단계 끝
        {
            Number.spriteName = "N-3";
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.9f)   // 6단계 끝
        {
            Number.spriteName = "N-2";
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.8f)   //7단계 끝
        {
            Number.spriteName = "N-1";
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.99f)  //8단계 끝
        {
            Number.spriteName = "N1";
        }

        Sfx_manager_script.Instance.Elevator_Sound_sfx();

        // The step is queued rather than entered directly, so the docent setup runs from Update on
        // the first frame.
        next_step = STEP.DOCENT_ING;
    }

    void Update()
    {
        // Polling runs only when no transition is queued. This class never sets the player's input
        // back to NONE itself, so the move to DOCENT_DONE depends on other code doing that.
        if (next_step == STEP.NONE)
        {
            switch (step)
            {
                case STEP.DOCENT_ING:
                    if (player.GetComponent<Player_Controller_script>().C_I == Player_Controller_script.Compulsion_Input.NONE)
                    {
                        next_step = STEP.DOCENT_DONE;
                    }
                    break;
            }
        }

        // The loop lets an entry action queue another step and have it entered in the same frame.
        while (next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;

            switch (step)
            {
                case STEP.DOCENT_ING:
                    Docent.next_step = Docent_script.STEP.MONOLOGUE;
                    Docent.Ready = true;

                    // RIGHT replaces the NEVER lock set in Start for as long as the monologue
                    // runs.
                    player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.RIGHT;
                    break;

                case STEP.DOCENT_DONE:
                    StartCoroutine(OpenDoorCoroutine());

                    NumberTween.SetActive(true);

                    // The tween starts from the elevator's current local position, ends at the
                    // local origin and plays once.
                    Elevator_Tween.from = ElevatorTransfrom.localPosition;
                    Elevator_Tween.to = new Vector3(0, 0, 0);
                    Elevator_Tween.style = UITweener.Style.Once;

                    Elevator_Tween.PlayForward();

                    // The elevator sound started in Start is stopped before the arrival and bell
                    // sounds play.
                    Sfx_manager_script.Instance.Stop();
                    Sfx_manager_script_2.Instance.Elevator_End_Sfx();
                    Sfx_manager_script.Instance.Elevator_Bell_Sfx();
                    break;
            }
        }
    }

    /// <summary>
    /// Stops SfxManager3's source and enables Col, which this class enables only here. It then
    /// switches both sprite animations to their "01" prefixes and plays sound 1.
    /// </summary>
    public void DoorOpenDone()
    {
        SfxManager3.Instance.source.Stop();

        Col.enabled = true;

        Ani[0].namePrefix = "Convayor01";
        Ani[1].namePrefix = "Saw01";

        SfxManager3.Instance.PlaySfx(1);
    }

    /// <summary>
    /// Waits 2.5 seconds after DOCENT_DONE before opening the door. It then runs both animations
    /// under their base prefixes and plays sound 0; DoorOpenDone later replaces these prefixes.
    /// </summary>
    IEnumerator OpenDoorCoroutine()
    {
        yield return new WaitForSeconds(2.5f);

        ElevatorDoor.PlayForward();

        Ani[0].namePrefix = "Convayor";
        Ani[1].namePrefix = "Saw";

        SfxManager3.Instance.PlaySfx(0);

        yield return null;
    }

    
}
