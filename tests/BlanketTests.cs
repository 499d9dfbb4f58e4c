/*
 * Checks how held input turns into heights in the blanket's wave queue and on its line. Each test
 * starts with Play.Load, which clears settings and loads a scene with an input type and frame
 * rate. It then advances frames with Play.Run, naming what is held, and reads results from
 * components found by object name. Player A's values enter at element 199 of 200 and player B's at
 * element 0, and the index checks below rely on this.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BlanketTests
{
    /// <summary>
    /// Each row pairs an input type with the name it reacts to. Only position 199, player A's end
    /// of the line, is checked.
    /// </summary>
    [Theory]
    [InlineData(InputType.TypeA, "space")]
    [InlineData(InputType.TypeB, "PlayerBButton")]
    [InlineData(InputType.TypeC, "PlayerAButton")]
    public void InputRaisesTheWaveAtPlayerAsEnd(InputType inputType, string key)
    {
        Play.Load(1, inputType);
        Play.Run(10, key);
        Play.Run(5);
        var line = Play.Find<LineRenderer>("Blanket");
        Assert.True(line.GetPosition(199).y > -2.9f);
    }

    /// <summary>
    /// Alternating one held and one free frame keeps every A height below 8 in size. The second
    /// part runs at 100 frames per second and holds space for just 3 frames after 250 idle ones,
    /// expecting a peak between 0.5 and 2.
    /// </summary>
    [Fact]
    public void TypeAReleasesKeepPlayerAsSpeedWithinFifty()
    {
        Play.Load(1, InputType.TypeA);
        for (int i = 0; i < 200; i++)
        {
            Play.Run(1, "space");
            Play.Run(1);
        }
        Assert.True(Play.Find<WaveQueueBehaviour>("Blanket").GetHeightValuesArrayPlayerA().Max(Mathf.Abs) < 8f);

        Play.Load(1, InputType.TypeA, 100);
        Play.Run(250);
        Play.Run(3, "space");
        Play.Run(100);
        Assert.InRange(Play.Find<WaveQueueBehaviour>("Blanket").GetHeightValuesArrayPlayerA().Max(Mathf.Abs), 0.5f, 2f);
    }

    [Fact]
    public void TypeCPushesNothingWhileInputIsBlocked()
    {
        Play.Load(2, InputType.TypeC);
        Play.Run(10, "PlayerAButton");
        // The lost ball blocks input, so five more held frames must leave A's array as it was.
        Program.Do("leave Ball(Clone) -8");
        var queue = Play.Find<WaveQueueBehaviour>("Blanket");
        float[] before = queue.GetHeightValuesArrayPlayerA();
        Play.Run(5, "PlayerAButton");
        Assert.Equal(before, queue.GetHeightValuesArrayPlayerA());
    }

    [Fact]
    public void StaminaDrainsWhileHeldRefillsAfterAndStaysFullWhenOff()
    {
        Play.Load(1);
        Play.Run(100, "PlayerBButton");
        float drained = Play.Find<Image>("StaminaA").fillAmount;
        // 100 held frames leave A's bar between 0.3 and 0.4, a drain of about 0.0065 per frame,
        // while B's bar stays full.
        Assert.InRange(drained, 0.3f, 0.4f);
        Assert.Equal(1f, Play.Find<Image>("StaminaB").fillAmount);
        Play.Run(20);
        // Twenty free frames must refill exactly 0.1, which is 0.005 per frame, checked to three
        // decimals.
        Assert.Equal(drained + 0.1f, Play.Find<Image>("StaminaA").fillAmount, 3);

        Play.Load(1);
        // This is set after Load because Load clears every setting; with it off, holding leaves
        // A's bar full.
        PlayerPrefs.SetInt("StaminaOn", 0);
        Play.Run(100, "PlayerBButton");
        Assert.Equal(1f, Play.Find<Image>("StaminaA").fillAmount);
    }

    [Fact]
    public void PushesKeepTheLengthAndEachPlayerEntersAtTheirEnd()
    {
        Play.Load(1);
        Play.Run(1);
        var queue = Play.Find<WaveQueueBehaviour>("Blanket");
        // One push into A keeps the length at 200 and shows only in summed[199]; B's push shows in
        // summed[0].
        queue.PushHeightValuePlayerA(1f);
        float[] summed = queue.GetSummedHeightValueArray();
        Assert.Equal(200, queue.GetHeightValuesArrayPlayerA().Length);
        Assert.Equal(1f, summed[199]);
        Assert.Equal(0f, summed[0]);
        queue.PushHeightValuePlayerB(1f);
        Assert.Equal(200, queue.GetHeightValuesArrayPlayerB().Length);
        Assert.Equal(1f, queue.GetSummedHeightValueArray()[0]);
    }

    [Fact]
    public void HeightAtAWorldXIsTheSummedHeightOfTheElementUnderIt()
    {
        Play.Load(1);
        Play.Run(60, "PlayerBButton");
        var queue = Play.Find<WaveQueueBehaviour>("Blanket");
        float[] summed = queue.GetSummedHeightValueArray();
        // The asserted pairs fit 200 elements 0.05 wide starting at x = -5: 4.925 lies in element
        // 198's span [4.9, 4.95), and 3.025 lies in element 160's span [3.0, 3.05).
        Assert.Equal(summed[198], queue.GetHeightValueForWorldPosX(4.925f));
        Assert.Equal(summed[160], queue.GetHeightValueForWorldPosX(3.025f));
    }

    [Fact]
    public void ResetInputTimeStartsTypeCFromZero()
    {
        Play.Load(1, InputType.TypeC);
        Play.Run(30, "PlayerAButton");
        var queue = Play.Find<WaveQueueBehaviour>("Blanket");
        // After 30 held frames the newest type C value is 2. After resetInputTime, one held frame
        // pushes 0.2, so the value is measured from the reset.
        Assert.Equal(2f, queue.GetHeightValuesArrayPlayerA().Last());
        Play.Find<WaveInputControllerBehaviour>("Blanket").resetInputTime();
        Play.Run(1, "PlayerAButton");
        Assert.Equal(0.2f, queue.GetHeightValuesArrayPlayerA().Last(), 4);
    }
}
