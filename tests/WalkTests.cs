using UnityEngine;
using Xunit;
using static Player_Controller_script.COLOR;

public class WalkTests : StageHost
{
    string Sprite { get { return Player.GetComponent<UISpriteAnimation>().namePrefix; } }

    /// <summary>One tile per tap; a held arrow repeats over a tile and an I bridge and stops at the edge; a W bridge and a gap stop a normal player; the camera follows.</summary>
    [Fact]
    public void Walk()
    {
        PlayerPrefs.SetFloat("PROCESS", 1);
        BuildStage("3.FIRST_STAGE", 1);
        var start = new Vector3(-1408, -704, 0);
        TileAt(start); TileAt(start + Up); TileAt(start + Up * 2);
        TileAt(start + Up * 3, "IUpDownBridge"); TileAt(start + Up * 4, "Edge");
        TileAt(start + Up * 3 + Right, "WRightLeftBridge");
        Wake();
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.Equal(start + Up, PlayerAt);
        Assert.Equal("PlayerUR", Sprite);
        Hold(KeyCode.UpArrow, 2);
        Assert.Equal(start + Up * 3, PlayerAt);
        Hold(KeyCode.RightArrow, 0.2f);
        Hold(KeyCode.LeftArrow, 0.2f);
        Assert.Equal(start + Up * 3, PlayerAt);
        Hold(KeyCode.DownArrow, 0.2f);
        Assert.Equal(start + Up * 2, PlayerAt);
        Assert.Equal("PlayerDL", Sprite);
        Vector3 camera = MainCamera.transform.localPosition;
        Assert.Equal(PlayerAt.x, camera.x, 0);
        Assert.Equal(PlayerAt.y + 240, camera.y, 0);
    }

    /// <summary>The stage picks the walk sprites before the colour does.</summary>
    [Theory]
    [InlineData(-1, WHITE, "BPPlayer")]
    [InlineData(0, BLACK, "PPlayer")]
    [InlineData(1, WHITE, "WPlayer")]
    [InlineData(1, BLACK, "BPlayer")]
    public void SpritePrefix(int stage, Player_Controller_script.COLOR colour, string prefix)
    {
        BuildStage("3.FIRST_STAGE", stage);
        TileAt(Vector3.zero); TileAt(Up);
        Player.color_step = colour;
        Wake();
        Hold(KeyCode.UpArrow, 0.1f);
        Assert.Equal(prefix + "UR", Sprite);
        Hold(KeyCode.DownArrow, 0.1f);
        Assert.Equal(prefix + "DL", Sprite);
        Assert.Equal(Vector3.zero, PlayerAt);
    }

    /// <summary>On 6.FOURTH_STAGE a black dew turns the player black; what it leaves while black is deactivated, an I bridge first taking its colour.</summary>
    [Fact]
    public void DewColours()
    {
        PlayerPrefs.SetFloat("PROCESS", 4);
        BuildStage("6.FOURTH_STAGE", 5);
        var start = new Vector3(256, -128, 0);
        GameObject first = TileAt(start), dewTile = TileAt(start + Up);
        GameObject bridge = TileAt(start + Up * 2, "IUpDownBridge");
        TileAt(start + Up * 3);
        GameObject dew = Dew(dewTile.transform.localPosition.x, dewTile.transform.localPosition.y, "Black_dew");
        Wake();
        Hold(KeyCode.UpArrow, 0.1f);
        Assert.Equal(Player_Controller_script.COLOR.BLACK, Player.color_step);
        Assert.Equal(1, Player.Collected_dew);
        Assert.False(dew);
        Hold(KeyCode.UpArrow, 1.5f);
        Assert.Equal(start + Up * 3, PlayerAt);
        Assert.True(first.activeSelf);
        Assert.False(dewTile.activeSelf);
        Assert.False(bridge.activeSelf);
        Assert.Equal("BUpDownBridge", bridge.tag);
        Assert.Equal("BUpDownBridge", bridge.GetComponent<UISprite>().spriteName);
    }

    /// <summary>Normal plus a dew takes its colour, the same colour keeps it, the opposite returns to normal; every pickup counts and the dew goes.</summary>
    [Theory]
    [InlineData(NORMAL, 0, "White_dew", WHITE, 2)]
    [InlineData(WHITE, 2, "White_dew", WHITE, 2)]
    [InlineData(WHITE, 2, "Black_dew", NORMAL, 0)]
    [InlineData(BLACK, 1, "White_dew", NORMAL, 0)]
    [InlineData(BLACK, 1, "Black_dew", BLACK, 1)]
    public void DewColourRules(Player_Controller_script.COLOR from, int fromCode, string tag, Player_Controller_script.COLOR to, int toCode)
    {
        BuildStage("3.FIRST_STAGE", 1);
        TileAt(Vector3.zero); TileAt(Up);
        GameObject dew = Dew(Up.x, Up.y, tag);
        Player.color_step = from;
        Player.playercolor = fromCode;
        Wake();
        Hold(KeyCode.UpArrow, 0.1f);
        Assert.Equal(to, Player.color_step);
        Assert.Equal(toCode, Player.playercolor);
        Assert.Equal(1, Player.Collected_dew);
        Assert.False(dew);
    }

    /// <summary>Leaving an I bridge or a ReverseTile recolours it (a ReverseTile to the other colour); a normal player leaves it as it is.</summary>
    [Theory]
    [InlineData("IUpDownBridge", 2, "WUpDownBridge", "WUpDownBridge")]
    [InlineData("IRightLeftBridge", 1, "BRightLeftBridge", "BRightLeftBridge")]
    [InlineData("IRightLeftBridge", 2, "WRightLeftBridge", "WRightLeftBridge")]
    [InlineData("ICrossBridge", 0, "ICrossBridge", null)]
    [InlineData("ICrossBridge", 1, "BCrossBridge", "B_cross")]
    [InlineData("ICrossBridge", 2, "WCrossBridge", "W_cross")]
    [InlineData("ReverseTile", 1, "WCrossBridge", "W_cross")]
    [InlineData("ReverseTile", 2, "BCrossBridge", "B_cross")]
    public void LeavingRecolours(string tag, int colour, string newTag, string sprite)
    {
        bool across = tag.Contains("RightLeft");
        Vector3 step = across ? Right : Up;
        BuildStage("3.FIRST_STAGE", 1);
        TileAt(Vector3.zero); TileAt(step * 2);
        GameObject bridge = TileAt(step, tag);
        Player.playercolor = colour;
        Wake();
        Hold(across ? KeyCode.RightArrow : KeyCode.UpArrow, 1);
        Assert.Equal(step * 2, PlayerAt);
        Assert.Equal(newTag, bridge.tag);
        Assert.Equal(sprite, bridge.GetComponent<UISprite>().spriteName);
    }

    /// <summary>At 1600x900 both cameras fit at 1.01; Tab pans to the overview and eases out to 1.75x, Tab again eases back after the player.</summary>
    [Fact]
    public void CameraFit()
    {
        Screen.SetResolution(1600, 900, false);
        PlayerPrefs.SetFloat("PROCESS", 2);
        BuildStage("4.SECOND_STAGE", 2);
        Wake();
        Assert.Equal(1.01f, MainCamera.orthographicSize, 4);
        Assert.Equal(1.01f, CameraManager.m_pCam[1].orthographicSize, 4);
        Tap(KeyCode.Tab);
        Engine.Seconds(6);
        Assert.Equal(1, CameraManager.stats);
        Assert.Equal(1.01f * 1.75f, MainCamera.orthographicSize, 4);
        Assert.Equal(new Vector3(335, 395, 0), MainCamera.transform.localPosition);
        Tap(KeyCode.Tab);
        Assert.Equal(0, CameraManager.stats);
        float x = MainCamera.transform.localPosition.x;
        Assert.InRange(x, -768 + 1, 335 - 1);
        Engine.Seconds(6);
        Assert.Equal(1.01f, MainCamera.orthographicSize, 4);
        Assert.Equal(240, MainCamera.transform.localPosition.y, 2);
        Assert.Equal(-768, MainCamera.transform.localPosition.x, 2);
    }
}
