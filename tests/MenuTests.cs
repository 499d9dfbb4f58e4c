/*
 * Checks the menu, scene 0: opening Versus and leaving it with escape, quitting, the stored
 * options, and the animated title, prompt, blanket and background. Settings live in PlayerPrefs,
 * which Play.Load clears, so each test starts with missing values and the first frame stores
 * defaults. Moving pieces are compared with Time.fixedTime or Time.deltaTime after a number of
 * frames. Loading at 100 frames per second shows whether speeds are per second rather than per
 * frame.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void VersusOpensFromTheMenuAndEscapeGoesBack()
    {
        Play.Load(0);
        Program.Do("click Versus");
        // The click takes effect by the next frame, which has loaded scene 2 with a ball.
        Play.Run(1);
        Assert.Equal(2, Scenes.sCurrent);
        Assert.NotNull(GameObject.Find("Ball(Clone)"));
        // Escape is held for one frame and released on the next. The stub's GetKeyUp reports a key
        // on the first frame it is no longer held, so the return to scene 0 needs the second
        // frame.
        Play.Run(1, "escape");
        Play.Run(1);
        Assert.Equal(0, Scenes.sCurrent);
    }

    [Fact]
    public void ExitQuitsTheGame()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        // quitting is static, so the handler is removed before the assert to keep it from reaching
        // later tests.
        Application.quitting += onQuit;
        Play.Load(0);
        Program.Do("click Exit");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void MissingSettingsAreStoredWithDefaultsAndShown()
    {
        Play.Load(0);
        // The first frame stores the defaults; before it, the keys are missing.
        Play.Run(1);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"));
        Assert.Equal(0.5f, Play.Find<Slider>("SoundVolumeSlider").value);
        foreach (string key in new[] { "MuteSound", "MuteMusic", "VsObstacleOn" })
        {
            // Asking with -1 tells a stored 0 apart from a missing key, which would also read as 0
            // with the usual default.
            Assert.Equal(0, PlayerPrefs.GetInt(key, -1));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("StaminaOn"));
        Assert.True(Play.Find<Toggle>("StaminaToggle").isOn);
        Assert.False(Play.Find<Toggle>("MuteSoundToggle").isOn);
    }

    [Fact]
    public void OptionsStoreNewValuesAndShowThemOnTheNextLoad()
    {
        Play.Load(0);
        Play.Run(1);
        Program.Do("toggle MuteMusicToggle");
        Program.Do("slide MusicVolumeSlider 0.8");
        Assert.Equal(1, PlayerPrefs.GetInt("MuteMusic"));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("MusicVolume"));

        // Scenes.Load is called directly because Play.Load would clear the settings just stored.
        Scenes.Load(0);
        Play.Run(1);
        Assert.True(Play.Find<Toggle>("MuteMusicToggle").isOn);
        Assert.Equal(0.8f, Play.Find<Slider>("MusicVolumeSlider").value);
    }

    [Fact]
    public void PromptIsHiddenInTheSecondHalfOfEachTwoSeconds()
    {
        Play.Load(0);
        for (int frame = 0; frame < 100; frame++)
        {
            Play.Run(1);
            // The prompt shows while fixedTime mod 2 is at most 1 and is blank above that: at 2.5
            // s it is shown, and at 1.5 s it is empty.
            Assert.Equal(Time.fixedTime % 2f > 1f ? "" : "Choose a match", Play.Find<Text>("PromptText").text);
        }
    }

    [Fact]
    public void DemoBlanketWavesInTheMenu()
    {
        Play.Load(0);
        // Both the line's point 199 and the collider's point 199 must change over ten frames.
        Play.Run(2);
        var line = Play.Find<LineRenderer>("Blanket");
        Vector2[] points = Play.Find<PolygonCollider2D>("Blanket").points.ToArray();
        float end = line.GetPosition(199).y;
        Play.Run(10);
        Assert.NotEqual(end, line.GetPosition(199).y);
        Assert.NotEqual(points[199].y, Play.Find<PolygonCollider2D>("Blanket").points[199].y);

        Play.Load(0, framesPerSecond: 100);
        Play.Run(20);
        // At 100 frames per second, the newest three A values, elements 197 to 199, must all
        // differ.
        float[] latest = Play.Find<WaveQueueBehaviour>("Blanket").GetHeightValuesArrayPlayerA().Skip(197).ToArray();
        Assert.Equal(3, latest.Distinct().Count());
    }

    [Fact]
    public void TitleFloatsOnASine()
    {
        Play.Load(0);
        Play.Run(10);
        // The title's height is 3 plus the sine of fixedTime, checked after 10 frames to four
        // decimals.
        Assert.Equal(3f + Mathf.Sin(Time.fixedTime), GameObject.Find("Title").transform.position.y, 4);
    }

    [Fact]
    public void BackgroundLayersScrollAtTheirSpeedsAndWrap()
    {
        Play.Load(0);
        string[] layers = { "ForegroundFirst", "MiddlegroundFirst", "BackgroundFirst" };
        float[] speeds = { 1f, 0.3f, 0.1f };
        Play.Run(1);
        float[] before = Array.ConvertAll(layers, name => GameObject.Find(name).transform.position.x);
        Play.Run(1);
        for (int i = 0; i < layers.Length; i++)
        {
            // Each layer moves left by its speed times deltaTime each frame: at 50 fps the
            // foreground moves 0.02 and the back layer 0.002.
            Assert.Equal(before[i] - speeds[i] * Time.deltaTime, GameObject.Find(layers[i]).transform.position.x, 4);
        }

        // 952 frames in all, about 19 s, scroll the foreground some 19 units, yet its first piece
        // must sit between 0 and 1.2 with the second piece 20 units ahead.
        Play.Run(950);
        float first = GameObject.Find("ForegroundFirst").transform.position.x;
        Assert.InRange(first, 0f, 1.2f);
        Assert.Equal(20f, GameObject.Find("ForegroundSecond").transform.position.x - first, 3);

        Play.Load(0, framesPerSecond: 100);
        Play.Run(1);
        first = GameObject.Find("ForegroundFirst").transform.position.x;
        // 100 frames at 100 fps are one second and must move the foreground one unit, so the speed
        // is per second.
        Play.Run(100);
        Assert.Equal(first - 1f, GameObject.Find("ForegroundFirst").transform.position.x, 3);
    }
}
