using UnityEngine;

/// <summary>
/// Builds a stage scene as the stage scenes hold it: the UI root with the cameras, tiles and the
/// player with its four sensors, the camera manager and the game manager. A test adds its own
/// tiles and objects, then wakes the scene.
/// </summary>
public abstract class StageHost : Host
{
    /// <summary>One cell in each arrow's direction on the isometric board.</summary>
    protected static readonly Vector3 Up = new Vector3(128, 64, 0), Down = new Vector3(-128, -64, 0),
        Left = new Vector3(-128, 64, 0), Right = new Vector3(128, -64, 0);

    protected GameObject SceneRoot, Root, Dissolve;
    protected Player_Controller_script Player;
    protected Camera MainCamera;
    protected Camera_manager_script CameraManager;
    protected Game_manager_script GameManager;

    protected void BuildStage(string scene, int stage)
    {
        Audio();
        EnterScene(scene);
        SceneRoot = Make("Scene");
        SceneRoot.SetActive(false);
        Root = Make("UI Root", SceneRoot, "UI_ROOT");
        Add<UIRoot>(Root);

        GameObject camera = Make("Camera", Root);
        MainCamera = Add<Camera>(camera);
        Camera_Chasing chase = Add<Camera_Chasing>(camera);
        CameraManager = Add<Camera_manager_script>(Make("Camera_manager", SceneRoot));
        CameraManager.m_pCam = new[] { MainCamera, Add<Camera>(Make("UI_Camera", Root)) };

        GameManager = Add<Game_manager_script>(Make("GameManager", SceneRoot));
        Dissolve = Make("Dissolve", Root);
        Dissolve.SetActive(false);
        GameManager.Dissolve_window = Dissolve;

        GameObject player = Make("Player", Root, "Player");
        Add<UISprite>(player);
        Add<UISpriteAnimation>(player);
        Add<CircleCollider2D>(player).radius = 20;
        Player = Add<Player_Controller_script>(player);
        Player.STAGE = stage;
        Player.Main_camera = MainCamera;
        Add<Player_raychast2D_up>(Make("Ray_up", player));
        Add<Player_raychast2D_down>(Make("Ray_down", player));
        Add<Player_raychast2D_left>(Make("Ray_left", player));
        Add<Player_raychast2D_right>(Make("Ray_right", player));
        chase.Player = player.transform;
    }

    /// <summary>A tile, bridge or other board piece: a box the size of most of a 128x64 cell.</summary>
    protected GameObject Tile(float x, float y, string tag = "Tile", string name = null)
    {
        GameObject tile = Make(name ?? tag, Root, tag, x, y);
        Add<BoxCollider2D>(tile).size = new Vector2(100, 50);
        Add<UISprite>(tile);
        return tile;
    }

    protected GameObject TileAt(Vector3 cell, string tag = "Tile", string name = null) { return Tile(cell.x, cell.y, tag, name); }

    /// <summary>Holds an arrow for a while, then lets the scene run on after it is released.</summary>
    protected void Hold(KeyCode key, float seconds, float after = 1)
    {
        Input.PressKey(key);
        Engine.Seconds(seconds);
        Input.ReleaseKey(key);
        Engine.Seconds(after);
    }

    /// <summary>A dew lying on the board, as the dew stages place them.</summary>
    protected GameObject Dew(float x, float y, string tag)
    {
        GameObject dew = Make(tag, Root, tag, x, y);
        Add<CircleCollider2D>(dew).radius = 20;
        Add<UISprite>(dew);
        Add<UISpriteAnimation>(dew);
        return dew;
    }

    /// <summary>Activates the scene as a load does, then runs its first frame.</summary>
    protected void Wake()
    {
        SceneRoot.SetActive(true);
        Engine.Frame();
    }

    protected Vector3 PlayerAt { get { return Player.transform.localPosition; } }
}
