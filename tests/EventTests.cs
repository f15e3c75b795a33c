/*
 * Runs the scripted event scenes (the elevator ride, the BASE_09 descent and the ending) frame by
 * frame and checks their dialogue, sounds, tweens, colliders and scene loads. Lift builds the
 * elevator set that the ELEVATOR and ENDING tests share. Elevator, or the ending test itself, then
 * copies those objects into the event manager's fields and hooks the door tween's finish to the
 * manager, and Wake starts everything. Place moves an object so that a trigger overlap reaches the
 * event. Within one test the times add up, because each Engine.Seconds continues from where the
 * last one stopped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Player_Controller_script.Compulsion_Input;

public class EventTests : StageHost
{
    Docent_script Docent;
    TweenPosition Car, Door;
    Collider2D Exit;
    GameObject NumberTween;
    UISprite Number;
    UISpriteAnimation[] Belts;

    /// <summary>The elevator car of the ELEVATOR and ENDING scenes, the docent beside the player.</summary>
    void Lift(string scene, string docentLines)
    {
        BuildStage(scene, 0);
        Docent = TalkTests.Talker<Docent_script>(Root, "Docent", 128, -64, docentLines);
        // The car starts 500 below the origin, and both lift tests expect it at Vector3.zero once
        // it has arrived.
        Car = Add<TweenPosition>(Make("Elevator", Root, null, 0, -500));
        Door = Add<TweenPosition>(Make("ElevatorDoor", Root));
        Car.enabled = Door.enabled = false;
        // The exit lies far off at x 2000 and starts disabled; the tests expect it enabled only
        // after the doors have opened.
        Exit = Add<BoxCollider2D>(Make("Exit", Root, null, 2000, 0));
        Exit.enabled = false;
        NumberTween = Make("NumberTween", Root);
        NumberTween.SetActive(false);
        Number = Add<UISprite>(Make("Number", Root));
        Belts = new[] { Add<UISpriteAnimation>(Make("Convayor", Root)), Add<UISpriteAnimation>(Make("Saw", Root)) };
    }

    void Elevator()
    {
        Lift("ELEVATOR", "Going up.\n[FFFFF0]Almost there.\nGood luck.\n");
        var manager = Add<Event_Manager_Elevator>(Make("Event_Manager", Root));
        (manager.Docent, manager.Dissolve, manager.player) = (Docent, Add<TweenAlpha>(Make("Fade", Root)), Player.gameObject);
        (manager.ElevatorTransfrom, manager.Elevator_Tween, manager.ElevatorDoor, manager.Col) = (Car.transform, Car, Door, Exit);
        (manager.Ani, manager.NumberTween, manager.Number) = (Belts, NumberTween, Number);
        // The door tween's finish calls the manager's DoorOpenDone, so the end of the door
        // animation reaches the manager.
        EventDelegate.Add(Door.onFinished, manager.DoorOpenDone);
    }

    /// <summary>Puts an object somewhere, so the engine reports the trigger it now overlaps, and lets the event react.</summary>
    static void Place(Component thing, float x, float y)
    {
        thing.transform.localPosition = new Vector3(x, y, 0);
        // The first frame lets the engine report the new overlap and the second lets the event act
        // on it, so assertions made right after see the reaction.
        Engine.Frames(2);
    }

    static string Playing(AudioSource source)
    {
        // Returns the clip name only while the source plays, so one comparison checks both what
        // plays and that it plays; a stopped source gives null.
        return source.isPlaying ? source.clip.name : null;
    }

    [Fact]
    public void ElevatorRideLastsUntilTheDocentTalkEndsThenTheDoorsOpen()
    {
        Elevator();
        Wake();
        AudioSource sfx = Sfx_manager_script.Instance.source;
        // Right after Wake the player is forced to walk right for the ride.
        Assert.Equal(RIGHT, Player.C_I);
        Engine.Seconds(2);
        Assert.Equal("[FFFFF0]Almost there.", TalkTests.Said(Docent));
        Assert.Equal(("Elevator", true), (Playing(sfx), sfx.loop));

        // This press moves the talk to its last line, which ends the ride: walking is released,
        // the floor number appears, the looping ride sound gives way to the one-shot bell, and
        // Elevator_End plays on the second effects player.
        Tap(KeyCode.RightArrow);
        Engine.Seconds(1);
        Assert.Equal("Good luck.", TalkTests.Said(Docent));
        Assert.Equal(NONE, Player.C_I);
        Assert.True(NumberTween.activeSelf);
        Assert.Equal(("Bell", false), (Playing(sfx), sfx.loop));
        Assert.Equal("Elevator_End", Playing(Sfx_manager_script_2.Instance.source));
        // After 1.7 s the car is at rest but the exit is still off; 1.8 s later, 3.5 s after the
        // last line, the doors have finished and DoorOpened plays on the third player.
        Engine.Seconds(1.7f);
        Assert.Equal(Vector3.zero, Car.transform.localPosition);
        Assert.False(Exit.enabled);
        Engine.Seconds(1.8f);
        Assert.True(Exit.enabled);
        Assert.Equal("DoorOpened", Playing(SfxManager3.Instance.source));
    }

    /// <summary>
    /// Each PROCESS value picks a number sprite; for example, 2.41 gives N-6 while 2.99 gives N-5,
    /// so those two rows sit on either side of a step.
    /// </summary>
    [Theory]
    [InlineData(0.5f, "N-8")]
    [InlineData(1.4f, "N-7")]
    [InlineData(2.41f, "N-6")]
    [InlineData(2.99f, "N-5")]
    [InlineData(3.7f, "N-4")]
    [InlineData(4.8f, "N-3")]
    [InlineData(5.9f, "N-2")]
    [InlineData(6.8f, "N-1")]
    [InlineData(7.99f, "N1")]
    public void ElevatorShowsTheFloorOfTheStageJustLeft(float process, string floor)
    {
        PlayerPrefs.SetFloat("PROCESS", process);
        Elevator();
        Wake();
        Assert.Equal(floor, Number.spriteName);
    }

    [Fact]
    public void Base09DocentComesDownThenTheWayDownLeadsToTheElevator()
    {
        BuildStage("BASE_09", 0);
        // The player stands on the tile at (512, 192), with a second tile up at (640, 256); the
        // trigger is a 40 by 700 box centred on (640, 0), so it spans y from -350 to 350.
        Player.transform.localPosition = new Vector3(512, 192, 0);
        Tile(512, 192);
        Tile(640, 256);
        var docent = TalkTests.Talker<Docent_script>(Root, "Docent", 1152, 320, "[FFFFF2]\nHello\n");
        var door = Add<UISprite>(Make("Door", Root));
        GameObject arrow = Make("Arrow", Root);
        arrow.SetActive(false);
        GameObject trigger = Make("Event", Root, null, 640, 0);
        Add<BoxCollider2D>(trigger).size = new Vector2(40, 700);
        var manager = Add<Event_Manager_BASE_09>(trigger);
        (manager.Docent, manager.Dissolve, manager.player) = (docent, Add<TweenAlpha>(Make("Fade", Root)), Player.gameObject);
        (manager.Door, manager.Arrow) = (door, arrow);
        Wake();

        Tap(KeyCode.UpArrow);
        Engine.Seconds(1.5f);
        Assert.Equal("DoorSlam", Playing(Sfx_manager_script_2.Instance.source));
        Assert.Equal("OpenDoor", door.spriteName);
        Assert.Equal(new Vector3(1024, 256, 0), docent.transform.localPosition);
        Assert.Equal(new Vector3(512, 192, 0), PlayerAt);
        Assert.False(arrow.activeSelf);
        // The docent at (640, -300) falls inside the box, which shows the arrow; the player then
        // enters at -250, and the load lands between 1.4 s and 1.6 s later.
        Place(docent, 640, -300);
        Assert.True(arrow.activeSelf);
        Place(Player, 640, -250);
        Engine.Seconds(1.4f);
        Assert.Equal("BASE_09", SceneManager.GetActiveScene().name);
        Engine.Seconds(0.2f);
        Assert.Equal("ELEVATOR", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EndingCarArrivesMidMonologueThenZeroLeadsTheWayToTheCredits()
    {
        Lift("ENDING", "Welcome.\nGo on.\n");
        var zero = TalkTests.Talker<ZeroScript>(Root, "0", 896, -64, "[FFFFF2]\nHi\n");
        var door = Add<UISprite>(Make("Door", Root));
        var muntin = Add<UISprite>(Make("Muntin", Root));
        var option = Add<Option_script>(Make("Option", Root));
        (option.Checkmark, option.Slider_MUSIC) = (Make("Checkmark", Root), Make("Slider", Root));
        Add<UISlider>(option.Slider_MUSIC);
        GameObject trigger = Make("Event", Root, null, 1075, -300);
        // A 1050 by 100 box centred on (1075, -300) covers x from 550 to 1600 and y from -350 to
        // -250; the Place calls below move Zero and the player in and out of it.
        Add<BoxCollider2D>(trigger).size = new Vector2(1050, 100);
        var ending = Add<EventManagerEnding>(trigger);
        (ending.Docent, ending.Zero, ending.Dissolve, ending.player) = (Docent, zero, Add<TweenAlpha>(Make("Fade", Root)), Player.gameObject);
        (ending.Door, ending.Muntin, ending.ElevatorTransfrom, ending.Elevator_Tween, ending.ElevatorDoor) = (door, muntin, Car.transform, Car, Door);
        (ending.Col, ending.col02) = (Exit, Add<BoxCollider2D>(Make("Muntin_col", Root, null, 2000, 500)));
        ending.col02.enabled = false;
        (ending.Ani, ending.NumberTween, ending.Number) = (Belts, NumberTween, Number);
        EventDelegate.Add(Door.onFinished, ending.DoorOpenDone);
        Wake();

        // Unlike in the ELEVATOR scene, the car is already at the origin after 2 s, with the floor
        // number shown and no ride sound, while the docent is still on its first line.
        Engine.Seconds(2);
        Assert.Equal("Welcome.", TalkTests.Said(Docent));
        Assert.True(NumberTween.activeSelf);
        Assert.Null(Playing(Sfx_manager_script.Instance.source));
        Assert.Equal(Vector3.zero, Car.transform.localPosition);
        Tap(KeyCode.RightArrow);
        Engine.Seconds(2.5f);
        Assert.Equal("Bell", Sfx_manager_script.Instance.source.clip.name);
        Assert.True(Exit.enabled);

        Place(Player, 700, -300);
        Assert.Equal("OpenDoor", door.spriteName);
        Engine.Seconds(1);
        Assert.Equal(new Vector3(768, -128, 0), zero.transform.localPosition);
        // The player inside the box has opened the door. Zero at (580, -300) is inside too, and
        // 2.1 s later the muntin is open, the second exit is enabled and the ENDING track is
        // playing.
        Place(zero, 580, -300);
        Engine.Seconds(2.1f);
        Assert.Equal("MuntinOpen", muntin.spriteName);
        Assert.True(ending.col02.enabled);
        Assert.Equal("ENDING", Playing(Music_manager_script.Instance.source));
        // Each object first leaves the box (y 0 is above its top edge, x 0 is left of it) and then
        // re-enters near its far end, at x 1100 and x 1550.
        Place(zero, 580, 0);
        Place(zero, 1100, -300);
        Place(Player, 0, 0);
        Place(Player, 1550, -300);
        Engine.Seconds(4.9f);
        Assert.Equal("ENDING", SceneManager.GetActiveScene().name);
        Engine.Seconds(0.2f);
        Assert.Equal("CREDITS", SceneManager.GetActiveScene().name);
    }
}
