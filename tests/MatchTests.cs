/*
 * Checks scoring, respawn, the match timer, the end of a match, and what the players and ball
 * show, mostly in scene 2. A point is made by telling Program.Do that an object left at an x
 * position: the ball leaving at -8 raises ScoreA, and leaving at 8 raises ScoreB. Score joins both
 * score texts as "A:B", and InputBlocked reads the blanket controller's mInputBlocked field.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
    static string Score() => Play.Find<Text>("ScoreA").text + ":" + Play.Find<Text>("ScoreB").text;
    static bool InputBlocked() => Play.Find<WaveInputControllerBehaviour>("Blanket").mInputBlocked;

    [Fact]
    public void LostBallScoresForTheFarSideBlocksInputAndComesBackAfterThreeSeconds()
    {
        Play.Load(2);
        Play.Run(1);
        Program.Do("leave Ball(Clone) -8");
        Assert.Equal("1:0", Score());
        Assert.True(InputBlocked());
        // At the default 50 frames per second, 145 frames are 2.9 s and 155 are 3.1 s, so the
        // checks fall on either side of the three-second wait.
        Play.Run(145);
        Assert.Null(GameObject.Find("Ball(Clone)"));
        Assert.True(InputBlocked());
        Play.Run(10);
        Assert.NotNull(GameObject.Find("Ball(Clone)"));
        Assert.False(InputBlocked());
        Program.Do("leave Ball(Clone) 8");
        Assert.Equal("1:1", Score());
    }

    [Fact]
    public void OtherObjectsLeavingChangeNothing()
    {
        Play.Load(2);
        Play.Run(1);
        // The blanket leaving is not a lost ball: there is no point, no block, and the ball stays.
        Program.Do("leave Blanket 0");
        Assert.Equal("0:0", Score());
        Assert.False(InputBlocked());
        Assert.NotNull(GameObject.Find("Ball(Clone)"));
    }

    [Fact]
    public void ChallengeLostBallGoesBackToTheMenu()
    {
        Play.Load(1);
        Play.Run(1);
        // In scene 1, one lost ball ends the run at once and returns to scene 0.
        Program.Do("leave Ball(Clone) 8");
        Assert.Equal(0, Scenes.sCurrent);
    }

    [Fact]
    public void TimerCountsWholeSecondsSinceTheLastPoint()
    {
        Play.Load(2);
        // 126 frames are 2.52 s, shown as 2, so the timer drops fractions. After a point it
        // restarts from 0.
        Play.Run(126);
        Assert.Equal("2", Play.Find<Text>("Timer").text);
        Program.Do("leave Ball(Clone) 8");
        Play.Run(1);
        Assert.Equal("0", Play.Find<Text>("Timer").text);
    }

    [Fact]
    public void TenthPointGoesBackToTheMenu()
    {
        Play.Load(2);
        Play.Run(1);
        for (int point = 0; point < 9; point++)
        {
            Program.Do("leave Ball(Clone) -8");
            // 160 frames, 3.2 s, outlast the wait, so a new ball exists before the next point.
            Play.Run(160);
        }
        Assert.Equal("9:0", Score());
        Program.Do("leave Ball(Clone) -8");
        Assert.Equal(0, Scenes.sCurrent);
    }

    [Fact]
    public void PlayersHoldTheBlanketEndsAndWatchTheBall()
    {
        Play.Load(2);
        Play.Run(20, "PlayerBButton");
        var line = Play.Find<LineRenderer>("Blanket");
        Vector3 handA = GameObject.Find("PlayerAHand").transform.position;
        Vector3 handB = GameObject.Find("PlayerBHand").transform.position;
        // Hand A follows the line's end at element 199 and x 5, and hand B the end at element 0
        // and x -5. (0, 3) is where the heads look before any point.
        Assert.Equal(5f, handA.x, 4);
        Assert.Equal(line.GetPosition(199).y, handA.y, 4);
        Assert.Equal(-5f, handB.x, 4);
        Assert.Equal(line.GetPosition(0).y, handB.y, 4);
        AssertHeadsLookAt(new Vector3(0f, 3f));

        Program.Do("leave Ball(Clone) -8");
        Play.Run(160);
        // After a point and the respawn, the new ball is moved by hand, and one frame later both
        // heads must face it.
        GameObject.Find("Ball(Clone)").transform.position = new Vector3(3f, 1f);
        Play.Run(1);
        AssertHeadsLookAt(new Vector3(3f, 1f));
    }

    static void AssertHeadsLookAt(Vector3 ball)
    {
        foreach (string head in new[] { "PlayerAHead", "PlayerBHead" })
        {
            Vector3 diff = ball - GameObject.Find(head).transform.position;
            // Atan2 takes x first, which gives the angle from the up axis. Adding 360 and taking
            // the remainder maps it into [0, 360) to match eulerAngles: a ball straight left, diff
            // (-1, 0), gives -90 and then 270.
            float angle = (Mathf.Atan2(diff.x, diff.y) * Mathf.Rad2Deg + 360f) % 360f;
            Assert.Equal(angle, GameObject.Find(head).transform.localRotation.eulerAngles.z, 2);
        }
    }

    [Fact]
    public void BallSoundPlaysOnCollisionOnly()
    {
        Play.Load(2);
        Play.Run(1);
        var sound = Play.Find<AudioSource>("Ball(Clone)");
        Assert.False(sound.isPlaying);
        // The hit command must start the ball's AudioSource, which stays silent through the first
        // frame.
        Program.Do("hit");
        Assert.True(sound.isPlaying);
    }
}
