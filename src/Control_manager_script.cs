/*
 * Runs the puzzle turn in which each collected dew with an open tile or bridge in the pressed
 * direction is sent there. Update keeps a small state machine: while control is possible, NONE
 * leads to INVESTIGATE, which fills DEW for the player's color and queues CONTROL_READY, handled
 * in the same frame. A direction key then gives each dew its ray target and sets it to MOVE, and
 * CONTROL waits for the last dew to stop before returning to CONTROL_READY. Losing control resets
 * both steps, so dews are collected again when control returns. The public methods retag dews by
 * color or remove disabled ones.
 */
using UnityEngine;

public class Control_manager_script : MonoBehaviour
{
    /// <summary>
    /// Found once in Start; Update reads its control flag, color and keys every frame.
    /// </summary>
    Player_Controller_script player;
    /// <summary>
    /// The dews the current turn moves, rebuilt by Investigate; CONTROL watches its last entry.
    /// </summary>
    GameObject[] DEW;
    /// <summary>
    /// Scratch list used only by the color-change methods, holding every black and white dew.
    /// </summary>
    GameObject[] DEW_2;

    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Player_Controller_script>();
    }

    public enum STEP
    {
        NONE = -1, INVESTIGATE = 0, CONTROL_READY, CONTROL, NUM
    };

    [HideInInspector]
    public STEP step = STEP.NONE;             // 스텝

    /// <summary>
    /// Queued transition; the while loop in Update applies it, so several steps can chain in one
    /// frame.
    /// </summary>
    private STEP next_step = STEP.NONE;

    void Update()
    {
        // Resetting both fields here makes the next frame with control start over at INVESTIGATE
        // and re-collect the dews.
        if (player.control_possible == false)
        {
            step = STEP.NONE;
            next_step = STEP.NONE;
        }

        else if (player.control_possible)
        {
            if (step == STEP.NONE)
            {
                if (next_step == STEP.NONE)
                {
                    next_step = STEP.INVESTIGATE;
                }
            }
            else if (step == STEP.CONTROL_READY)
            {
                // Only one direction is taken per frame, in the order up, down, left, right. Dews
                // whose ray in that direction reports neither a tile nor a bridge get no target
                // and are left untouched, but the turn still enters CONTROL.
                if (player.key.up == true)
                {
                    next_step = STEP.CONTROL;
                    foreach (GameObject objs in DEW)
                    {
                        // The Tile check comes first, so a dew whose ray reports both takes this
                        // branch, which sets the same target and step as the bridge branch.
                        if (objs.GetComponent<Dew_5_stage_script>().ray_up.Tile)
                        {
                            objs.GetComponent<Dew_5_stage_script>().Next_position = objs.GetComponent<Dew_5_stage_script>().ray_up.next_position;
                            objs.GetComponent<Dew_5_stage_script>().next_step = Dew_5_stage_script.STEP.MOVE;
                        }

                        else if (objs.GetComponent<Dew_5_stage_script>().ray_up.Bridge)
                        {
                            objs.GetComponent<Dew_5_stage_script>().Next_position = objs.GetComponent<Dew_5_stage_script>().ray_up.next_position;
                            objs.GetComponent<Dew_5_stage_script>().next_step = Dew_5_stage_script.STEP.MOVE;
                        }
                    }

                }
                else if (player.key.down == true)
                {
                    next_step = STEP.CONTROL;
                    foreach (GameObject objs in DEW)
                    {
                        if (objs.GetComponent<Dew_5_stage_script>().ray_down.Tile)
                        {
                            objs.GetComponent<Dew_5_stage_script>().Next_position = objs.GetComponent<Dew_5_stage_script>().ray_down.next_position;
                            objs.GetComponent<Dew_5_stage_script>().next_step = Dew_5_stage_script.STEP.MOVE;
                        }

                        else if (objs.GetComponent<Dew_5_stage_script>().ray_down.Bridge)
                        {
                            objs.GetComponent<Dew_5_stage_script>().Next_position = objs.GetComponent<Dew_5_stage_script>().ray_down.next_position;
                            objs.GetComponent<Dew_5_stage_script>().next_step = Dew_5_stage_script.STEP.MOVE;
                        }
                    }

                }
                else if (player.key.left == true)
                {
                    next_step = STEP.CONTROL;
                    foreach (GameObject objs in DEW)
                    {
                        if (objs.GetComponent<Dew_5_stage_script>().ray_left.Tile)
                        {
                            objs.GetComponent<Dew_5_stage_script>().Next_position = objs.GetComponent<Dew_5_stage_script>().ray_left.next_position;
                            objs.GetComponent<Dew_5_stage_script>().next_step = Dew_5_stage_script.STEP.MOVE;
                        }

                        else if (objs.GetComponent<Dew_5_stage_script>().ray_left.Bridge)
                        {
                            objs.GetComponent<Dew_5_stage_script>().Next_position = objs.GetComponent<Dew_5_stage_script>().ray_left.next_position;
                            objs.GetComponent<Dew_5_stage_script>().next_step = Dew_5_stage_script.STEP.MOVE;
                        }
                    }

                }
                else if (player.key.right == true)
                {
                    next_step = STEP.CONTROL;
                    foreach (GameObject objs in DEW)
                    {
                        if (objs.GetComponent<Dew_5_stage_script>().ray_right.Tile)
                        {
                            objs.GetComponent<Dew_5_stage_script>().Next_position = objs.GetComponent<Dew_5_stage_script>().ray_right.next_position;
                            objs.GetComponent<Dew_5_stage_script>().next_step = Dew_5_stage_script.STEP.MOVE;
                        }

                        else if (objs.GetComponent<Dew_5_stage_script>().ray_right.Bridge)
                        {
                            objs.GetComponent<Dew_5_stage_script>().Next_position = objs.GetComponent<Dew_5_stage_script>().ray_right.next_position;
                            objs.GetComponent<Dew_5_stage_script>().next_step = Dew_5_stage_script.STEP.MOVE;
                        }

                    }

                }
            }
        }
    
        // Trace from NONE with control: INVESTIGATE runs Investigate, which queues CONTROL_READY.
        // The loop then runs again, sets step to CONTROL_READY and stops, all within one frame. A
        // queued CONTROL has no case here and just becomes the step.
        while (next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;

            switch (step)
            {
                // DEW 오브젝트들을 조사한다
                case STEP.INVESTIGATE:
                    Investigate();
                    break;

                // DEW 오브젝트들이 입력을 받아들이기 시작하는 시점
                // 컨트롤이 가능하게 된다는 의미
                case STEP.CONTROL_READY:
                    break;
            }
        }

        switch (step)
        {
            // 컨트롤이 끝날때까지
            case STEP.CONTROL:
                // Only the last entry, the test dew that Investigate appends when the scene has
                // one, is checked for having finished; the other pieces are assumed to finish at
                // the same time.
                if (DEW.Length > 0)
                {
                    if (DEW[DEW.Length - 1].GetComponent<Dew_5_stage_script>().step == Dew_5_stage_script.STEP.NONE)
                    {
                        step = STEP.CONTROL_READY;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Black player moves the white dews and white player moves the black dews. The test dew, when
    /// the scene has it, goes last, and CONTROL relies on that.
    /// </summary>
    public void Investigate()
    {
        if (player.color_step == Player_Controller_script.COLOR.BLACK)
        {
            // Inactive tagged objects are not returned, so hidden dews are never part of the turn.
            GameObject[] WHITE_DEW = GameObject.FindGameObjectsWithTag("White_dew");
            // FindGameObjectWithTag returns null when nothing has the tag; that empty slot is
            // dropped at the end.
            GameObject White_test_dew = GameObject.FindGameObjectWithTag("White_test_dew");


            // One extra slot is reserved for the test dew so it lands at the last index before
            // nulls are removed.
            DEW = new GameObject[WHITE_DEW.Length + 1];

            for (int i = 0; i < WHITE_DEW.Length; i++)
            {
                DEW[i] = WHITE_DEW[i];
            }
            DEW[WHITE_DEW.Length] = White_test_dew;
        }

        else if (player.color_step == Player_Controller_script.COLOR.WHITE)
        {
            GameObject[] BLACK_DEW = GameObject.FindGameObjectsWithTag("Black_dew");
            GameObject Black_test_dew = GameObject.FindGameObjectWithTag("Black_test_dew");

            DEW = new GameObject[BLACK_DEW.Length + 1];

            for (int i = 0; i < BLACK_DEW.Length; i++)
            {
                DEW[i] = BLACK_DEW[i];
            }
            DEW[BLACK_DEW.Length] = Black_test_dew;
        }

        else if (player.color_step == Player_Controller_script.COLOR.NORMAL)
        {
            GameObject[] BLACK_DEW = GameObject.FindGameObjectsWithTag("Black_dew");
            GameObject[] WHITE_DEW = GameObject.FindGameObjectsWithTag("White_dew");
            GameObject Black_test_dew = GameObject.FindGameObjectWithTag("Black_test_dew");

            // In NORMAL color both groups move, black first and then white, and only the black
            // test dew is appended.
            DEW = new GameObject[BLACK_DEW.Length + WHITE_DEW.Length + 1];

            for (int i = 0; i < BLACK_DEW.Length; i++)
            {
                DEW[i] = BLACK_DEW[i];
            }
            for (int i = BLACK_DEW.Length; i < BLACK_DEW.Length + WHITE_DEW.Length; i++)
            {
                DEW[i] = WHITE_DEW[i - BLACK_DEW.Length];
            }

            DEW[BLACK_DEW.Length + WHITE_DEW.Length] = Black_test_dew;
        }

        // Dropping nulls keeps the test dew last when present and shrinks the array by one when it
        // is absent. With no dews at all DEW becomes empty, and CONTROL then stays until control
        // is lost. If the player's color is none of the three above, DEW keeps its previous
        // contents.
        DEW = System.Array.FindAll(DEW, dew => dew != null);
        // Queuing CONTROL_READY here lets the Update loop chain into it. A call from Dew_die
        // queues it too, so the next Update moves the machine to CONTROL_READY while control is
        // possible.
        next_step = STEP.CONTROL_READY;
    }


    /// <summary>
    /// Flips every black dew to white and every white dew to black, except objects named
    /// None_cc_dew, updating name, tag, playercolor and the color-change animation. Both tag lists
    /// are taken before any change and each entry is visited once, so a dew flipped to white is not
    /// flipped back later in the same call.
    /// </summary>
    public void Color_Change()
    {
        GameObject[] BLACK_DEW = GameObject.FindGameObjectsWithTag("Black_dew");
        GameObject[] WHITE_DEW = GameObject.FindGameObjectsWithTag("White_dew");

        DEW_2 = new GameObject[BLACK_DEW.Length + WHITE_DEW.Length];

        for (int i = 0; i < BLACK_DEW.Length; i++)
        {
            DEW_2[i] = BLACK_DEW[i];
        }
        for (int i = BLACK_DEW.Length; i < BLACK_DEW.Length + WHITE_DEW.Length; i++)
        {
            DEW_2[i] = WHITE_DEW[i - BLACK_DEW.Length];
        }

        for (int i = 0; i < DEW_2.Length; i++)
        {
            if (DEW_2[i].tag == "Black_dew")
            {
                if (DEW_2[i].name == "None_cc_dew")
                {

                }


                else
                {
                    DEW_2[i].name = "White_dew";
                    DEW_2[i].tag = "White_dew";
                    // Dew_ray_up lets playercolor 2 onto W bridges and 1 onto B bridges, so this
                    // flip also changes which bridges the dew can cross.
                    DEW_2[i].GetComponent<Dew_5_stage_script>().playercolor = 2;
                    DEW_2[i].GetComponent<UISpriteAnimation>().namePrefix = "CCBW";
                    DEW_2[i].GetComponent<UISpriteAnimation>().framesPerSecond = 30;
                    DEW_2[i].GetComponent<UISpriteAnimation>().Play();
                }
            }

            else if (DEW_2[i].tag == "White_dew")
            {
                if (DEW_2[i].name == "None_cc_dew")
                {

                }

                else
                {
                    DEW_2[i].name = "Black_dew";
                    DEW_2[i].tag = "Black_dew";
                    DEW_2[i].GetComponent<Dew_5_stage_script>().playercolor = 1;
                    DEW_2[i].GetComponent<UISpriteAnimation>().namePrefix = "CCWB";
                    DEW_2[i].GetComponent<UISpriteAnimation>().framesPerSecond = 30;
                    DEW_2[i].GetComponent<UISpriteAnimation>().Play();
                }
            }
        }
    }

    /// <summary>
    /// Does the same dew flip as Color_Change, then also swaps the player's own color between BLACK
    /// and WHITE with its animation. Other player colors are left as they are. After a BLACK player
    /// turns WHITE, the next Investigate collects black dews.
    /// </summary>
    public void Color_Change_2()
    {
        GameObject[] BLACK_DEW = GameObject.FindGameObjectsWithTag("Black_dew");
        GameObject[] WHITE_DEW = GameObject.FindGameObjectsWithTag("White_dew");

        DEW_2 = new GameObject[BLACK_DEW.Length + WHITE_DEW.Length];

        for (int i = 0; i < BLACK_DEW.Length; i++)
        {
            DEW_2[i] = BLACK_DEW[i];
        }
        for (int i = BLACK_DEW.Length; i < BLACK_DEW.Length + WHITE_DEW.Length; i++)
        {
            DEW_2[i] = WHITE_DEW[i - BLACK_DEW.Length];
        }

        for (int i = 0; i < DEW_2.Length; i++)
        {
            if (DEW_2[i].tag == "Black_dew")
            {
                if (DEW_2[i].name == "None_cc_dew")
                {

                }


                else
                {
                    DEW_2[i].name = "White_dew";
                    DEW_2[i].tag = "White_dew";
                    DEW_2[i].GetComponent<Dew_5_stage_script>().playercolor = 2;
                    DEW_2[i].GetComponent<UISpriteAnimation>().namePrefix = "CCBW";
                    DEW_2[i].GetComponent<UISpriteAnimation>().framesPerSecond = 30;
                    DEW_2[i].GetComponent<UISpriteAnimation>().Play();
                }
            }

            else if (DEW_2[i].tag == "White_dew")
            {
                if (DEW_2[i].name == "None_cc_dew")
                {

                }

                else
                {
                    DEW_2[i].name = "Black_dew";
                    DEW_2[i].tag = "Black_dew";
                    DEW_2[i].GetComponent<Dew_5_stage_script>().playercolor = 1;
                    DEW_2[i].GetComponent<UISpriteAnimation>().namePrefix = "CCWB";
                    DEW_2[i].GetComponent<UISpriteAnimation>().framesPerSecond = 30;
                    DEW_2[i].GetComponent<UISpriteAnimation>().Play();
                }
            }

        }

        if (player.color_step == Player_Controller_script.COLOR.NONE)
        {

        }
        else if (player.color_step == Player_Controller_script.COLOR.BLACK)
        {
            player.color_step = Player_Controller_script.COLOR.WHITE;
            player.playercolor = 2;
            player.GetComponent<UISpriteAnimation>().namePrefix = "BW";
            player.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
            player.GetComponent<UISpriteAnimation>().Play();

        }
        else if (player.color_step == Player_Controller_script.COLOR.WHITE)
        {
            player.color_step = Player_Controller_script.COLOR.BLACK;
            player.playercolor = 1;
            player.GetComponent<UISpriteAnimation>().namePrefix = "WB";
            player.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
            player.GetComponent<UISpriteAnimation>().Play();
        }
    }

    /// <summary>
    /// Re-collects the dews for the player's color and destroys those whose CircleCollider2D is
    /// disabled. Only dews Investigate gathers for the current color are checked, so in BLACK or
    /// WHITE the other color's disabled dews stay. Because Investigate also queues CONTROL_READY, a
    /// call here puts the machine back at CONTROL_READY on the next Update while control is
    /// possible.
    /// </summary>
    public void Dew_die()
    {
        Investigate();
        foreach (GameObject objs in DEW)
        {
            if (objs.GetComponent<CircleCollider2D>().enabled == false)
            {
                Destroy(objs.gameObject);
            }
        }
    }
}
