/*
 * Scripts the final elevator scene as a chain of steps: the docent's monologue while the player is
 * forced right, the elevator tweening into place and its door opening, Zero walking in, and
 * finally the credits. Update applies queued steps through next_step. OnTriggerEnter2D advances on
 * the positions of the player or the object named "0" as they enter this trigger. Each trigger
 * transition is gated on the current step, so the order DOCENT_DONE, ZERO1, ZERO2, ZERO3, END
 * cannot be skipped from here.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class EventManagerEnding : MonoBehaviour
{
    public STEP step = STEP.NONE;
    public STEP next_step = STEP.NONE;

    public Docent_script Docent;
    public ZeroScript Zero;

    public TweenAlpha Dissolve;

    public GameObject player;

    public UISprite Door;
    public UISprite Muntin;

    public Transform ElevatorTransfrom;
    public TweenPosition Elevator_Tween;
    public TweenPosition ElevatorDoor;

    public Collider2D Col;

    public Collider2D col02;

    public UISpriteAnimation[] Ani;

    public GameObject NumberTween;

    public UISprite Number;

    void Start()
    {
        Dissolve.PlayForward();

        // NEVER holds the player still until DOCENT_ING switches the forced input to RIGHT in the
        // first Update.
        player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.NEVER;

        Number.spriteName = "N1";

        Sfx_manager_script.Instance.Elevator_Sound_sfx();
        next_step = STEP.DOCENT_ING;
    }

    public enum STEP
    {
        NONE = -1,
        DOCENT_ING = 0,
        DOCENT_MIDDLE,
        DOCENT_DONE,

        ZERO1,
        ZERO2,
        ZERO3,

        END,
        NUM,
    };

    void Update()
    {
        // The middle of the monologue ends when the player's forced input returns to NONE.
        // Docent_script sets DOCENT_MIDDLE when its monologue ends.
        if (next_step == STEP.NONE)
        {
            if (step == STEP.DOCENT_MIDDLE)
            {
                if (player.GetComponent<Player_Controller_script>().C_I == Player_Controller_script.Compulsion_Input.NONE)
                {
                    next_step = STEP.DOCENT_DONE;
                }
            }
        }

        while (next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;

            switch (step)
            {
                case STEP.DOCENT_ING:
                    Docent.next_step = Docent_script.STEP.MONOLOGUE;

                    Docent.Ready = true;

                    // Forced right input keeps the player walking while the docent talks.
                    player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.RIGHT;

                    break;

                case STEP.DOCENT_MIDDLE:

                    NumberTween.SetActive(true);

                    // Tweens once from the current position to the origin, so the elevator glides
                    // to (0,0,0) and stays there.
                    Elevator_Tween.from = ElevatorTransfrom.localPosition;
                    Elevator_Tween.to = new Vector3(0f, 0f, 0f);

                    Elevator_Tween.style = UITweener.Style.Once;
                    Elevator_Tween.PlayForward();  

                    Sfx_manager_script.Instance.Stop();
                    Sfx_manager_script_2.Instance.Elevator_End_Sfx();            
                    break;

                case STEP.DOCENT_DONE:

                    // The door tween starts one second later inside the coroutine, while the bell
                    // plays right away.
                    StartCoroutine(OpenDoorCoroutine());
                    
                    Sfx_manager_script.Instance.Elevator_Bell_Sfx();


                    break;

                case STEP.ZERO1:

                    Sfx_manager_script_2.Instance.DoorSlam_Sfx();

                    player.GetComponent<Player_Controller_script>().ray_down.compulsion = true;

                    Zero.Ready = true;
                    Zero.Ani_int = 2;
                    Zero.Now_position = new Vector3(896f, -64f, 0f);
                    Zero.Next_position = new Vector3(768f, -128f, 0f);
                    Zero.next_step = ZeroScript.STEP.MOVE;

                    player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.UP;

                    Door.spriteName = "OpenDoor";
                    Door.GetComponent<Transform>().localPosition = new Vector3(717f, 29f, 0f);
                    break;

                case STEP.ZERO2:
                    Music_manager_script.Instance.next_step = Music_manager_script.STEP.S_E;

                    StartCoroutine(MuntinOpen());

                    break;

                case STEP.ZERO3:

                    break;

                case STEP.END:
                    GameObject.Find("GameManager").GetComponent<Game_manager_script>().GoCredits();
                    break;
            }
        }
    }

    /// <summary>
    /// Thresholds are tested only at the moment an object enters the trigger, and they only set
    /// next_step; the matching case runs in the next Update. Example: the player entering at x 700
    /// during DOCENT_DONE queues ZERO1, while entering at x 600 does nothing until it leaves and
    /// enters again.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player")
        {
            if (step == STEP.DOCENT_DONE)
            {
                if (other.gameObject.transform.localPosition.x > 650f)
                {
                    next_step = STEP.ZERO1;
                }
            }

            else if(step == STEP.ZERO3)
            {
                if(other.gameObject.transform.localPosition.x > 1500f)
                {
                    next_step = STEP.END;
                }
            }
        }

        else if(other.gameObject.name == "0")       // 이제 넘어가고 있는 단계~
        {
            // Object "0" must first enter left of x 600 during ZERO1, then later enter beyond x
            // 1000 during ZERO2.
            if (step == STEP.ZERO1)
            {
                if (other.gameObject.transform.localPosition.x < 600f)
                {
                    next_step = STEP.ZERO2;
                }
            }

            else if (step == STEP.ZERO2)
            {
                if (other.gameObject.transform.localPosition.x > 1000f)
                {
                    next_step = STEP.ZERO3;
                }
            }
        }
    }

    /// <summary>
    /// Stops SfxManager3, enables Col, switches the conveyor and saw animations to their 01
    /// variants and plays sfx 1.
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
    /// Waits one second, then opens the elevator door and starts the conveyor and saw animations
    /// with sfx 0; Ani needs at least two entries.
    /// </summary>
    IEnumerator OpenDoorCoroutine()
    {
        yield return new WaitForSeconds(1f);

        ElevatorDoor.PlayForward();

        Ani[0].namePrefix = "Convayor";
        Ani[1].namePrefix = "Saw";
        SfxManager3.Instance.PlaySfx(0);


        yield return null;
    }

    /// <summary>
    /// After one second, shows the open muntin and enables col02, so that collider only becomes
    /// active partway into ZERO2.
    /// </summary>
    IEnumerator MuntinOpen()
    {
        yield return new WaitForSeconds(1f);

        Muntin.spriteName = "MuntinOpen";
        Sfx_manager_script_2.Instance.MuntineOpen_Sfx();
        col02.enabled = true;
        yield return null;
    }
}
