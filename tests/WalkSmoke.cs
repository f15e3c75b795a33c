using UnityEngine;
using Xunit;

public class WalkSmoke : StageHost
{
    [Fact]
    public void Walk()
    {
        PlayerPrefs.SetFloat("PROCESS", 1);
        BuildStage("3.FIRST_STAGE", 1);
        float x = -1408, y = -704;
        Tile(x, y); Tile(x + 128, y + 64); Tile(x + 256, y + 128); Tile(x - 128, y + 64, "Edge");
        Wake();
        Assert.Equal(new Vector3(x, y, 0), PlayerAt);
        Tap(KeyCode.UpArrow);
        Engine.Seconds(1);
        Assert.Equal(new Vector3(x + 128, y + 64, 0), PlayerAt);
        Input.PressKey(KeyCode.UpArrow);
        Engine.Seconds(2);
        Input.ReleaseKey(KeyCode.UpArrow);
        Assert.Equal(new Vector3(x + 256, y + 128, 0), PlayerAt);
        Tap(KeyCode.LeftArrow); Engine.Seconds(1);
        Assert.Equal(new Vector3(x + 256, y + 128, 0), PlayerAt);
    }
}
