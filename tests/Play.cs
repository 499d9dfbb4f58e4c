using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: its scenes, its commands, fresh settings.</summary>
static class Play
{
    public static void Load(int scene, InputType inputType = InputType.TypeB, int framesPerSecond = 50)
    {
        PlayerPrefs.DeleteAll();
        Engine.sFramesPerSecond = framesPerSecond;
        Scenes.sInputType = inputType;
        Scenes.Load(scene);
    }

    public static void Run(int frames, string held = "") => Program.Do($"run {frames} {held}");

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
