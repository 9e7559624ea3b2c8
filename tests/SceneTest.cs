using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene, as the example builds it, and an empty save folder.</summary>
public abstract class SceneTest : IDisposable
{
    readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter Output = new StringWriter();

    protected SceneTest() : this(buildType.Standard) { }

    protected SceneTest(buildType build)
    {
        PlayerPrefs.Folder = saveFolder;
        Unibiller.ResetForTest();
        Scene.Build(build);
        Host.Frames(1);
    }

    /// <summary>Builds the scene again as on a device of that culture, whose region gives the speed units.</summary>
    protected static void BuildIn(string culture)
    {
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        CultureInfo.CurrentCulture.ClearCachedData();
        Scene.Build();
        Host.Frames(1);
    }

    /// <summary>Runs example commands, one per line, and returns what they printed.</summary>
    protected string Run(string commands)
    {
        Output.GetStringBuilder().Clear();
        foreach (string line in commands.Split('\n')) Host.Run(line, Output);
        return Output.ToString();
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Scene.Find(name).GetComponent<T>();
    }

    public void Dispose()
    {
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }
}
