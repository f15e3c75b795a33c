using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SmokeTests : Host
{
    [Fact]
    public void FirstLaunch()
    {
        EnterScene("0.LANGUAGE");
        var go = Make("Language_manager");
        var panel = Add<UIPanel>(Make("Panel"));
        panel.enabled = false;
        var lm = Add<Language_manager_script>(go);
        lm.ob = panel;
        Engine.Frame();
        Assert.Equal("한국어", Localization.language);
        Assert.True(panel.enabled);
        lm.Go();
        Engine.Frame();
        Assert.Equal("1.LOGO", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("FIRST_START"));
    }
}
