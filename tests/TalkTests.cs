/*
 * Tests talking characters on stages built by StageHost. Talker builds a character tagged Npc and
 * wires its lines and done handler according to its script type. Dormitory adds the event manager
 * that readies the dormitory characters. Each test builds the stage, places characters and tiles,
 * wakes the scene, then taps arrows, waits in engine seconds and reads the spoken line through
 * Said. BuildStage must run first, since Root, Player and MainCamera are set there, and Wake must
 * come after every object exists.
 */
using UnityEngine;
using Xunit;
using static Player_Controller_script.Compulsion_Input;

public class TalkTests : StageHost
{
    /// <summary>A speaking character as the scenes hold one: tagged Npc, its label with typewriter and balloon, its lines.</summary>
    internal static T Talker<T>(GameObject parent, string name, float x, float y, string script) where T : MonoBehaviour, new()
    {
        // The Text and Balloon children sit 100 units above the character; Said finds the label by
        // the child's name "Text".
        GameObject go = Make(name, parent, "Npc", x, y);
        Add<BoxCollider2D>(go).size = new Vector2(100, 50);
        Add<UISprite>(go);
        Add<UISpriteAnimation>(go);
        T npc = Add<T>(go);
        GameObject text = Make("Text", go, null, 0, 100);
        Add<UILabel>(text);
        TypewriterEffect typewriter = Add<TypewriterEffect>(text);
        UISprite balloon = Add<UISprite>(Make("Balloon", go, null, 0, 100));
        // One TextAsset fills every language slot, so each language reads the same script, tagged
        // lines such as [FFFFF4] included.
        var lines = new TextAsset(script);
        EventDelegate.Callback done = null;
        if (npc is Npc_script n)
        {
            (n.Text_Object, n.Balloon, n.TEXT_KR, n.TEXT_EN, n.TEXT_CH) = (text, balloon, lines, lines, lines);
            // Korean, English, Chinese, in the order that
            // TalkPastTheEndShowsTheDoneTextOfTheLanguage pairs with the language names.
            n.Done_Text = new[] { "잘 가", "Bye", "再见" };
            done = n.done_tt;
        }
        else if (npc is ZeroScript z)
        {
            (z.Text_Object, z.Balloon, z.ZeroText) = (text, balloon, new[] { lines, lines, lines });
            // A Docent_script takes its own done handler instead of the ZeroScript one.
            done = z is Docent_script docent ? docent.done : z.done;
        }
        else if (npc is WhiteDewNpc w)
        {
            (w.Text_Object, w.Balloon, w.TEXT_KR, w.TEXT_EN, w.TEXT_CH) = (text, balloon, lines, lines, lines);
            done = w.done_tt;
        }
        // The chosen done handler is added to the typewriter's onFinished, so it runs once a line
        // has been typed out.
        EventDelegate.Add(typewriter.onFinished, done);
        return npc;
    }

    internal static string Said(Component npc)
    {
        // This gives "" for a character that has not spoken yet, as the fade test checks for npc17
        // before its turn.
        return npc.transform.Find("Text").GetComponent<UILabel>().text;
    }

    /// <summary>The dormitory's event manager; its trigger lies on the tile right of the player.</summary>
    Event_Manager_Script Dormitory(params Npc_script[] npcs)
    {
        // (128, -64) is one Right step from the origin, so the trigger lies where the player lands
        // after a tap on Right.
        GameObject go = Make("Event_Manager", Root, null, 128, -64);
        Add<BoxCollider2D>(go).size = new Vector2(20, 20);
        // The first test expects a character that has walked off to be reparented under this
        // object.
        Make("Dormitory_02", Root);
        var manager = Add<Event_Manager_Script>(go);
        manager.NPC = npcs;
        manager.Dissolve = Add<TweenAlpha>(Make("Fade", Root));
        manager.player = Player.gameObject;
        manager.M_Camera = MainCamera.transform;
        MainCamera.GetComponent<Camera_Chasing>().Waiting_room = true;
        return manager;
    }

    [Fact]
    public void NpcTalksLineByLineThenWalksAndTellsTheDormitory()
    {
        BuildStage("BASEMENT", -1);
        var npc19 = Talker<Npc_script>(Root, "19", 128, 64, "Hello\nFollow me\n[FFFFF4]\n");
        var npc17 = Talker<Npc_script>(Root, "17", -512, 512, "Hi\n");
        Dormitory(npc19, npc17);
        Wake();
        Assert.Equal(Npc_script.STEP.CONVERSATION_READY, npc19.step);

        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.Equal("Hello", Said(npc19));
        Assert.True(npc19.Balloon.enabled);
        Assert.Equal((300, 56), (npc19.Balloon.width, npc19.Balloon.height));
        Assert.Equal(UP, Player.C_I);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.Equal("Follow me", Said(npc19));

        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        // After the [FFFFF4] line npc19 has moved from (128, 64) to (256, 0), one Right step.
        Assert.Equal(new Vector3(256, 0, 0), npc19.Now_position);
        Assert.False(npc19.Balloon.enabled);
        Assert.Equal(NONE, Player.C_I);
        Assert.Equal("Dormitory_02", npc19.transform.parent.name);
        Assert.True(npc17.Ready);
    }

    /// <summary>A walk in the middle of the talk tells the dormitory nothing; the end of the talk does.</summary>
    [Fact]
    public void NpcWalkingMidTalkTellsTheDormitoryAtTheEnd()
    {
        BuildStage("BASEMENT", -1);
        var npc19 = Talker<Npc_script>(Root, "19", 128, 64, "Hello\n[FFFFF4]\nOver here\n");
        var npc17 = Talker<Npc_script>(Root, "17", -512, 512, "Hi\n");
        // This tile lets the player step Up onto npc19's old cell after it walks off, and from
        // there (256, 0) is one Right step away, so Right faces it again.
        Tile(128, 64);
        Dormitory(npc19, npc17);
        Wake();
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.Equal(new Vector3(256, 0, 0), npc19.Now_position);
        // npc19 walking in the middle of its lines leaves npc17 unready.
        Assert.False(npc17.Ready);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Tap(KeyCode.RightArrow);
        Engine.Seconds(1);
        Assert.Equal("Over here", Said(npc19));
        Tap(KeyCode.RightArrow);
        Engine.Seconds(1);
        Assert.True(npc17.Ready);
    }

    [Fact]
    public void DormitoryReadiesNpcsInTurnThenMovesThePlayerBehindAFade()
    {
        BuildStage("BASEMENT", -1);
        var npc19 = Talker<Npc_script>(Root, "19", 128, 64, "Hi\n");
        var npc17 = Talker<Npc_script>(Root, "17", -128, 64, "Hey\n");
        // This is the trigger cell, which the player walks onto at the end of the test.
        Tile(128, -64);
        var dormitory = Dormitory(npc19, npc17);
        Wake();
        Tap(KeyCode.LeftArrow);
        Engine.Seconds(1);
        // npc17 stays silent while npc19 has not talked yet, because the dormitory readies the
        // characters in turn.
        Assert.Equal("", Said(npc17));
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.Equal("Hi", Said(npc19));
        Assert.Equal(NONE, Player.C_I);
        Tap(KeyCode.LeftArrow);
        Engine.Seconds(1);
        Assert.Equal("Hey", Said(npc17));
        Assert.Equal(Event_Manager_Script.STEP.NPC_17_DONE, dormitory.step);

        Tap(KeyCode.RightArrow);
        Engine.Seconds(0.6f);
        // 0.6 s after the tap the player stands on the trigger with input NEVER. A second later it
        // has been moved to (8448, -2176), with the camera 64 above it, and the fade's tweenFactor
        // reaches 1 during the next second.
        Assert.Equal((NEVER, new Vector3(128, -64, 0)), (Player.C_I, PlayerAt));
        Engine.Seconds(1);
        Assert.Equal(new Vector3(8448, -2176, 0), PlayerAt);
        Assert.Equal(new Vector3(8448, -2112, 0), MainCamera.transform.localPosition);
        Assert.Equal(NONE, Player.C_I);
        Assert.True(dormitory.Dissolve.tweenFactor < 1);
        Engine.Seconds(1);
        Assert.Equal(1, dormitory.Dissolve.tweenFactor);
    }

    /// <summary>The line after a talk line, tagged [FFFFF1]..[FFFFF4], walks the character one diagonal tile once the player pushes on.</summary>
    [Theory]
    [InlineData("[FFFFF1]", 256, 128)]
    [InlineData("[FFFFF2]", 0, 0)]
    [InlineData("[FFFFF3]", 0, 128)]
    [InlineData("[FFFFF4]", 256, 0)]
    public void TaggedLineWalksTheCharacterOneTile(string tag, float x, float y)
    {
        BuildStage("ENDING", 0);
        var zero = Talker<ZeroScript>(Root, "0", 128, 64, "Hi\n" + tag + "\n");
        // No dormitory readies this character, so the test sets Ready itself.
        zero.Ready = true;
        Wake();
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        // The expected points are (128, 64) plus one step: FFFFF1 gives Up, FFFFF2 Down, FFFFF3
        // Left and FFFFF4 Right, in StageHost's ±128, ±64 steps.
        Assert.Equal(new Vector3(x, y, 0), zero.transform.localPosition);
    }

    [Theory]
    [InlineData("한국어", "잘 가")]
    [InlineData("ENGLISH", "Bye")]
    [InlineData("中文", "再见")]
    public void TalkPastTheEndShowsTheDoneTextOfTheLanguage(string language, string doneText)
    {
        // The language is set before the stage is built, so it already holds when the character
        // speaks.
        Localization.language = language;
        BuildStage("BASEMENT", -1);
        var guard = Talker<Npc_script>(Root, "Guard", 128, 64, "Hi\n");
        Dormitory(guard);
        Wake();
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.Equal(doneText, Said(guard));
        Assert.Equal(NONE, Player.C_I);
    }

    /// <summary>Walking into WhiteDew on stage 8 makes it step aside; elsewhere it speaks its line.</summary>
    [Theory]
    [InlineData("9.SEVENTH_STAGE", 8, 0, 128, "")]
    [InlineData("8.SIXTH_STAGE", 7, 128, 64, "Hello")]
    public void WhiteDewStepsAsideOnStage8OrSpeaks(string scene, int stage, float x, float y, string said)
    {
        BuildStage(scene, stage);
        Add<Clear_manager>(Make("Clear_manager", SceneRoot));
        Tile(128, 64);
        var dew = Talker<WhiteDewNpc>(Root, "WhiteDew", 128, 64, "Hello\n");
        dew.GetComponent<BoxCollider2D>().size = new Vector2(20, 20);
        Wake();
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1.5f);
        // On stage 8 the dew ends one Left step away, at (0, 128), with an empty label. On stage 7
        // it stays put and says Hello.
        Assert.Equal(new Vector3(x, y, 0), dew.transform.localPosition);
        Assert.Equal(said, Said(dew));
    }
}
