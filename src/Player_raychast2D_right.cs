/*
 * Each idle frame, this probes the "right" neighbour by casting a line from this object and
 * classifying the first collider hit by tag. The outcome is written to this component's flags and
 * next_position, and to player.np.right on the controller that Start fetches from the parent. Like
 * the left probe, it accepts RightLeft and Cross bridges. Bridge access depends on
 * player.playercolor: 1 for B, 2 for W, and any colour for I.
 */
using UnityEngine;

public class Player_raychast2D_right: MonoBehaviour {

    /// <summary>
    /// Raised for a "Tile" hit, and for a "ReverseTile" hit when the colour is 1 or 2. Other
    /// outcomes clear it, except a ReverseTile hit whose colour is outside 0 to 2.
    /// </summary>
    public bool Tile;
    /// <summary>
    /// True for a usable bridge. A "Tile" hit does not lower it.
    /// </summary>
    public bool Bridge;
    /// <summary>
    /// This class assigns it only false. The Tile, accepted-bridge, ReverseTile and unknown-tag
    /// paths do not touch it.
    /// </summary>
    public bool compulsion ;
    public bool Npc;
	/// <summary>
	/// Filled in only by the Npc branch and never emptied, so these fields keep the last NPC seen
	/// on the right.
	/// </summary>
	public GameObject NPC;
	public string npc_name;

    /// <summary>
    /// The parent's Transform. Its localPosition.x feeds the reach guard.
    /// </summary>
    Transform Player_Transform;
    private Player_Controller_script player;
    /// <summary>
    /// Taken from the hit's localPosition on accepted targets. Blocked outcomes keep the old value,
    /// so check Tile or Bridge before using it.
    /// </summary>
    public Vector3 next_position;
    

    /// <summary>
    /// Both references come from the parent. Without a Player_Controller_script there, player is
    /// null and Update fails on player.step.
    /// </summary>
    void Start() {
        player = transform.parent.GetComponent<Player_Controller_script>();
        Player_Transform = transform.parent.GetComponent<Transform>();
    }

    void Update() {
        // The probe is frozen while the player is stepping. Flags keep the values from the last
        // idle frame until the step returns to NONE.
        if (player.step == Player_Controller_script.STEP.NONE) {
            // Ends at the fixed world point (128, -64, 0), not at a position relative to the
            // player.
            RaycastHit2D Hit = Physics2D.Linecast(transform.position, new Vector3(64 * 2.0f, -32 * 2.0f, 0));
            if (Hit) {
                // Unlike the down and left probes, this guard measures how far the hit lies to the
                // right in x. With the player at x 300 and a hit at x 450, the gap is 150 > 135,
                // so it is rejected and cleared. A hit at x 400 gives 100 and is classified.
                if (Hit.transform.localPosition.x - Player_Transform.localPosition.x > 135.0f) {
                    Bridge = false;
                    Tile = false;
                    Npc = false;
                    player.np.right = false;
                    compulsion = false;
                } else {
                    // A plain tile needs no colour check. Bridge and compulsion are left alone.
                    if (Hit.collider.gameObject.tag == "Tile") {
                        Tile = true;
                        Npc = false;
                        player.np.right = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "BRightLeftBridge") {
                        if (player.playercolor == 1) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "BCrossBridge") {
                        if (player.playercolor == 1) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "WRightLeftBridge") {
                        if (player.playercolor == 2) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "WCrossBridge") {
                        if (player.playercolor == 2) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "IRightLeftBridge") {
                        Bridge = true;
                        Tile = false;
                        Npc = false;
                        player.np.right = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "ICrossBridge") {
                        Bridge = true;
                        Tile = false;
                        Npc = false;
                        player.np.right = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "ReverseTile") {
                        if (player.playercolor == 0) {
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.right = false;
                            next_position = Hit.transform.localPosition;
                        } else if (player.playercolor == 1) {
                            Bridge = false;
                            Tile = true;
                            Npc = false;
                            player.np.right = false;
                            next_position = Hit.transform.localPosition;
                        } else if (player.playercolor == 2) {
                            Bridge = false;
                            Tile = true;
                            Npc = false;
                            player.np.right = false;
                            next_position = Hit.transform.localPosition;
                        }

                    } else if (Hit.collider.gameObject.tag == "Edge") {
                        compulsion = false;
                        Bridge = false;
                        Tile = false;
                        Npc = false;
                        player.np.right = false;
                    } else if (Hit.collider.gameObject.tag == "Npc") {
                        compulsion = false;
                        Bridge = false;
                        Tile = false;
                        Npc = true;
						player.np.right = true;
                        npc_name = Hit.collider.gameObject.name;
                        NPC = Hit.collider.gameObject;
                    } else {
                        Tile = false;
                        Bridge = false;
                        Npc = false;
                        player.np.right = false;
                    }
                }
            } else {
                compulsion = false;
                Tile = false;
                Bridge = false;
                Npc = false;
                player.np.right = false;
            }
        } 
    }

}
