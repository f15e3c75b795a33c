/*
 * Drives an NPC that talks and walks by following a text file in the current language. The file is
 * split into lines. A line holding [FFFFF1] to [FFFFF4] starts a diagonal move, one holding
 * [FFFFF0] starts a monologue, and an empty line ends the script. Update first reacts to the
 * player's np.up/down/left/right flags, then applies any request in next_step, then during MOVE
 * moves the sprite toward its target and reads the following line to chain more moves or a
 * monologue. Conversation and the monologue coroutine show the line at Sentence_number and advance
 * it. done then picks the next step from the line that is now current. The player's C_I is reset
 * to NONE whenever a conversation ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ZeroScript : MonoBehaviour
{
    /// <summary>
    /// Index of the next line to show. It only ever increases, so the script stops only at an empty
    /// line, such as the empty last element produced by a trailing newline.
    /// </summary>
    int Sentence_number;
    string td;
    string[] lines;
    public Vector3 Now_position, Next_position;
    /// <summary>
    /// Lerp factor for moves. It grows by 2 per second and is reset to 0 when MOVE starts, so a
    /// move takes about half a second; Lerp clamps anything above 1.
    /// </summary>
    float speed;
    Player_Controller_script player;
    TypewriterEffect Text_Ani;
    UILabel Text;
    /// <summary>
    /// 1 to 4 match MOVE_UP, MOVE_DOWN, MOVE_LEFT and MOVE_RIGHT, and select both the offset and
    /// the sprite prefix.
    /// </summary>
    public int Ani_int;
    UISpriteAnimation Npc_ani;
    public GameObject Text_Object;
    public UISprite Balloon;
    public TextAsset[] ZeroText;
    /// <summary>
    /// Gates CONVERSATION. When false, the request falls back to CONVERSATION_READY and C_I is
    /// reset.
    /// </summary>
    public bool Ready;
    /// <summary>
    /// Shown instead of a line once the script reaches an empty line.
    /// </summary>
    string Done_text;
    
    public STEP step = STEP.NONE;
    public STEP next_step = STEP.NONE;
    public enum STEP
    {
        NONE = -1, 
        MOVE_UP,
        MOVE_DOWN,
        MOVE_LEFT,
        MOVE_RIGHT,
        MOVE, 
        CONVERSATION, 
        CONVERSATION_READY, 
        MONOLOGUE,
        MONOLOGUE_DONE,
        STOP,
        NUM
    }

    void Start()
    {
        // Throws if no object named Player exists.
        player = GameObject.Find("Player").GetComponent<Player_Controller_script>();
        Text = Text_Object.GetComponent<UILabel>();
        Text_Ani = Text_Object.GetComponent<TypewriterEffect>();
        Now_position = GetComponent<Transform>().localPosition;
        Npc_ani = GetComponent<UISpriteAnimation>();
        // The language is read once. A later change does not reload lines in this object.
        Docent_Load_Text(Localization.language);
    }
    void Update()
    {
        speed += Time.deltaTime * 2;
        // Runs only when no request is pending. From NONE, any true np flag readies a
        // conversation; from a waiting state, all flags false hides the balloon. MOVE is not
        // listed, so a walk continues after the player leaves.
        if (next_step == STEP.NONE)
        {
            switch (step)
            {
                case STEP.NONE:
                    if (player.np.up || player.np.down || player.np.left || player.np.right)
                    {
                        next_step = STEP.CONVERSATION_READY;
                    }
                    break;
                case STEP.MOVE_UP:
                    if (!player.np.up && !player.np.down && !player.np.left && !player.np.right)
                    {
                        Disappear();
                        step = STEP.NONE;
                    }
                    break;
                case STEP.MOVE_DOWN:
                    if (!player.np.up && !player.np.down && !player.np.left && !player.np.right)
                    {
                        Disappear();
                        step = STEP.NONE;
                    }
                    break;
                case STEP.MOVE_LEFT:
                    if (!player.np.up && !player.np.down && !player.np.left && !player.np.right)
                    {
                        Disappear();
                        step = STEP.NONE;
                    }
                    break;
                case STEP.MOVE_RIGHT:
                    if (!player.np.up && !player.np.down && !player.np.left && !player.np.right)
                    {
                        Disappear();
                        step = STEP.NONE;
                    }
                    break;
                case STEP.CONVERSATION_READY:
                    if (!player.np.up && !player.np.down && !player.np.left && !player.np.right)
                    {
                        Disappear();
                        step = STEP.NONE;
                    }
                    break;
            }
        }
        // The MOVE_* cases only set Ani_int and the target and then wait. From Now_position (0,0),
        // for example, up goes to (128,64), down to (-128,-64), left to (-128,64) and right to
        // (128,-64).
        while (next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;
            switch (step)
            {
                case STEP.MOVE_UP:
                    Ani_int = 1;
                    Next_position = new Vector3(Now_position.x + 128, Now_position.y + 64, Now_position.z);
                    break;
                case STEP.MOVE_DOWN:
                    Ani_int = 2;
                    Next_position = new Vector3(Now_position.x - 128, Now_position.y - 64, Now_position.z);
                    break;
                case STEP.MOVE_LEFT:
                    Ani_int = 3;
                    Next_position = new Vector3(Now_position.x - 128, Now_position.y + 64, Now_position.z);
                    break;
                case STEP.MOVE_RIGHT:
                    Ani_int = 4;
                    Next_position = new Vector3(Now_position.x + 128, Now_position.y - 64, Now_position.z);
                    break;
                // Prefix PPlayerUR serves Ani_int 1 and 4, and PPlayerDL serves 2 and 3. Resetting
                // speed to 0 makes the lerp start from Now_position.
                case STEP.MOVE:
                    switch (Ani_int)
                    {
                        case 1:
                            Npc_ani.namePrefix = "PPlayerUR";
                            break;
                        case 2:
                            Npc_ani.namePrefix = "PPlayerDL";
                            break;
                        case 3:
                            Npc_ani.namePrefix = "PPlayerDL";
                            break;
                        case 4:
                            Npc_ani.namePrefix = "PPlayerUR";
                            break;
                    }
                    Npc_ani.ResetToBeginning();
                    Balloon.enabled = false;
                    Text.text = string.Empty;
                    speed = 0;
                    break;
                case STEP.CONVERSATION:
                    // When Ready is false, this sets next_step again, so the loop runs one more
                    // pass and applies CONVERSATION_READY in the same frame.
                    if (Ready)
                    {
                        Conversation();
                    } 
                    else if (Ready == false)
                    {
                        player.C_I = Player_Controller_script.Compulsion_Input.NONE;
                        next_step = STEP.CONVERSATION_READY;
                    }
                    break;
                case STEP.MONOLOGUE:
                    Monolouge();
                    break;
                case STEP.MONOLOGUE_DONE:
                    StartCoroutine(Monologue_Done_Coroutine());
                    break;
            }
        }

        // Per-frame work of the current step. Only MOVE has any.
        switch (step)
        {
            case STEP.MOVE:
                // Vector3 == compares approximately, so arrival is detected once speed reaches 1
                // and the animation has finished.
                GetComponent<Transform>().localPosition = Vector3.Lerp(Now_position, Next_position, speed);
                if(transform.localPosition == Next_position && !Npc_ani.isPlaying)
                {
                    Now_position = GetComponent<Transform>().localPosition;
                    // After arriving, the move line is skipped and the following line decides what
                    // comes next. For example, if lines[3] holds [FFFFF1] and lines[4] holds
                    // [FFFFF2], the NPC next moves down.
                    if (lines[Sentence_number] != string.Empty)
                    {
                        Sentence_number++;
                        if (lines[Sentence_number].Contains("[FFFFF1]"))
                        {
                            Ani_int = 1;
                            Next_position = new Vector3(Now_position.x + 128, Now_position.y + 64, Now_position.z);
                            next_step = STEP.MOVE;
                        } 
                        else if (lines[Sentence_number].Contains("[FFFFF2]"))
                        {
                            Ani_int = 2;
                            Next_position = new Vector3(Now_position.x - 128, Now_position.y - 64, Now_position.z);
                            next_step = STEP.MOVE;
                        }
                        else if (lines[Sentence_number].Contains("[FFFFF3]"))
                        {
                            Ani_int = 3;
                            Next_position = new Vector3(Now_position.x - 128, Now_position.y + 64, Now_position.z);
                            next_step = STEP.MOVE;
                        }
                        else if (lines[Sentence_number].Contains("[FFFFF4]"))
                        {
                            Ani_int = 4;
                            Next_position = new Vector3(Now_position.x + 128, Now_position.y - 64, Now_position.z);
                            next_step = STEP.MOVE;
                        }
                        else if (lines[Sentence_number].Contains("[FFFFF0]"))
                        {
                            next_step = STEP.MONOLOGUE;
                        }
                        else if (lines[Sentence_number].Contains(string.Empty))
                        {
                            step = STEP.NONE;
                        }
                        else
                        {
                            step = STEP.NONE;
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// At an empty line, Done_text is shown without advancing the index, so every later talk shows
    /// Done_text again.
    /// </summary>
    public void Conversation()
    {
        if (lines[Sentence_number] == string.Empty)
        {
            Text.text = Done_text;
            player.C_I = Player_Controller_script.Compulsion_Input.NONE;
        }
        else
        {
            Text.text = lines[Sentence_number];
            Sentence_number++;
        }
        Sfx_manager_script.Instance.Normal_npc_conversation_sfx();
        // The balloon width is fixed at 300 and its height is the label height plus 36. For
        // example, a 48-high label gives an 84-high balloon.
        Balloon.SetDimensions(300, Text.height + 36);
        Balloon.enabled = true;
        Text_Ani.ResetToBeginning();
    }
    public void Monolouge()
    {
        StartCoroutine(Monolouge_Coroutine());
    }
    /// <summary>
    /// Hides the balloon and text and returns to the idle step.
    /// </summary>
    public void Disappear()
    {
        Balloon.enabled = false;
        Text.text = string.Empty;
        step = STEP.NONE;
    }
    /// <summary>
    /// Conversation has already moved Sentence_number past the line it showed, so this looks at the
    /// next line. For example, after "Hi" at index 0, a [FFFFF1] line at index 1 requests MOVE_UP.
    /// </summary>
    public void done()
    {
        if (lines[Sentence_number] == string.Empty)
        {
            player.C_I = Player_Controller_script.Compulsion_Input.NONE;
            next_step = STEP.CONVERSATION_READY;
        }
        else if (step == STEP.CONVERSATION)
        {
            if (lines[Sentence_number].Contains("[FFFFF1]"))
            {
                next_step = STEP.MOVE_UP;
            }
            else if (lines[Sentence_number].Contains("[FFFFF2]"))
            {
                next_step = STEP.MOVE_DOWN;
            }
            else if (lines[Sentence_number].Contains("[FFFFF3]"))
            {
                next_step = STEP.MOVE_LEFT;
            }
            else if (lines[Sentence_number].Contains("[FFFFF4]"))
            {
                next_step = STEP.MOVE_RIGHT;
            }
            else
            {
                next_step = STEP.CONVERSATION_READY; 
            }
        }
        else if(step == STEP.MONOLOGUE)
        {
            // Consecutive [FFFFF0] lines keep the monologue going. The first line without the
            // marker ends it.
            if (lines[Sentence_number].Contains("[FFFFF0]"))
            {
                next_step = STEP.MONOLOGUE;
            }
            else
            {
                next_step = STEP.MONOLOGUE_DONE;
            }
        }
    }
    /// <summary>
    /// All the work happens before the single yield, so the coroutine shows the line and advances
    /// the index at once, just as Conversation does but without the Done_text check.
    /// </summary>
    IEnumerator Monolouge_Coroutine()
    {
        Sfx_manager_script.Instance.Normal_npc_conversation_sfx();
        Text.text = lines[Sentence_number];
        Balloon.SetDimensions(300, Text.height + 36);
        Balloon.enabled = true;
        Text_Ani.ResetToBeginning();
        Sentence_number++;
        yield return null;
    }
    IEnumerator Monologue_Done_Coroutine()
    {
        // When the player is adjacent, CONVERSATION_READY is requested at once; otherwise only
        // after a one-second scaled wait. The else covers just the wait statement.
        if (player.np.up || player.np.down || player.np.left || player.np.right)
        {
        }
        else
        yield return new WaitForSeconds(1f);
        next_step = STEP.CONVERSATION_READY;
        yield return null;
    }
    /// <summary>
    /// ZeroText holds Korean at 0, English at 1 and Chinese at 2. Any other language string leaves
    /// lines null.
    /// </summary>
    public void Docent_Load_Text(string st)
    {
        if (st == "한국어") 
        {
            Done_text = "안녕. 비가 내리니까 조심히 가.";
            loadText(ZeroText[0]);
        }
        else if (st == "ENGLISH")
        {
            Done_text = "Goodbye. It is raining. Take good care.";
            loadText(ZeroText[1]);
        }
        else if (st == "中文")
        {
            Done_text = "再见。下雨了，要小心哦。";
            loadText(ZeroText[2]);
        }
    }
    public void loadText(TextAsset text_data)
    {
        td = text_data.text;
        // For example, "A\nB\n" splits into "A", "B" and an empty string, and that empty last
        // element is what ends the script.
        lines = td.Split('\n');
    }
}
