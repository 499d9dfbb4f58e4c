using UnityEngine;
using Xunit;

public class ObstacleTests
{
    static int Obstacles() => Object.FindObjectsOfType<WallBehaviour>().Length + Object.FindObjectsOfType<FakeBallBehaviour>().Length;

    [Fact]
    public void VersusSpawnsObstaclesOnlyWhenTheSettingIsOn()
    {
        Play.Load(2);
        Play.Run(1500);
        Assert.Equal(0, Obstacles());

        Play.Load(2);
        PlayerPrefs.SetInt("VsObstacleOn", 1);
        Play.Run(1500);
        Assert.Equal(3, Obstacles());
    }
}
