using UnityEngine;
using Xunit;

public class SunScriptTests
{
    [Fact]
    public void FifthClickShowsSun3ForHalfASecond()
    {
        FrameLoop.Reset();
        var sun3 = new GameObject("sun3");
        sun3.SetActive(false);
        var sun = new GameObject("SunScript").AddComponent<SunScript>();
        sun.sun3 = sun3;
        for (int i = 0; i < 4; i++)
        {
            sun.SunOnClick();
            FrameLoop.Frame();
        }
        Assert.False(sun3.activeSelf);

        sun.SunOnClick();
        for (int i = 0; i < 49; i++)
        {
            FrameLoop.Frame();
        }
        Assert.True(sun3.activeSelf);
        FrameLoop.Frame();
        Assert.False(sun3.activeSelf);
    }
}
