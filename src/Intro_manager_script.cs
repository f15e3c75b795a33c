/*
 * Plays the opening monologue over rain. Awake caches the NGUI parts of "Intro_Text_Label" and
 * "Intro_Balloon", loads the localized script, starts a looping rain clip at zero volume with a
 * fade-in, and queues CONVERSATION. Each CONVERSATION shows the next line. The step then moves to
 * CONVERSATION_READY, through First_Conversation for the first line and through done() afterwards.
 * From there any key shows the next line, or runs INTRO_DONE once Sentence_number reaches 11.
 * INTRO_DONE stops the rain, fades the text and sound out, starts an NPC monologue and enables the
 * player controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Intro_Manager_script : MonoBehaviour
{
    public enum STEP
    {
        NONE = -1,
        CONVERSATION,
        CONVERSATION_READY,
        INTRO_DONE,
    };

    public RainManager RainManager;
    public GameObject Dissolve_window_2;
    public TextAsset Intro_Text;
    public TextAsset Intro_Text_EN;
    public TextAsset Intro_Text_CH;
    public Npc_script Npc_Mono;
    /// <summary>
    /// True until First_Conversation finishes; while it is true, done() ignores calls.
    /// </summary>
    public bool First;

    string td;
    string[] lines;

    private UILabel Intro_Text_Label;
    private UISprite Balloon;
    private Transform Intro_Text_Transform;

    private TypewriterEffect Intro_Text_Typing;
    private TweenAlpha Intro_Text_Tween;


    /// <summary>
    /// Index of the next line to show. Entry 0 of lines is never shown, because the first bubble
    /// uses the label text that LOADTEXT sets.
    /// </summary>
    private int Sentence_number;

    private Player_Controller_script Player;

    public STEP step = STEP.NONE;
    public STEP next_step = STEP.NONE;

    void Awake()
    {
        Intro_Text_Label = GameObject.Find("Intro_Text_Label").GetComponent<UILabel>();
        // This must follow the Intro_Text_Label lookup, because LOADTEXT writes the first line
        // into that label.
        LOADTEXT(Localization.language);

        Intro_Text_Typing = GameObject.Find("Intro_Text_Label").GetComponent<TypewriterEffect>();
        Intro_Text_Transform = GameObject.Find("Intro_Text_Label").GetComponent<Transform>();
        Balloon = GameObject.Find("Intro_Balloon").GetComponent<UISprite>();
        Player = GameObject.Find("Player").GetComponent<Player_Controller_script>();
        Intro_Text_Tween = GameObject.Find("Intro_Text_Label").GetComponent<TweenAlpha>();

        First = true;

        next_step = STEP.CONVERSATION;

        // Takes over the shared SfxManager3 source; SoundFadeOut restores it.
        SfxManager3.Instance.source.loop = true;
        SfxManager3.Instance.source.volume = 0;
        SfxManager3.Instance.source.clip = SfxManager3.Instance.sound[2];
        SfxManager3.Instance.source.Play();

        StartCoroutine(SoundFadeIn());
    }

    // Update is called once per frame
    void Update()
    {
        if (next_step == STEP.NONE)
        {
            switch (step)
            {
                case STEP.CONVERSATION_READY:
                    // Input.anyKey stays true while a key is held, so a held key advances each
                    // time a line reaches READY.
                    if (Input.anyKey)
                    {
                        if (Sentence_number == 11)
                        {
                            next_step = STEP.INTRO_DONE;
                        }
                        else
                        {
                            next_step = STEP.CONVERSATION;
                        }
                    }
                    break;
            }
        }

        while (next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;

            switch (step)
            {
                case STEP.CONVERSATION:
                    Conversation();
                    break;
                
                case STEP.CONVERSATION_READY:
                    break;

                case STEP.INTRO_DONE:
                    RainManager.StopRain();
                    Dissolve_window_2.GetComponent<TweenAlpha>().PlayForward();

                    // Resetting step stops the polling above, so no further key presses are read.
                    step = STEP.NONE;
                    Intro_Text_Tween.PlayReverse();

                    StartCoroutine(SoundFadeOut());

                    Sfx_manager_script_2.Instance.Knock_sfx();
                    Npc_Mono.next_step = Npc_script.STEP.MONOLOGUE;
                    // Hands control back by enabling the Player_Controller_script component.
                    Player.enabled = true;
                    break;


            }
        }
    }

    public void Conversation()
    {
        if (Sentence_number == 0)
        {
            StartCoroutine(First_Conversation());
        }
        else
        {
            Intro_Text_Label.text = lines[Sentence_number];
            Intro_Text_Transform.localPosition = new Vector3(0, 100, 0);
            // The balloon's height follows the label plus 36 units of padding; its width stays
            // 300.
            Balloon.SetDimensions(300, Intro_Text_Label.height + 36);
            Balloon.enabled = true;

            Intro_Text_Tween.ResetToBeginning();
            Intro_Text_Tween.PlayForward();

            // Restarts the typewriter so the new text types in from its first character.
            Intro_Text_Typing.ResetToBeginning();

            Sentence_number += 1;
        }
    }

    public void done()
    {
        // Calls made while First is true have no effect, so done() cannot skip ahead during the
        // opening delays.
        if (First)
        {
            
        }
        else
        {
            next_step = STEP.CONVERSATION_READY;
        }
    }
    
    public void LOADTEXT(string st)
    {
        if (st == "한국어")
        {
            Intro_Text_Label.text = "쏴아아?";
            loadText(Intro_Text);
        }
        else if (st == "ENGLISH")
        {
            Intro_Text_Label.text = "Whoosh.";
            loadText(Intro_Text_EN);
        }
        else if (st == "中文")
        {
            Intro_Text_Label.text = "沙啦啦...";
            loadText(Intro_Text_CH);
        }
    }

    public void loadText(TextAsset text_data)
    {
        td = text_data.text;
        // Splits on '\n' only; each element becomes one line, indexed by Sentence_number.
        lines = td.Split('\n');
    }
    
    /// <summary>
    /// Shows the preloaded first line after 3 seconds and allows input 1.5 seconds later, leaving
    /// Sentence_number at 1.
    /// </summary>
    IEnumerator First_Conversation()
    {
        yield return new WaitForSeconds(3);

        Intro_Text_Transform.localPosition = new Vector3(0, 100, 0);
        Balloon.SetDimensions(300, Intro_Text_Label.height + 36);
        Balloon.enabled = true;

        Intro_Text_Tween.PlayForward();

        Sentence_number += 1;

        yield return new WaitForSeconds(1.5f);

        First = false;

        next_step = STEP.CONVERSATION_READY;

        yield return null;
    }

    IEnumerator SoundFadeIn()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);

            // Adds 0.1 every 0.1 seconds, about one second in total, and stops once the volume
            // reads exactly 1.
            if (SfxManager3.Instance.source.volume != 1)
            {
                SfxManager3.Instance.source.volume += 0.1f;
            }
            else if (SfxManager3.Instance.source.volume == 1)
            {
                break;
            }
        }

        yield return null;
    }

    IEnumerator SoundFadeOut()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);

            if (SfxManager3.Instance.source.volume != 0)
            {
                SfxManager3.Instance.source.volume -= 0.1f;
            }
            else if (SfxManager3.Instance.source.volume == 0)
            {
                // Resets the shared source to volume 1, no loop and no clip, so the next user of
                // SfxManager3 starts from a plain state.
                SfxManager3.Instance.source.Stop();
                SfxManager3.Instance.source.volume = 1;
                SfxManager3.Instance.source.loop = false;
                SfxManager3.Instance.source.clip = null;
                break;
            }
        }

        yield return null;
    }
}
