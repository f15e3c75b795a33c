/*
 * Tests the room-clear flow of the stage scenes using the StageHost helpers. Each test first saves
 * a starting PROCESS, and one also saves Countdown, in PlayerPrefs. It then builds a stage and its
 * managers, places tiles, dews and clear blocks, calls Wake, and drives the scene with Tap and
 * Engine.Seconds. Finally it checks sprites, colliders, sounds, the countdown label and the saved
 * preferences.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ClearTests : StageHost
{
    /// <summary>A room's clear block as the stage scenes place it: hidden, its tweens and collider off.</summary>
    Clear_bloack_script Block(float x, float y, int goal, float process, UILabel countdownLabel = null)
    {
        GameObject block = Make("Clear_block", Root, null, x, y);
        Add<UISprite>(block);
        // Both tweens and the collider start disabled. ClearBlockRisesAndClearsTheRoom relies on
        // this, since it expects the collider to come on only after the block has settled at its
        // place.
        Add<TweenPosition>(block).enabled = false;
        Add<TweenAlpha>(block).enabled = false;
        CircleCollider2D collider = Add<CircleCollider2D>(block);
        // A radius of 20 before the transform's scale, so a player stepping onto the block's cell
        // lands inside it.
        collider.radius = 20;
        collider.enabled = false;
        // goal and process are read back by the tests. process is the PROCESS value expected in
        // PlayerPrefs once this block clears the room, so 2.1 here is checked as 2.1 later.
        Clear_bloack_script script = Add<Clear_bloack_script>(block);
        script.goal = goal;
        script.process = process;
        script.frist_block = true;
        script.countdownLabel = countdownLabel;
        return script;
    }

    /// <summary>Stage 2's first room: the player steps from its start onto a dew, the room's block waits one tile further.</summary>
    Clear_bloack_script FirstRoom(string dewTag)
    {
        // PROCESS 2 puts the save at stage 2's entry. The ClearRoom theory shows that the first
        // clear from 2 saves "2.1 4".
        PlayerPrefs.SetFloat("PROCESS", 2);
        BuildStage("4.SECOND_STAGE", 2);
        Add<Clear_manager>(Make("Clear_manager", SceneRoot));
        // The cells go up in steps of (128, 64): start (-768, 0), dew (-640, 64), block (-512,
        // 128). One UpArrow tap therefore reaches the dew, and a second one reaches the block.
        Tile(-768, 0); Tile(-640, 64); Tile(-512, 128);
        Dew(-640, 64, dewTag);
        Clear_bloack_script block = Block(-512, 128, 1, 2.1f);
        Wake();
        Tap(KeyCode.UpArrow);
        // 0.8 s is short enough that callers still see the block mid-rise, below y 128.
        Engine.Seconds(0.8f);
        return block;
    }

    [Fact]
    public void ClearBlockRisesAndClearsTheRoom()
    {
        Clear_bloack_script block = FirstRoom("White_dew");
        AudioSource sfx = Sfx_manager_script.Instance.source;
        Assert.Equal("Clear_tile", sfx.clip.name);
        Assert.True(sfx.isPlaying);
        Assert.True(block.GetComponent<UISprite>().enabled);
        Assert.True(block.transform.localPosition.y < 128);
        Assert.False(block.GetComponent<CircleCollider2D>().enabled);

        // One more second lets the block reach (-512, 128) exactly and turn its collider on, so
        // the next step can hit it.
        Engine.Seconds(1);
        Assert.Equal(new Vector3(-512, 128, 0), block.transform.localPosition);
        Assert.True(block.GetComponent<CircleCollider2D>().enabled);

        // The second tap moves the player onto the block, and the asserts below read what the
        // clear saved.
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.Equal(2.1f, PlayerPrefs.GetFloat("PROCESS"));
        // COLLECTED_DEW 4 agrees with the ClearRoom theory's first room of stage 2 ("2.1 4").
        Assert.Equal(4, PlayerPrefs.GetInt("COLLECTED_DEW"));
        Assert.Equal(1024, PlayerPrefs.GetFloat("PLAYER_X_POSITION"));
        Assert.Equal(640, PlayerPrefs.GetFloat("PLAYER_Y_POSITION"));
        Assert.Equal(1020, PlayerPrefs.GetFloat("CAMERA_X_POSITION"));
        Assert.Equal(1130, PlayerPrefs.GetFloat("CAMERA_Y_POSITION"));
        // The saved camera coordinates must equal Player.Camera_next_position.
        Assert.Equal(new Vector3(1020, 1130, 0), Player.Camera_next_position);
    }

    [Fact]
    public void WrongColourAtGoalPlaysGameOver()
    {
        // The same room entered after a Black_dew instead of a White_dew: the second sound manager
        // plays Game_Over and the block's sprite stays hidden.
        Clear_bloack_script block = FirstRoom("Black_dew");
        AudioSource sfx2 = Sfx_manager_script_2.Instance.source;
        Assert.Equal("Game_Over", sfx2.clip.name);
        Assert.True(sfx2.isPlaying);
        Assert.False(block.GetComponent<UISprite>().enabled);
    }

    /// <summary>Each call clears one room: "PROCESS COLLECTED_DEW" saved after each; a stage's last room keeps both.</summary>
    [Theory]
    [InlineData(1f, "1.1 2,1.2 5,1.3 10,1.3 10")]
    [InlineData(2f, "2.1 4,2.2 14,2.3 21,2.4 28,2.4 28")]
    [InlineData(2.5f, "2.6 3,2.7 8,2.8 15,2.9 23,2.9 23")]
    [InlineData(3f, "3.1 4,3.2 10,3.3 16,3.4 26,3.5 36,3.6 44,3.6 44")]
    [InlineData(4f, "4.1 4,4.2 10,4.3 18,4.4 32,4.5 39,4.6 51,4.7 56,4.7 56")]
    [InlineData(5f, "5.1 2,5.2 4,5.3 6,5.4 20,5.5 24,5.6 30,5.7 37,5.8 48,5.8 48")]
    [InlineData(6f, "6.1 3,6.2 7,6.3 14,6.4 22,6.5 27,6.6 36,6.7 41,6.7 41")]
    [InlineData(7f, "7.1 2,7.2 9,7.3 15,7.4 23,7.5 30,7.6 37,7.7 42,7.8 49,7.9 55,7.91 64,7.91 64")]
    public void ClearRoomWalksTheStagesRooms(float entry, string rooms)
    {
        // Each InlineData row gives the entry PROCESS and, for each Clear_Room call, the pair
        // saved after it. With entry 1 the calls save 1.1 2, 1.2 5, then 1.3 10 twice, because the
        // final call is made in the stage's last room.
        PlayerPrefs.SetFloat("PROCESS", entry);
        BuildStage("Rooms", 0);
        Clear_manager clearManager = Add<Clear_manager>(Make("Clear_manager", SceneRoot));
        Add<Control_manager_script>(Make("Control_manager", SceneRoot));
        Add<Dew_5_stage_script>(Dew(3000, 3000, "Black_test_dew"));
        Wake();
        // The colour is set after Wake, so every Clear_Room call in the loop sees a WHITE player.
        Player.color_step = Player_Controller_script.COLOR.WHITE;
        foreach (string room in rooms.Split(','))
        {
            clearManager.Clear_Room();
            string[] saved = room.Split(' ');
            // Both the expected and the saved value go through float parsing, so 7.91 compares bit
            // for bit with the value Clear_Room stored.
            Assert.Equal(float.Parse(saved[0], CultureInfo.InvariantCulture), PlayerPrefs.GetFloat("PROCESS"));
            Assert.Equal(int.Parse(saved[1]), PlayerPrefs.GetInt("COLLECTED_DEW"));
        }
    }

    /// <summary>
    /// A timed room of 9.SEVENTH_STAGE with 2 moves: a blocked move is free; the goal (1 dew) reached in
    /// time makes the room's ClearCheck block clear, so running out shows Success, else Fail.
    /// </summary>
    [Theory]
    [InlineData(1, "Success")]
    [InlineData(2, "Fail")]
    public void CountdownEndsInSuccessOrFail(int goal, string result)
    {
        PlayerPrefs.SetFloat("PROCESS", 7.6f);
        PlayerPrefs.SetInt("Countdown", 2);
        BuildStage("9.SEVENTH_STAGE", 8);
        Add<Clear_manager>(Make("Clear_manager", SceneRoot));
        Add<Control_manager_script>(Make("Control_manager", SceneRoot));
        Tile(0, 0); Tile(128, 64); Tile(256, 128); Tile(384, 192);
        // The room's only dew sits on the second tile (128, 64), so the first UpArrow collects it.
        Add<Dew_5_stage_script>(Dew(128, 64, "White_dew"));
        UILabel label = Add<UILabel>(Make("CountdownNumber", Root));
        Player.CountdownNumber = label;
        // The block is placed at (-1000, -1000), away from every tile, so the player never steps
        // on it. It serves only as the room's ClearCheck entry, whose goal is compared with the
        // dews collected.
        Player.ClearCheck = new[] { Block(-1000, -1000, goal, 7.7f, label).gameObject };
        Wake();
        Assert.Equal("2", label.text);
        Assert.Equal(Color.red, label.color);

        // No tile lies to the left of (0, 0), so this move is blocked and the label stays at 2.
        Tap(KeyCode.LeftArrow);
        Engine.Seconds(1);
        Assert.Equal("2", label.text);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        // The step onto the dew costs one move: 2 becomes 1.
        Assert.Equal("1", label.text);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        // After the counted moves are spent, the label shows the result. A goal of 1 is met by the
        // one dew, so it reads Success; a goal of 2 is not met, so it reads Fail.
        Assert.Equal(result, label.text);
    }
}
