using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests : StageHost
{
    /// <summary>A movable dew of the control stages, with its four probes.</summary>
    GameObject Piece(Vector3 cell, string tag, int colour)
    {
        GameObject dew = Dew(cell.x, cell.y, tag);
        Add<Dew_5_stage_script>(dew).playercolor = colour;
        Add<Dew_ray_up>(Make("Ray_up", dew));
        Add<Dew_ray_down>(Make("Ray_down", dew));
        Add<Dew_ray_left>(Make("Ray_left", dew));
        Add<Dew_ray_right>(Make("Ray_right", dew));
        return dew;
    }

    /// <summary>7.FIFTH_STAGE (stage 6, PROCESS 5) with its clear and control managers; the player starts at (-256, 128).</summary>
    Vector3 FifthStage()
    {
        PlayerPrefs.SetFloat("PROCESS", 5);
        BuildStage("7.FIFTH_STAGE", 6);
        Add<Clear_manager>(Make("Clear_manager", SceneRoot)).non_complate_map_text = Add<UILabel>(Make("Map_text", Root));
        Add<Control_manager_script>(Make("Control_manager", SceneRoot));
        var start = new Vector3(-256, 128, 0);
        TileAt(start);
        return start;
    }

    static Vector3 At(GameObject go) { return go.transform.localPosition; }

    /// <summary>On the control tile, black after its dew, Tab gives control: a held arrow moves the white dews one tile together, an arrow before they land is ignored, the next one is taken.</summary>
    [Fact]
    public void ControlTileMovesOtherColourDews()
    {
        Vector3 start = FifthStage();
        TileAt(start + Up, "Tile", "Control_tile");
        Piece(start + Up, "Black_dew", 1);
        var cells = new[] { new Vector3(512, -256, 0), new Vector3(768, -384, 0), new Vector3(256, -512, 0) };
        foreach (Vector3 cell in cells)
        {
            TileAt(cell); TileAt(cell + Up); TileAt(cell + Right); TileAt(cell + Up + Right);
        }
        GameObject[] whites = { Piece(cells[0], "White_dew", 2), Piece(cells[1], "White_test_dew", 2) };
        GameObject black = Piece(cells[2], "Black_dew", 1);
        Wake();
        Hold(KeyCode.UpArrow, 0.1f);
        Assert.Equal(Player_Controller_script.COLOR.BLACK, Player.color_step);
        Tap(KeyCode.Tab);
        Assert.True(Player.control_possible);
        Assert.Equal(1, CameraManager.stats);
        Hold(KeyCode.UpArrow, 0.1f, 0.1f);
        Hold(KeyCode.RightArrow, 0.1f);
        Assert.Equal(new[] { cells[0] + Up, cells[1] + Up }, whites.Select(At));
        Assert.Equal(cells[2], At(black));
        Assert.Equal(start + Up, PlayerAt);
        Hold(KeyCode.RightArrow, 0.1f);
        Assert.Equal(new[] { cells[0] + Up + Right, cells[1] + Up + Right }, whites.Select(At));
        Tap(KeyCode.Tab);
        Assert.False(Player.control_possible);
        Assert.Equal(0, CameraManager.stats);
    }

    /// <summary>A player of no colour on the control tile moves the dews of both colours.</summary>
    [Fact]
    public void NormalPlayerMovesBothColours()
    {
        Vector3 start = FifthStage();
        TileAt(start, "Tile", "Control_tile");
        var cells = new[] { new Vector3(512, -256, 0), new Vector3(768, -384, 0) };
        foreach (Vector3 cell in cells) TileAt(cell + Up);
        GameObject[] dews = { Piece(cells[0], "White_dew", 2), Piece(cells[1], "Black_test_dew", 1) };
        Wake();
        Tap(KeyCode.Tab);
        Hold(KeyCode.UpArrow, 0.1f);
        Assert.Equal(new[] { cells[0] + Up, cells[1] + Up }, dews.Select(At));
    }

    /// <summary>A scene without the test dew of the colour to move still moves the dews, press after press.</summary>
    [Fact]
    public void ControlWithoutTestDew()
    {
        Vector3 start = FifthStage();
        TileAt(start, "Tile", "Control_tile");
        Vector3 cell = new Vector3(512, -256, 0);
        TileAt(cell + Up); TileAt(cell + Up * 2);
        GameObject dew = Piece(cell, "Black_dew", 1);
        Player.color_step = Player_Controller_script.COLOR.WHITE;
        Wake();
        Tap(KeyCode.Tab);
        Hold(KeyCode.UpArrow, 0.1f);
        Hold(KeyCode.UpArrow, 0.1f);
        Assert.Equal(cell + Up * 2, At(dew));
    }

    /// <summary>CC flips the unused dews' colours; a room clear then destroys the used dews it collects and saves the next room.</summary>
    [Fact]
    public void ColourChangeAndRoomClear()
    {
        Vector3 start = FifthStage();
        for (int i = 1; i <= 4; i++) TileAt(start + Up * i);
        GameObject used = Piece(start + Up, "Black_dew", 1);
        GameObject cc = Dew(start.x + Up.x * 2, start.y + Up.y * 2, null);
        cc.name = "CC";
        Make("Shadow", cc);
        var tween = Add<TweenPosition>(cc);
        tween.from = tween.to = At(cc);
        tween.enabled = false;
        Piece(start + Up * 3, "Black_dew", 1);
        Piece(start + Up * 4, "Black_dew", 1);
        GameObject spare = Piece(new Vector3(1024, 0, 0), "White_dew", 2);
        GameObject test = Piece(new Vector3(1280, 0, 0), "Black_test_dew", 1);
        Wake();
        Hold(KeyCode.UpArrow, 3);
        Assert.Equal(start + Up * 4, PlayerAt);
        Assert.False(cc);
        Assert.Equal("Black_dew", spare.tag);
        Assert.Equal("CCWB", spare.GetComponent<UISpriteAnimation>().namePrefix);
        Assert.Equal(Player_Controller_script.COLOR.WHITE, Player.color_step);
        Assert.Equal(3, Player.Collected_dew);
        Assert.True(used);
        GameObject.Find("Clear_manager").GetComponent<Clear_manager>().Clear_Room();
        Engine.Frame();
        Assert.False(used);
        Assert.True(spare);
        Assert.True(test);
        Assert.Equal(5.1f, PlayerPrefs.GetFloat("PROCESS"));
    }

    /// <summary>On stage 4 one tap slides the player on until a dew stops it; the next slides to the edge.</summary>
    [Fact]
    public void ForcedSlide()
    {
        PlayerPrefs.SetFloat("PROCESS", 3);
        BuildStage("5.THIRD_STAGE", 4);
        var start = new Vector3(-128, 64, 0);
        for (int i = 0; i <= 4; i++) TileAt(start + Up * i);
        TileAt(start + Up * 5, "Edge");
        Dew(start.x + Up.x * 2, start.y + Up.y * 2, "White_dew");
        Wake();
        Tap(KeyCode.UpArrow);
        Engine.Seconds(3);
        Assert.Equal(start + Up * 2, PlayerAt);
        Assert.Equal(Player_Controller_script.COLOR.WHITE, Player.color_step);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(3);
        Assert.Equal(start + Up * 4, PlayerAt);
    }

    /// <summary>
    /// What each player sensor and dew probe finds in its neighbouring cell: up/down take UpDown bridges,
    /// left/right RightLeft ones, all take Cross ones; black takes only B bridges, white only W, anyone I;
    /// a ReverseTile takes a coloured piece only; a tile two cells away is out of reach.
    /// </summary>
    [Theory]
    [InlineData("BAxis", 1, true)]
    [InlineData("BAxis", 2, false)]
    [InlineData("WAxis", 2, true)]
    [InlineData("WAxis", 1, false)]
    [InlineData("IAxis", 0, true)]
    [InlineData("IOff", 0, false)]
    [InlineData("BCross", 1, true)]
    [InlineData("BCross", 2, false)]
    [InlineData("WCross", 2, true)]
    [InlineData("WCross", 1, false)]
    [InlineData("ICross", 0, true)]
    [InlineData("ReverseTile", 0, false)]
    [InlineData("ReverseTile", 1, true)]
    [InlineData("ReverseTile", 2, true)]
    [InlineData("Far", 0, false)]
    public void SensorsReadTheNeighbourCell(string cell, int colour, bool enterable)
    {
        BuildStage("3.FIRST_STAGE", 1);
        var dewCell = new Vector3(1024, 0, 0);
        foreach (Vector3 centre in new[] { Vector3.zero, dewCell })
        {
            foreach (Vector3 step in new[] { Up, Down, Left, Right })
            {
                bool vertical = step.x * step.y > 0;
                string axis = vertical == (cell[1..] == "Axis") ? "UpDownBridge" : "RightLeftBridge";
                string tag = cell == "Far" ? "Tile" : cell == "ReverseTile" ? cell : cell[0] + (cell.EndsWith("Cross") ? "CrossBridge" : axis);
                TileAt(centre + step * (cell == "Far" ? 2 : 1), tag);
            }
        }
        var dew = Piece(dewCell, "White_dew", colour).GetComponent<Dew_5_stage_script>();
        Player.playercolor = colour;
        Wake();
        Engine.Frame();
        var p = Player;
        bool[] found =
        {
            p.ray_up.Tile || p.ray_up.Bridge, p.ray_down.Tile || p.ray_down.Bridge,
            p.ray_left.Tile || p.ray_left.Bridge, p.ray_right.Tile || p.ray_right.Bridge,
            dew.ray_up.Tile || dew.ray_up.Bridge, dew.ray_down.Tile || dew.ray_down.Bridge,
            dew.ray_left.Tile || dew.ray_left.Bridge, dew.ray_right.Tile || dew.ray_right.Bridge,
        };
        Assert.Equal(Enumerable.Repeat(enterable, 8), found);
    }
}
