using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests : StageHost
{
    static string ActiveScene => SceneManager.GetActiveScene().name;

    static float Process => PlayerPrefs.GetFloat("PROCESS");

    /// <summary>A stage scene with the Clear_manager the stage scenes hold; the caller adds its tiles and wakes it.</summary>
    void Stage(string scene, int stage)
    {
        BuildStage(scene, stage);
        Add<Clear_manager>(Make("Clear_manager", SceneRoot));
    }

    /// <summary>The elevator screen of the active scene: picture and number sprite names, "" once cleared.</summary>
    static string Floor()
    {
        UI2DSprite picture = Add<UI2DSprite>(Make("Picture"));
        UI2DSprite number = Add<UI2DSprite>(Make("Number"));
        picture.sprite2D = number.sprite2D = new Sprite("Old");
        Add<Base_08_To_01_Manager>(Make("Base_08_To_01_Manager"));
        return picture.sprite2D?.name + number.sprite2D?.name;
    }

    /// <summary>
    /// One stage's PROCESS chain: R reloads the stage's scene; its entry value places the player and
    /// zeroes the dews; Last_Tile saves its end value behind the dissolve; both elevator screens show
    /// the floor for that value; Go_Stage opens the next stage (none after the last).
    /// </summary>
    [Theory]
    [InlineData(1, "3.FIRST_STAGE", 1f, -1408, -704, 1.4f, "P7N2", "P8N1", 2f, "4.SECOND_STAGE")]
    [InlineData(2, "4.SECOND_STAGE", 2f, -768, 0, 2.41f, "P6N3", "P7N2", 2.5f, "11.SECOND_ADD_STAGE")]
    [InlineData(3, "11.SECOND_ADD_STAGE", 2.5f, 2560, -256, 2.99f, "P5N4", "P6N3", 3f, "5.THIRD_STAGE")]
    [InlineData(4, "5.THIRD_STAGE", 3f, -128, 64, 3.7f, "P4N5", "P5N4", 4f, "6.FOURTH_STAGE")]
    [InlineData(5, "6.FOURTH_STAGE", 4f, 256, -128, 4.8f, "P3N6", "P4N5", 5f, "7.FIFTH_STAGE")]
    [InlineData(6, "7.FIFTH_STAGE", 5f, -256, 128, 5.9f, "P2N7", "P3N6", 6f, "8.SIXTH_STAGE")]
    [InlineData(7, "8.SIXTH_STAGE", 6f, 0, 0, 6.8f, "P1N8", "P2N7", 7f, "9.SEVENTH_STAGE")]
    [InlineData(8, "9.SEVENTH_STAGE", 7f, 0, 0, 7.99f, "", "P1N8", 7.99f, "ELEVATOR")]
    public void ProcessChain(int stage, string scene, float entry, float x, float y, float end,
        string elevatorFloor, string ver2Floor, float next, string nextScene)
    {
        Stage(scene, stage);
        Wake();
        Tap(KeyCode.R);
        Assert.Equal(scene, ActiveScene);
        Assert.False(Player);

        PlayerPrefs.SetFloat("PROCESS", entry);
        PlayerPrefs.SetInt("COLLECTED_DEW", 9);
        Stage(scene, stage);
        Tile(x, y);
        Tile(x + 128, y + 64, "Tile", "Last_Tile");
        Wake();
        Assert.Equal(new Vector3(x, y, 0), PlayerAt);
        Assert.Equal(0, PlayerPrefs.GetInt("COLLECTED_DEW"));
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.True(Dissolve.activeSelf);
        Assert.Equal(scene, ActiveScene);
        Engine.Seconds(1);
        Assert.Equal(end, Process);
        Assert.Equal("PROCESS_SCENE", ActiveScene);

        EnterScene("BASE_08_TO_01_VER2");
        Assert.Equal(ver2Floor, Floor());
        Stage("ELEVATOR", 0);
        Wake();
        Assert.Equal(elevatorFloor, Floor());
        PlayerPrefs.SetInt("COLLECTED_DEW", 9);
        GameManager.Go_Stage();
        Engine.Seconds(2);
        Assert.Equal(nextScene, ActiveScene);
        Assert.Equal(next, Process);
        Assert.Equal(next == end ? 9 : 0, PlayerPrefs.GetInt("COLLECTED_DEW"));
    }

    /// <summary>The first ride (PROCESS 0.5) shows B8 in ELEVATOR; the same value matches nothing in BASE_08_TO_01_VER2.</summary>
    [Fact]
    public void ElevatorFloorDisplay()
    {
        PlayerPrefs.SetFloat("PROCESS", 0.5f);
        EnterScene("ELEVATOR");
        Assert.Equal("P8N1", Floor());
        EnterScene("BASE_08_TO_01_VER2");
        Assert.Equal("", Floor());
    }

    /// <summary>Dissolve buttons load their scene after 1.5 s; Go_BASE_09 only leaves the gallery (PROCESS 0.25).</summary>
    [Theory]
    [InlineData("Go_Gallery", 3f, 0.25f, "GALLERY")]
    [InlineData("Go_BASE_09", 0.25f, 0.5f, "BASE_09")]
    [InlineData("Go_BASE_09", 3f, 3f, "Stage")]
    [InlineData("Go_ELEVATOR", 3f, 3f, "ELEVATOR")]
    [InlineData("GoEnding", 3f, 3f, "ENDING")]
    public void SceneButtons(string button, float from, float to, string scene)
    {
        PlayerPrefs.SetFloat("PROCESS", from);
        Stage("Stage", 0);
        Wake();
        typeof(Game_manager_script).GetMethod(button).Invoke(GameManager, null);
        Engine.Seconds(1.4f);
        Assert.Equal(scene != "Stage", Dissolve.activeSelf);
        Assert.Equal("Stage", ActiveScene);
        Engine.Seconds(0.2f);
        Assert.Equal(scene, ActiveScene);
        Assert.Equal(to, Process);
    }

    [Fact]
    public void GoCreditsSlamsTheDoorThenLoadsCredits()
    {
        Stage("ENDING", 9);
        Wake();
        GameManager.GoCredits();
        Assert.Equal(1, PlayerPrefs.GetInt("ISENDING"));
        Assert.True(Dissolve.activeSelf);
        Engine.Seconds(2.9f);
        Assert.Null(Sfx_manager_script_2.Instance.source.clip);
        Engine.Seconds(0.2f);
        Assert.Equal("DoorSlam", Sfx_manager_script_2.Instance.source.clip.name);
        Assert.Equal("ENDING", ActiveScene);
        Engine.Seconds(2);
        Assert.Equal("CREDITS", ActiveScene);
    }

    /// <summary>Typewriter speed by language, faster outside the stages (STAGE -1, 0, 9); other languages keep the default.</summary>
    [Theory]
    [InlineData("한국어", -1, 21)]
    [InlineData("한국어", 3, 15)]
    [InlineData("ENGLISH", 0, 40)]
    [InlineData("ENGLISH", 8, 22)]
    [InlineData("中文", 9, 12)]
    [InlineData("中文", 1, 10)]
    [InlineData("日本語", 9, 20)]
    public void TypewriterSpeedPerLanguage(string language, int stage, int charsPerSecond)
    {
        Localization.language = language;
        BuildStage("Stage", stage);
        TypewriterEffect typewriter = Add<TypewriterEffect>(Make("Balloon", Root));
        Wake();
        Assert.Equal(charsPerSecond, typewriter.charsPerSecond);
    }
}
