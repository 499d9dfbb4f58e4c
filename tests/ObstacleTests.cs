/*
 * Checks obstacle spawning. Walls and fake balls, gathered by Obstacles, appear in scene 2 only
 * when VsObstacleOn is 1, leave when they exit at x 20, and restart their spawn clock at each
 * point. Scene 1 walls are spawned by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ObstacleTests
{
    static Component[] Obstacles() =>
        Object.FindObjectsOfType<WallBehaviour>().Concat<Component>(Object.FindObjectsOfType<FakeBallBehaviour>()).ToArray();

    static void LoadVersusWithObstacles()
    {
        Play.Load(2);
        // This is set after Load because Load clears every setting.
        PlayerPrefs.SetInt("VsObstacleOn", 1);
    }

    [Fact]
    public void VersusSpawnsObstaclesOnlyWhenTheSettingIsOn()
    {
        Play.Load(2);
        Play.Run(1500);
        Assert.Empty(Obstacles());

        LoadVersusWithObstacles();
        Play.Run(1500);
        Assert.Equal(3, Obstacles().Length);
    }

    [Fact]
    public void ObstacleLeavingTheBoxIsRemovedAndFreesItsSlot()
    {
        LoadVersusWithObstacles();
        // 510 frames, 10.2 s, give exactly one obstacle; leaving removes it, and the next frame
        // fills its slot.
        Play.Run(510);
        Component obstacle = Assert.Single(Obstacles());
        Assert.NotNull(obstacle.GetComponent<SpriteRenderer>().sprite);
        Program.Do($"leave {obstacle.name} 20");
        Assert.Empty(Obstacles());
        Play.Run(1);
        Assert.Single(Obstacles());
    }

    [Fact]
    public void PointRestartsTheSpawnClock()
    {
        LoadVersusWithObstacles();
        Play.Run(490);
        Program.Do("leave Ball(Clone) 8");
        // A point at frame 490 followed by 20 more frames reaches frame 510, when one obstacle
        // appears in the test above. Here none has appeared, so the point restarted the clock.
        Play.Run(20);
        Assert.Empty(Obstacles());
    }

    [Fact]
    public void ChallengeWallsStartOnTheRightAndDriftLeft()
    {
        Play.Load(1);
        Play.Run(1);
        Play.Find<ObstacleActiveBoxBehaviour>("ObstacleBox").SpawnWall();
        Play.Run(1);
        Transform wall = GameObject.Find("Wall(Clone)").transform;
        float start = wall.position.x;
        Assert.True(start > 8f);
        Play.Run(50);
        // Fifty frames, one second, must carry the wall more than 3 units left.
        Assert.True(wall.position.x < start - 3f);
    }
}
