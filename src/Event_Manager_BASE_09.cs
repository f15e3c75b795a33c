/*
 * Runs a short scene event. When the player enters this trigger high enough, the door opens and
 * the docent walks in while the player is forced up. Once the docent comes down past y -200 an
 * arrow appears, and the player going down past y -200 leads to the elevator scene. Triggers only
 * queue next_step, which Update applies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Event_Manager_BASE_09 : MonoBehaviour
{
    public STEP step = STEP.NONE;
    public STEP next_step = STEP.NONE;

    public Docent_script Docent;

    public TweenAlpha Dissolve;

    public GameObject player;

    public UISprite Door;
    
    public GameObject Arrow;

    private Game_manager_script GameManager;

    /// <summary>
    /// Needs an object named GameManager with Game_manager_script; the fade starts before any step.
    /// </summary>
    void Awake()
    {
        GameManager = GameObject.Find("GameManager").GetComponent<Game_manager_script>();
        Dissolve.PlayForward();
    }

    public enum STEP
    {
        NONE = -1,
        DOCENT_ING = 0,
        DOCENT_DONE,
        GO,
        NUM,
    };

    void Update()
    {
        while (next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;

            switch (step)
            {
                case STEP.DOCENT_ING:

                    Sfx_manager_script_2.Instance.DoorSlam_Sfx();

                    player.GetComponent<Player_Controller_script>().ray_down.compulsion = true;

                    Docent.Ready = true;
                    Docent.Ani_int = 2;
                    Docent.Now_position = new Vector3(1152f, 320f, 0f);
                    Docent.Next_position = new Vector3(1024f, 256f, 0f);
                    Docent.next_step = Docent_script.STEP.MOVE;

                    player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.UP;

                    Door.spriteName = "OpenDoor";
                    Door.MakePixelPerfect();
                    Door.GetComponent<Transform>().localPosition = new Vector3(404f, -231f, 0f);
                    break;

                case STEP.DOCENT_DONE:
                    Arrow.SetActive(true);
                    break;

                case STEP.GO:
                    GameManager.Go_ELEVATOR();
                    break;
            }
        }
    }

    /// <summary>
    /// Example: the player entering at y 250 in NONE starts DOCENT_ING; the same entry later does
    /// nothing because step has moved on.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player")
        {
            if (step == STEP.NONE)
            {
                if (other.GetComponent<Transform>().localPosition.y > 200f)
                {
                    next_step = STEP.DOCENT_ING;
                }
            }

            else if (step == STEP.DOCENT_DONE)
            {
                if (other.GetComponent<Transform>().localPosition.y < -200f)
                {
                    next_step = STEP.GO;
                }
            }
        }
        else if (other.gameObject.name == "Docent")
        {
            if (other.GetComponent<Transform>().localPosition.y < -200f)
            {
                next_step = STEP.DOCENT_DONE;
            }
        }
    }
}
