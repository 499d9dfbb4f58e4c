using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void VersusOpensFromTheMenuAndEscapeGoesBack()
    {
        Play.Load(0);
        Program.Do("click Versus");
        Play.Run(1);
        Assert.Equal(2, Scenes.sCurrent);
        Assert.NotNull(GameObject.Find("Ball(Clone)"));
        Play.Run(1, "escape");
        Play.Run(1);
        Assert.Equal(0, Scenes.sCurrent);
    }

    [Fact]
    public void BackgroundLayersScrollAtTheirSpeedsAndWrap()
    {
        Play.Load(0);
        string[] layers = { "ForegroundFirst", "MiddlegroundFirst", "BackgroundFirst" };
        float[] speeds = { 1f, 0.3f, 0.1f };
        Play.Run(1);
        float[] before = System.Array.ConvertAll(layers, name => GameObject.Find(name).transform.position.x);
        Play.Run(1);
        for (int i = 0; i < layers.Length; i++)
        {
            Assert.Equal(before[i] - speeds[i] * Time.deltaTime, GameObject.Find(layers[i]).transform.position.x, 4);
        }

        Play.Run(950);
        float first = GameObject.Find("ForegroundFirst").transform.position.x;
        Assert.InRange(first, 0f, 1.2f);
        Assert.Equal(20f, GameObject.Find("ForegroundSecond").transform.position.x - first, 3);
    }
}
