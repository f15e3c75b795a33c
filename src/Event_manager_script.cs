/*
 * Drives a scene's NPC order and two teleport transitions. Awake queues FIRST, which readies the
 * first NPC, and later steps are queued by setting next_step from outside. When the player enters
 * this trigger during FIRST or NPC_17_DONE, the screen fades out and TweenDone moves the camera
 * and player to a fixed spot. A second machine, D_STEP, then fades the screen back in on the next
 * Update and detaches the callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class Event_Manager_Script : MonoBehaviour
{
    public enum STEP
    {
        NONE = -1,
        
        FIRST,
        
        NPC_19_DONE,
        
        NPC_17_DONE,
        
        NUM,
    };
    /// <summary>
    /// This separate machine lets TweenDone queue the fade-in, which Update then runs independently
    /// of STEP.
    /// </summary>
    public enum D_STEP
    {
        NONE = -1,
        DISSOLVE,
        NUM,
    };

    //처음 및 다음으로 필요한 변수
    public Npc_script[] NPC;
    public TweenAlpha Dissolve;
    public GameObject player;
    public Transform M_Camera;

    public STEP step = STEP.NONE;
    public STEP next_step = STEP.NONE;
    public D_STEP D_step = D_STEP.NONE;
    public D_STEP D_next_step = D_STEP.NONE;


    void Awake()
    {
        next_step = STEP.FIRST;
    }

    // Update is called once per frame
    void Update()
    {
        while (next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;

            switch (step)
            {
                case STEP.FIRST:
                    NPC[0].Ready = true;
                    break;

                // Moves the object named "19" under "Dormitory_02" and makes NGUI rebuild its draw
                // calls at once for the new parent. It then readies the second NPC. If either
                // object is not found, the access throws.
                case STEP.NPC_19_DONE:
                    GameObject Add_obj = GameObject.Find("19");

                    Add_obj.transform.parent = GameObject.Find("Dormitory_02").GetComponent<Transform>();

                    NGUITools.ImmediatelyCreateDrawCalls(Add_obj);

                    NPC[1].Ready = true;
                    break;

                // Entering this step does nothing here; it only enables the second teleport in
                // OnTriggerEnter2D and TweenDone.
                case STEP.NPC_17_DONE:
                    
                    break;
            }
        }

        while (D_next_step != D_STEP.NONE)
        {
            D_step = D_next_step;
            D_next_step = D_STEP.NONE;

            switch (D_step)
            {
                case D_STEP.DISSOLVE:
                    TweenDoneRemove();
                    break;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player")
        {
            // Other steps ignore the trigger, so a transition happens only at these two points.
            if (step == STEP.FIRST || step == STEP.NPC_17_DONE)
            {
                player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.NEVER;

                // EventDelegate.Set replaces any existing onFinished handlers, so TweenDone is the
                // only one when the reverse fade ends.
                EventDelegate.Set(Dissolve.onFinished, TweenDone);

                Dissolve.PlayReverse();
            }
        }
    }

    public void TweenDone()
    {
        if (step == STEP.FIRST)
        {
            // The camera sits 64 units above the player. Both Now_position and the transform are
            // set so the controller and the object agree.
            M_Camera.localPosition = new Vector3(1280, 64, 0);
            player.GetComponent<Player_Controller_script>().Now_position = new Vector3(1280, 0, 0);
            player.transform.localPosition = new Vector3(1280, 0, 0);

            player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.NONE;

            // The fade-in is deferred to Update instead of starting inside the onFinished callback
            // that called this method.
            D_next_step = D_STEP.DISSOLVE;
        }
        else if (step == STEP.NPC_17_DONE)
        {
            // Same pattern: the player goes to (8448, -2176) and the camera 64 higher, at y =
            // -2112.
            M_Camera.localPosition = new Vector3(8448, -2176 + 64, 0);
            player.GetComponent<Player_Controller_script>().Now_position = new Vector3(8448, -2176, 0);
            player.transform.localPosition = new Vector3(8448, -2176, 0);

            player.GetComponent<Player_Controller_script>().C_I = Player_Controller_script.Compulsion_Input.NONE;

            D_next_step = D_STEP.DISSOLVE;
        }
        
    }

    public void TweenDoneRemove()
    {
        D_step = D_STEP.NONE;

        // TweenDone must be removed first. PlayForward also raises onFinished when it ends, and
        // with step still FIRST or NPC_17_DONE the handler would teleport again and queue another
        // fade.
        EventDelegate.Remove(Dissolve.onFinished, TweenDone);

        Dissolve.PlayForward();
    }
}
