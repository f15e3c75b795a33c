using UnityEngine;

/// <summary>
/// Probe child of a dew piece: each frame while the player is idle it looks one cell down and
/// publishes whether that cell can be entered as a tile or a bridge, plus the cell's position as
/// next_position.
/// </summary>
public class Dew_ray_down : MonoBehaviour
{
    //-----------------------------------Public--------------------------------------------
    [HideInInspector]
    public bool Tile;

    [HideInInspector]
    public bool Bridge;

    [HideInInspector]
    public Vector3 next_position;
    //--------------------------------------------------------------------------------------


    //-----------------------------------Private-------------------------------------------
    Dew_5_stage_script dew;
    Transform Dew_Transform;

    Player_Controller_script player;
    //-------------------------------------------------------------------------------------
    
    void Start()
    {
        // Needs a scene object named exactly "Player" carrying Player_Controller_script; Find
        // returns null otherwise and Update would throw.
        player = GameObject.Find("Player").GetComponent<Player_Controller_script>();
        // The probe must be parented directly under the piece, since colour and position are read
        // from the parent.
        dew = transform.parent.GetComponent<Dew_5_stage_script>();
        Dew_Transform = transform.parent.GetComponent<Transform>();
    }

    /// <summary>
    /// Results only refresh while the player's step is NONE, so during a move the flags keep the
    /// values from before it started.
    /// </summary>
    void Update()
    {
        if (player.step == Player_Controller_script.STEP.NONE)
        {
            // The line runs from the probe to a fixed point at (-128, -64), not to a point relative
            // to the piece, so the first collider on that segment is what counts.
            RaycastHit2D hit = Physics2D.Linecast(transform.position, (new Vector3(-128f, -64f, 0f)));    // 줄 긋는다

            if (hit)
            {
                // Hits more than 135 units to the left of the piece, in local x, are treated as
                // out of reach; with a 128-unit grid, one cell over is 128 and passes, two cells
                // over is 256 and is rejected.
                if (Dew_Transform.localPosition.x - hit.transform.localPosition.x > 135f)
                {
                    Bridge = false;
                    Tile = false;
                    return;
                }

                if (hit.collider.gameObject.tag == "Tile")
                { 
                    Tile = true;
                    next_position = hit.transform.localPosition;
                }

                else if (hit.collider.gameObject.tag == "BUpDownBridge")
                {
                    // Colour 1 may cross B bridges only, and colour 2 W bridges only; any other
                    // colour gets both flags cleared.
                    if (dew.playercolor == 1)
                    {
                        Bridge = true;
                        Tile = false;
                        next_position = hit.transform.localPosition;
                    }
                    else
                    {
                        Bridge = false;
                        Tile = false;
                    }
                }

                else if (hit.collider.gameObject.tag == "BCrossBridge")
                {
                    if (dew.playercolor == 1)
                    {
                        Bridge = true;
                        Tile = false;
                        next_position = hit.transform.localPosition;
                    }
                    else
                    {
                        Bridge = false;
                        Tile = false;
                    }
                }

                else if (hit.collider.gameObject.tag == "WUpDownBridge")
                {
                    if (dew.playercolor == 2)
                    {
                        Bridge = true;
                        Tile = false;
                        next_position = hit.transform.localPosition;
                    }
                    else
                    {
                        Bridge = false;
                        Tile = false;
                    }
                }

                else if (hit.collider.gameObject.tag == "WCrossBridge")
                {
                    if (dew.playercolor == 2)
                    {
                        Bridge = true;
                        Tile = false;
                        next_position = hit.transform.localPosition;
                    }
                    else
                    {
                        Bridge = false;
                        Tile = false;
                    }
                }

                else if (hit.collider.gameObject.tag == "IUpDownBridge")
                {
                    Bridge = true;
                    Tile = false;
                    next_position = hit.transform.localPosition;
                }

                else if (hit.collider.gameObject.tag == "ICrossBridge")
                {
                    Bridge = true;
                    Tile = false;
                    next_position = hit.transform.localPosition;
                }

                else if (hit.collider.gameObject.tag == "ReverseTile")
                {
                    // With colour 0 both flags stay false, so the piece does not move, but
                    // next_position is still updated.
                    if (dew.playercolor == 0)
                    {
                        Bridge = false;
                        Tile = false;
                        next_position = hit.transform.localPosition;
                    }
                    else if (dew.playercolor == 1)
                    {
                        Bridge = false;
                        Tile = true;
                        next_position = hit.transform.localPosition;
                    }
                    else if (dew.playercolor == 2)
                    {
                        Bridge = false;
                        Tile = true;
                        next_position = hit.transform.localPosition;
                    }
                }

                else if (hit.collider.gameObject.tag == "Edge")
                {
                    Bridge = false;
                    Tile = false;
                }

                else
                {
                    Tile = false;
                    Bridge = false;
                }
            }
            else
            {
                Tile = false;
                Bridge = false;
            }
        }
    }
}
