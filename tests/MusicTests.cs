/*
 * Checks which track the music player holds as scenes load in turn, from the main menu through
 * loading and the stages to the ending. It also checks which track the basement and elevator
 * scenes pick from PROCESS and the track already playing. EnterWithOptions loads a scene together
 * with the options object it holds.
 */
using UnityEngine;
using Xunit;

public class MusicTests : Host
{
    /// <summary>Main menu, the loading scene, then stages: a 2 s silent gap before each new chapter track, none between paired stages.</summary>
    [Fact]
    public void EachSceneGetsItsTrack()
    {
        Music_manager_script music = Audio();
        AudioSource source = music.source;
        music.next_step = Music_manager_script.STEP.MAIN;
        EnterScene("2.MAIN_MENU");
        Assert.Equal("B_MAIN", source.clip.name);
        EnterScene("LOADING");
        Add<Loading_manager_script>(Make("Loading_manager"));
        Engine.Frames(2);
        EnterWithOptions("3.FIRST_STAGE");
        // A new chapter track comes after a 2 s silent gap: there is no clip at 1.9 s, and 1_2 is
        // playing by 2.1 s.
        Engine.Seconds(1.9f);
        Assert.Null(source.clip);
        Engine.Seconds(0.2f);
        Assert.Equal("1_2", source.clip.name);
        Assert.True(source.isPlaying);
        EnterWithOptions("4.SECOND_STAGE");
        // One frame is enough here, because the paired stage keeps 1_2 without a gap.
        Engine.Frame();
        Assert.Equal("1_2", source.clip.name);
        EnterWithOptions("6.FOURTH_STAGE");
        Engine.Seconds(2.1f);
        Assert.Equal("5_6", source.clip.name);
        EnterWithOptions("8.SIXTH_STAGE");
        Engine.Seconds(2.1f);
        Assert.Equal("7_8", source.clip.name);
        Assert.True(source.isPlaying);
        EnterWithOptions("ENDING");
        Engine.Frame();
        // The ending stops the music; its clip is loaded but not playing.
        Assert.False(source.isPlaying);
        Assert.Equal("ENDING", music.B_ENDING.name);
    }

    /// <summary>The elevator and basement scenes change track only when coming from the main menu music.</summary>
    [Theory]
    [InlineData("BASE_08_TO_01_VER2", 1.4f, true, "1_2")]
    [InlineData("BASE_08_TO_01_VER2", 2.41f, true, "1_2")]
    [InlineData("BASE_08_TO_01_VER2", 2.99f, true, "3_4")]
    [InlineData("BASE_08_TO_01_VER2", 3.7f, true, "3_4")]
    [InlineData("BASE_08_TO_01_VER2", 4.8f, true, "5_6")]
    [InlineData("BASE_08_TO_01_VER2", 5.9f, true, "5_6")]
    [InlineData("BASE_08_TO_01_VER2", 6.8f, true, "7_8")]
    [InlineData("BASE_08_TO_01_VER2", 7.99f, true, "7_8")]
    [InlineData("BASE_08_TO_01_VER2", 3f, true, "B_MAIN")]
    [InlineData("BASE_08_TO_01_VER2", 1.4f, false, "3_4")]
    [InlineData("BASE_09", 0f, true, "B_BASEMENT")]
    [InlineData("GALLERY", 0f, true, "B_BASEMENT")]
    [InlineData("BASE_09", 0f, false, "3_4")]
    public void TrackFollowsSceneAndMenuMusic(string scene, float process, bool fromMenu, string track)
    {
        Music_manager_script music = Audio();
        music.LoadMusic();
        // Menu rows start with B_MAIN playing and keep nothing else; the other rows start with
        // B_3_4 and keep it. Among menu rows, 2.41 gives 1_2, 2.99 gives 3_4, and 3 keeps B_MAIN.
        music.source.clip = fromMenu ? music.B_MAIN : music.B_3_4;
        music.source.Play();
        PlayerPrefs.SetFloat("PROCESS", process);
        EnterWithOptions(scene);
        // 2.1 s covers the 2 s gap before a new track.
        Engine.Seconds(2.1f);
        Assert.Equal(track, music.source.clip.name);
        Assert.True(music.source.isPlaying);
    }

    /// <summary>Loads the scene with its options object (checkmark and music slider), woken as the load does.</summary>
    static void EnterWithOptions(string scene)
    {
        EnterScene(scene);
        GameObject option = Make("Option");
        // Kept inactive while its fields are set, then activated so it wakes with them filled in.
        option.SetActive(false);
        Option_script script = Add<Option_script>(option);
        script.Checkmark = Make("Checkmark");
        script.Slider_MUSIC = Make("Slider_MUSIC");
        Add<UISlider>(script.Slider_MUSIC);
        option.SetActive(true);
    }
}
