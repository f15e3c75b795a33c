/*
 * Walks the first stage's intro one key press at a time. The test builds the label, typewriter,
 * balloon, rain, monologue NPC and dissolve that the intro manager works with, wires them into its
 * fields, and hooks the typewriter's finish to its done method. It then checks the rain sound
 * fading in, the eleven shown lines, and what the last press starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests : StageHost
{
    /// <summary>Rain fades in, the opening line then ten lines one per key press, then the rain and sound stop, a knock, the monologue, the player.</summary>
    [Fact]
    public void ElevenLinesThenTheMonologue()
    {
        PlayerPrefs.SetFloat("PROCESS", 1);
        BuildStage("3.FIRST_STAGE", 1);
        // Disabled here; the test expects the intro to hand control back only after the last line.
        Player.enabled = false;
        GameObject labelObject = Make("Intro_Text_Label", Root);
        UILabel label = Add<UILabel>(labelObject);
        TypewriterEffect typewriter = Add<TypewriterEffect>(labelObject);
        Add<TweenAlpha>(labelObject);
        UISprite balloon = Add<UISprite>(Make("Intro_Balloon", Root));
        balloon.enabled = false;
        RainManager rain = Add<RainManager>(Make("RainManager", SceneRoot));
        rain.Rain = new[] { Add<TweenPosition>(Make("Rain", Root)), Add<TweenPosition>(Make("Rain", Root)) };
        Npc_script monologue = Add<Npc_script>(Make("Npc_Mono", Root));
        monologue.enabled = false;
        GameObject dissolve = Make("Dissolve_window_2", Root);
        Add<TweenAlpha>(dissolve).enabled = false;
        Intro_Manager_script intro = Add<Intro_Manager_script>(Make("Intro_Manager", SceneRoot));
        intro.RainManager = rain;
        intro.Dissolve_window_2 = dissolve;
        intro.Npc_Mono = monologue;
        intro.Intro_Text_EN = new TextAsset(string.Join("\n", Enumerable.Range(0, 11).Select(i => "Line " + i)));
        EventDelegate.Add(typewriter.onFinished, intro.done);
        Wake();

        AudioSource sound = SfxManager3.Instance.source;
        Assert.Equal("Rain", sound.clip.name);
        Assert.True(sound.loop);
        Assert.Equal(0, sound.volume);
        // The looping rain starts silent and reaches full volume within 4.3 s.
        Engine.Seconds(4.3f);
        Assert.Equal(1, sound.volume);
        Tap(KeyCode.Space);
        Engine.Seconds(0.5f);
        Assert.Equal("Whoosh.", label.text);
        Assert.True(balloon.enabled);
        for (int line = 1; line <= 10; line++)
        {
            Tap(KeyCode.Space);
            Engine.Seconds(1);
            Assert.Equal("Line " + line, label.text);
        }
        Assert.False(Player.enabled);

        Tap(KeyCode.Space);
        Assert.All(rain.Rain, r => Assert.False(r.gameObject.activeSelf));
        Assert.Equal("Knock", Sfx_manager_script_2.Instance.source.clip.name);
        Assert.True(Sfx_manager_script_2.Instance.source.isPlaying);
        Assert.Equal(Npc_script.STEP.MONOLOGUE, monologue.next_step);
        Assert.True(Player.enabled);
        Engine.Seconds(2);
        // Two seconds after the last press the rain sound has stopped and lost its clip, and its
        // volume is left at 1.
        Assert.False(sound.isPlaying);
        Assert.Null(sound.clip);
        Assert.Equal(1, sound.volume);
    }
}
