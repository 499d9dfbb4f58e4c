using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void BallSoundPlaysOnCollisionOnly()
    {
        Play.Load(2);
        Play.Run(1);
        var sound = Play.Find<AudioSource>("Ball(Clone)");
        Assert.False(sound.isPlaying);
        Program.Do("hit");
        Assert.True(sound.isPlaying);
    }
}
