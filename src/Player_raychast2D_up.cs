using UnityEngine;

public class Player_raychast2D_up : MonoBehaviour {

    /// <summary>
    /// True for a "Tile" hit, or a "ReverseTile" hit with colour 1 or 2. Cleared elsewhere, except
    /// on a ReverseTile hit whose colour is outside 0 to 2.
    /// </summary>
    public bool Tile;
    /// <summary>
    /// Set for an accepted bridge. A "Tile" hit leaves it as it was, so both can be true at once.
    /// </summary>
    public bool Bridge;
    /// <summary>
    /// Only false is ever written here. The Tile, accepted-bridge, ReverseTile and unknown-tag
    /// branches leave it untouched.
    /// </summary>
    public bool compulsion ;
    public bool Npc;
	/// <summary>
	/// Assigned only when an Npc is hit and not cleared afterwards. They keep the most recent NPC
	/// found above.
	/// </summary>
	public GameObject NPC;
	public string npc_name;

    /// <summary>
    /// Used only to compare x positions in the reach guard.
    /// </summary>
    Transform Player_Transform;
    private Player_Controller_script player;
    /// <summary>
    /// The hit object's localPosition on accepted targets. Blocked results do not overwrite it.
    /// </summary>
    public Vector3 next_position;

    /// <summary>
    /// Requires the parent to be the player. A missing Player_Controller_script leaves player null,
    /// and Update then throws.
    /// </summary>
    void Start() {
        player = transform.parent.GetComponent<Player_Controller_script>();
        Player_Transform = transform.parent.GetComponent<Transform>();
    }

    void Update() {
        // Probing pauses during a step, so the flags describe the last idle frame until the step
        // returns to NONE.
        if (player.step == Player_Controller_script.STEP.NONE) {
            // Casts toward the fixed world point (128, 64, 0), from 64 * 2 and 32 * 2.
            RaycastHit2D Hit = Physics2D.Linecast(transform.position, new Vector3(64 * 2.0f, 32 * 2.0f, 0));
            if (Hit) {
                // The reach check measures the hit's x offset to the right of the player. With the
                // player at x 0 and a hit at x 140, the gap is 140 > 135, so all flags are
                // cleared. A hit at x 130 passes on to the tag tests.
                if (Hit.transform.localPosition.x - Player_Transform.localPosition.x > 135.0f) {
                    Bridge = false;
                    Tile = false;
                    Npc = false;
                    player.np.up = false;
                    compulsion = false;
                } else {
                    // A plain tile is accepted for any colour. Bridge and compulsion are not reset
                    // here.
                    if (Hit.collider.gameObject.tag == "Tile") {
                        Tile = true;
                        Npc = false;
                        player.np.up = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "BUpDownBridge") {
                        if (player.playercolor == 1) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "BCrossBridge") {
                        if (player.playercolor == 1) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "WUpDownBridge") {
                        if (player.playercolor == 2) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "WCrossBridge") {
                        if (player.playercolor == 2) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "IUpDownBridge") {
                        Bridge = true;
                        Tile = false;
                        Npc = false;
                        player.np.up = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "ICrossBridge") {
                        Bridge = true;
                        Tile = false;
                        Npc = false;
                        player.np.up = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "ReverseTile") {
                        if (player.playercolor == 0) {
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.up = false;
                            next_position = Hit.transform.localPosition;
                        } else if (player.playercolor == 1) {
                            Bridge = false;
                            Tile = true;
                            Npc = false;
                            player.np.up = false;
                            next_position = Hit.transform.localPosition;
                        } else if (player.playercolor == 2) {
                            Bridge = false;
                            Tile = true;
                            Npc = false;
                            player.np.up = false;
                            next_position = Hit.transform.localPosition;
                        }

                    } else if (Hit.collider.gameObject.tag == "Edge") {
                        compulsion = false;
                        Bridge = false;
                        Tile = false;
                        Npc = false;
                        player.np.up = false;
                    } else if (Hit.collider.gameObject.tag == "Npc") {
                        compulsion = false;
                        Bridge = false;
                        Tile = false;
                        Npc = true;
						player.np.up = true;
                        npc_name = Hit.collider.gameObject.name;
                        NPC = Hit.collider.gameObject;
                    } else {
                        Tile = false;
                        Bridge = false;
                        Npc = false;
                        player.np.up = false;
                    }
                }
            } else {
                compulsion = false;
                Tile = false;
                Bridge = false;
                Npc = false;
                player.np.up = false;
            }
        } 
    }

}
