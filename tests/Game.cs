// Each test starts from a reset engine, a fresh persistentDataPath and the game's first scene.
using System;
using System.Linq;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "light-puzzle-" + Guid.NewGuid());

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

    protected static T Named<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Single(c => c.name == name);
    }

    protected static GameController Controller => Find<GameController>();

    protected static Satellite[] Satellites => UnityEngine.Object.FindObjectsOfType<Satellite>();

    // The satellite that the first one's beam reaches.
    protected static Satellite Second => Satellites[1];

    protected static bool Lit(Satellite satellite)
    {
        return satellite.transform.GetChild(0).gameObject.activeSelf;
    }

    protected static void RunUntil(Func<bool> done, float seconds = 10)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            Engine.Frame();
        }
        Assert.True(done());
    }

    // Loads a level (build index 2 is level 1) and runs frames until its second satellite is lit.
    protected static void Play(int buildIndex = 2)
    {
        SceneManager.LoadScene(buildIndex);
        RunUntil(() => Lit(Second));
    }

    // Touches a satellite's button.
    protected static void Select(Satellite satellite)
    {
        satellite.transform.GetChild(satellite.transform.childCount - 1).GetComponent<SelectSatButton>().SatelliteSelected();
    }

    // A finger 1.5 units from a satellite, at an angle, for one frame.
    protected static void Finger(Satellite satellite, TouchPhase phase, float angle)
    {
        Vector3 p = satellite.transform.position;
        Scenes.Touch(phase, p.x + 1.5f * Mathf.Cos(angle * Mathf.PI / 180), p.y + 1.5f * Mathf.Sin(angle * Mathf.PI / 180));
        Engine.Frame();
    }

    // Plays level 1 and turns its second satellite onto the planet and the ship.
    protected static void Clear()
    {
        Play();
        Select(Second);
        Scenes.Drag(Second.transform.position, -45, 88);
    }

    protected static void AssertAngle(float expected, float actual)
    {
        float difference = ((actual - expected) % 360 + 540) % 360 - 180;
        Assert.True(Math.Abs(difference) < 0.01f, "angle " + actual + ", expected " + expected);
    }
}
