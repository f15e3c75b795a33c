using UnityEngine;

public class Player_raychast2D_down: MonoBehaviour {

    /// <summary>
    /// True for a "Tile" hit, or for a "ReverseTile" hit when playercolor is 1 or 2. Any other
    /// branch clears it, except a ReverseTile hit whose playercolor is outside 0 to 2, which
    /// changes nothing.
    /// </summary>
    public bool Tile;
    /// <summary>
    /// True when the hit bridge can be used for the current colour. A "Tile" hit does not reset it,
    /// so it can stay true next to Tile until some later branch clears it.
    /// </summary>
    public bool Bridge;
    /// <summary>
    /// This class only ever writes false here. The Tile, accepted-bridge, ReverseTile and
    /// unknown-tag branches leave it as it was.
    /// </summary>
    public bool compulsion ;
    public bool Npc;
	/// <summary>
	/// Set only in the Npc branch and never cleared. NPC and npc_name keep the last NPC seen below
	/// even after Npc goes back to false.
	/// </summary>
	public GameObject NPC;
	public string npc_name;

    /// <summary>
    /// The parent's Transform. Its localPosition.x is compared with the hit object's to reject hits
    /// that are too far away.
    /// </summary>
    Transform Player_Transform;
    private Player_Controller_script player;
    /// <summary>
    /// Local position of the last accepted target. Blocked outcomes do not overwrite it, so read it
    /// together with Tile or Bridge.
    /// </summary>
    public Vector3 next_position;



    /// <summary>
    /// Both lookups assume this object is a child of the player. If the parent has no
    /// Player_Controller_script, GetComponent returns null and the first access in Update throws.
    /// </summary>
    void Start() {
        player = transform.parent.GetComponent<Player_Controller_script>();
        Player_Transform = transform.parent.GetComponent<Transform>();
    }

    void Update() {
        // Probing runs only while the player is not stepping, so during a move every flag keeps
        // the value from the last idle frame.
        if (player.step == Player_Controller_script.STEP.NONE) {
            // The end point is the fixed world point (-128, -64, 0), not an offset from the
            // player. Linecast reports the first collider along the segment.
            RaycastHit2D Hit = Physics2D.Linecast(transform.position, new Vector3(-64 * 2.0f, -32 * 2.0f, 0));
            if (Hit) {
                // Reach guard for hits to the player's left in x. With the player at x 300 and a
                // hit at x 150, the gap is 150 > 135, so every flag is cleared. A hit at x 200
                // gives 100 and goes on to the tag checks.
                if (Player_Transform.localPosition.x - Hit.transform.localPosition.x > 135.0f) {
                    Bridge = false;
                    Tile = false;
                    Npc = false;
                    player.np.down = false;
                    compulsion = false;
                } else {
                    // A plain tile is walkable for every colour. Bridge and compulsion are not
                    // touched here.
                    if (Hit.collider.gameObject.tag == "Tile") {
                        Tile = true;
                        Npc = false;
                        player.np.down = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "BUpDownBridge") {
                        if (player.playercolor == 1) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "BCrossBridge") {
                        if (player.playercolor == 1) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "WUpDownBridge") {
                        if (player.playercolor == 2) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "WCrossBridge") {
                        if (player.playercolor == 2) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "IUpDownBridge") {
                        Bridge = true;
                        Tile = false;
                        Npc = false;
                        player.np.down = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "ICrossBridge") {
                        Bridge = true;
                        Tile = false;
                        Npc = false;
                        player.np.down = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "ReverseTile") {
                        if (player.playercolor == 0) {
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.down = false;
                            next_position = Hit.transform.localPosition;
                        } else if (player.playercolor == 1) {
                            Bridge = false;
                            Tile = true;
                            Npc = false;
                            player.np.down = false;
                            next_position = Hit.transform.localPosition;
                        } else if (player.playercolor == 2) {
                            Bridge = false;
                            Tile = true;
                            Npc = false;
                            player.np.down = false;
                            next_position = Hit.transform.localPosition;
                        }
                    
                    } else if (Hit.collider.gameObject.tag == "Edge") {
                        compulsion = false;
                        Bridge = false;
                        Tile = false;
                        Npc = false;
                        player.np.down = false;
                    } else if (Hit.collider.gameObject.tag == "Npc") {
                        compulsion = false;
                        Bridge = false;
                        Tile = false;
                        Npc = true;
 						player.np.down = true;
                        npc_name = Hit.collider.gameObject.name;
                        NPC = Hit.collider.gameObject;
                    } else {
                        Tile = false;
                        Bridge = false;
                        Npc = false;
                        player.np.down = false;
                    }
                }
            } else {
                compulsion = false;
                Tile = false;
                Bridge = false;
                Npc = false;
                player.np.down = false;
            }
        }
    }

}
