using System.Linq;
using UnityEngine;
using Xunit;

public class BlanketTests
{
    [Fact]
    public void HeightAtAWorldXIsTheSummedHeightOfTheElementUnderIt()
    {
        Play.Load(1);
        Play.Run(60, "PlayerBButton");
        var queue = Play.Find<WaveQueueBehaviour>("Blanket");
        float[] summed = queue.GetSummedHeightValueArray();
        Assert.Equal(summed[198], queue.GetHeightValueForWorldPosX(4.925f));
        Assert.Equal(summed[160], queue.GetHeightValueForWorldPosX(3.025f));
    }

    [Fact]
    public void ResetInputTimeStartsTypeCFromZero()
    {
        Play.Load(1, InputType.TypeC);
        Play.Run(30, "PlayerAButton");
        var queue = Play.Find<WaveQueueBehaviour>("Blanket");
        Assert.Equal(2f, queue.GetHeightValuesArrayPlayerA().Last());
        Play.Find<WaveInputControllerBehaviour>("Blanket").resetInputTime();
        Play.Run(1, "PlayerAButton");
        Assert.Equal(0.2f, queue.GetHeightValuesArrayPlayerA().Last(), 4);
    }
}
