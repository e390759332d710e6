// Starts the game as the engine would and plays level 1 with touches: the light reaches the second
// satellite, the player selects it and turns it towards the planet, and the level is cleared.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Say(string line)
    {
        Console.WriteLine("== " + line);
    }

    static string On<T>(Func<T, bool> isOn) where T : UnityEngine.Object
    {
        return string.Join(", ", UnityEngine.Object.FindObjectsOfType<T>().Select(o => o.name + (isOn(o) ? " on" : " off")));
    }

    static void Network()
    {
        Say("satellites: " + On<Satellite>(s => s.IsSatelliteOn()) + "; planets: " + On<Planet>(p => p.IsPlanetOn()) + "; ships: " + On<Ship>(s => s.IsShipOn()));
    }

    static void Main()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "light-puzzle-example-" + Guid.NewGuid());
        Scenes.Boot();
        LoadSettings settings = UnityEngine.Object.FindObjectOfType<LoadSettings>();
        Say("lives at the start: " + settings.PlayerLives());

        SceneManager.LoadScene(2);
        Satellite second = UnityEngine.Object.FindObjectsOfType<Satellite>()[1];
        for (int frame = 0; frame < 600 && !second.transform.GetChild(0).gameObject.activeSelf; frame++)
        {
            Engine.Frame();
        }
        Say("level " + UnityEngine.Object.FindObjectOfType<ShowLevel>().GetComponent<Text>().text + ", lives now " + settings.PlayerLives());
        Network();

        second.transform.GetChild(second.transform.childCount - 1).GetComponent<SelectSatButton>().SatelliteSelected();
        Say("selected " + second.name + ": " + second.isSatelliteSelected());
        float before = second.transform.eulerAngles.z;
        Scenes.Drag(second.transform.position, before, 88);
        Say("angle before the drag " + before + ", after the release " + second.transform.eulerAngles.z);
        Engine.Run(1.5f);
        Network();

        GameController controller = UnityEngine.Object.FindObjectOfType<GameController>();
        Say("stage cleared: " + controller.StageStatus());
        NumbersAnimationShips ships = UnityEngine.Object.FindObjectOfType<NumbersAnimationShips>();
        for (int frame = 0; frame < 3600 && !ships.buttons.activeSelf; frame++)
        {
            Engine.Frame();
        }
        Say("result: time " + UnityEngine.Object.FindObjectOfType<NumbersAnimationTime>().GetComponent<Text>().text + " s, ships " + ships.GetComponent<Text>().text);
        Say("stars saved for level 1: " + settings.GetLevelStatus(1) + ", next level " + settings.NextLevel() + ", lives at the end " + settings.PlayerLives());
        Directory.Delete(Application.persistentDataPath, true);
    }
}
