// Each test starts from a reset engine, a fresh persistentDataPath and the game's first scene.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "satellight-" + Guid.NewGuid());

    protected Game()
    {
        CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-GB");
        Application.persistentDataPath = dataPath;
        Scenes.Boot();
    }

    public void Dispose()
    {
        Directory.Delete(dataPath, true);
        Assert.Empty(Engine.Exceptions);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static LoadSettings Settings => Find<LoadSettings>();
}
