/*
 * Builds level-selection states from saved progress and checks what the menu scene shows after one
 * frame. It covers the star prefabs under played levels, which level buttons accept input, and
 * where the next-level marker and the menu strip sit. It also covers the lives counter with its
 * icons, and the refill clock and texts in the chosen language.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Looks up a level button by using its level number as the object's name, so Level(2) finds
    /// the object named "2".
    /// </summary>
    static Transform Level(int level) => Named<LevelSelectionSphereManager>(level.ToString()).transform;

    [Fact]
    public void TheMenuLocksLevelsPastTheNextShowsStarsLivesAndTheRefillClock()
    {
        // Clearing level 1 with 2 stars makes level 2 the next playable one. One lost life leaves
        // 2, so the counter reads x2, two icons numbered 1 and 2 exist, and the refill clock
        // counts down instead of showing Full.
        Settings.ActualLevel(1);
        Settings.LevelStatus(1, 2);
        Settings.PlayerLostLife();
        SceneManager.LoadScene(1);
        Engine.Frame();

        Assert.Equal("2 Stars(Clone)", Level(1).GetChild(0).name);
        Assert.Equal(0, Level(2).childCount);
        Assert.True(Level(2).GetComponent<Button>().interactable);
        Assert.False(Level(3).GetComponent<Button>().interactable);
        Assert.Equal(Level(2).position, Find<LevelSelectNext>().transform.position);
        Assert.Equal(-200, Find<MenuPosition>().transform.localPosition.x);
        Assert.Equal("x2", Find<LifeManager>().GetComponent<Text>().text);
        Lifes[] icons = UnityEngine.Object.FindObjectsOfType<Lifes>();
        Assert.Equal(new[] { 1, 2 }, icons.Select(l => l.lifeNumber));
        Assert.Equal("29:59", Find<Chronometer>().GetComponent<Text>().text);
        Assert.Equal("Levels", Find<TextsPTEN>().GetComponent<Text>().text);
    }

    [Fact]
    public void AtThreeLivesTheClockShowsFullAndTextsFollowTheLanguage()
    {
        // With the fresh defaults of three lives and nothing cleared, the clock reads Full, the
        // strip stays at x 0 and the marker sits on level 1.
        SceneManager.LoadScene(1);
        Engine.Frame();
        Assert.Equal("Full", Find<Chronometer>().GetComponent<Text>().text);
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<Lifes>().Length);
        Assert.Equal(0, Find<MenuPosition>().transform.localPosition.x);
        Assert.Equal(Level(1).position, Find<LevelSelectNext>().transform.position);

        Settings.ChangeLanguage("portugues");
        Engine.Frame();
        Assert.Equal("Cheio", Find<Chronometer>().GetComponent<Text>().text);
        Assert.Equal("Fases", Find<TextsPTEN>().GetComponent<Text>().text);
    }
}
