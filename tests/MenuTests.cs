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
}
