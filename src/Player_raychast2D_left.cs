using UnityEngine;

public class Player_raychast2D_left : MonoBehaviour {

    /// <summary>
    /// True after a "Tile" hit, or a "ReverseTile" hit for colours 1 and 2. Every other outcome
    /// clears it, except a ReverseTile hit with a colour outside 0 to 2.
    /// </summary>
    public bool Tile;
    /// <summary>
    /// Set for an accepted bridge. A later "Tile" hit sets Tile without clearing this.
    /// </summary>
    public bool Bridge;
    /// <summary>
    /// Only ever assigned false in this class. Several branches (Tile, accepted bridges,
    /// ReverseTile, unknown tag) skip it entirely.
    /// </summary>
    public bool compulsion ;
	public bool Npc;
	/// <summary>
	/// Written only when an Npc is hit and never reset. These fields therefore keep pointing at the
	/// last NPC found to the left.
	/// </summary>
	public GameObject NPC;
	public string npc_name;

    /// <summary>
    /// Cached from the parent and used only for the reach guard's x comparison.
    /// </summary>
    Transform Player_Transform;
    private Player_Controller_script player;
    /// <summary>
    /// Copied from the hit object's localPosition on accepted tiles and bridges. Blocked results
    /// leave the previous value in place.
    /// </summary>
    public Vector3 next_position;
    

    /// <summary>
    /// Caches the player's controller and Transform from the parent. Update dereferences player
    /// straight away, so the parent must carry Player_Controller_script.
    /// </summary>
    void Start() {
        player = transform.parent.GetComponent<Player_Controller_script>();
        Player_Transform = transform.parent.GetComponent<Transform>();
    }

    void Update() {
        // Nothing is probed while a step is in progress, so during a move the flags stay as they
        // were when the player was last idle.
        if (player.step == Player_Controller_script.STEP.NONE) {
            // The target is the absolute world point (-128, 64, 0), from -64 * 2 and 32 * 2.
            RaycastHit2D Hit = Physics2D.Linecast(transform.position, new Vector3(-64 * 2.0f, 32 * 2.0f, 0));
            if (Hit) {
                // Reach guard on the hit's x offset to the left of the player. With the player at
                // x 100 and a hit at x -50, the gap is 150 > 135, so the hit is ignored and all
                // flags are cleared. A hit at x 0 gives 100 and is classified by tag.
                if (Player_Transform.localPosition.x - Hit.transform.localPosition.x > 135.0f) {
                    Bridge = false;
                    Tile = false;
                    Npc = false;
                    player.np.left = false;
                    compulsion = false;
                } else {
                    // A plain tile is walkable for every colour. Only Tile, Npc, np.left and
                    // next_position are written.
                    if (Hit.collider.gameObject.tag == "Tile") {
                        Tile = true;
                        Npc = false;
                        player.np.left = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "BRightLeftBridge") {
                        if (player.playercolor == 1) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "BCrossBridge") {
                        if (player.playercolor == 1) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "WRightLeftBridge") {
                        if (player.playercolor == 2) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "WCrossBridge") {
                        if (player.playercolor == 2) {
                            Bridge = true;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                            next_position = Hit.transform.localPosition;
                        } else {
                            compulsion = false;
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                        }
                    } else if (Hit.collider.gameObject.tag == "IRightLeftBridge") {
                        Bridge = true;
                        Tile = false;
                        Npc = false;
                        player.np.left = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "ICrossBridge") {
                        Bridge = true;
                        Tile = false;
                        Npc = false;
                        player.np.left = false;
                        next_position = Hit.transform.localPosition;
                    } else if (Hit.collider.gameObject.tag == "ReverseTile") {
                        if (player.playercolor == 0) {
                            Bridge = false;
                            Tile = false;
                            Npc = false;
                            player.np.left = false;
                            next_position = Hit.transform.localPosition;
                        } else if (player.playercolor == 1) {
                            Bridge = false;
                            Tile = true;
                            Npc = false;
                            player.np.left = false;
                            next_position = Hit.transform.localPosition;
                        } else if (player.playercolor == 2) {
                            Bridge = false;
                            Tile = true;
                            Npc = false;
                            player.np.left = false;
                            next_position = Hit.transform.localPosition;
                        }

                    } else if (Hit.collider.gameObject.tag == "Edge") {
                        compulsion = false;
                        Bridge = false;
                        Tile = false;
                        Npc = false;
                        player.np.left = false;
                    } else if (Hit.collider.gameObject.tag == "Npc") {
                        compulsion = false;
                        Bridge = false;
                        Tile = false;
                        Npc = true;
						player.np.left = true;
                        npc_name = Hit.collider.gameObject.name;
                        NPC = Hit.collider.gameObject;
                    } else {
                        Tile = false;
                        Bridge = false;
                        Npc = false;
                        player.np.left = false;
                    }
                }
            } else {
                compulsion = false;
                Tile = false;
                Bridge = false;
                Npc = false;
                player.np.left = false;
            }
        }
    }
}
