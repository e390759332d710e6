/*
 * Drives level 1 (build index 2) to a clear through the Game helpers and checks the results
 * sequence: panel slide, ship launch, result box, counters, stars, saved progress and lives.
 * ClearAt waits on the time bar before clearing, so the time star can be tested at chosen seconds.
 * Other tests touch the panel or call the result buttons and star directly.
 */
using System;
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ClearTests : Game
{
    /// <summary>
    /// The result box animator; its bools mark when the box has entered and which stars are filled.
    /// </summary>
    static Animator Box => Named<Animator>("Result Box");

    /// <summary>
    /// The tests treat this object becoming active as the end of the results counting.
    /// </summary>
    static GameObject Buttons => Find<NumbersAnimationShips>().buttons;

    [Fact]
    public void ClearingShowsTheResultsSavesTheStarsUnlocksTheNextLevelAndGivesTheLifeBack()
    {
        Clear();
        Assert.True(Controller.StageStatus());
        Transform panel = Find<SubViewManager>().transform;
        Ship ship = Find<Ship>();
        // At 1.1 s the panel still sits at y -20 and 0.2 s later it is at 0, so the slide ends
        // between 1.1 and 1.3 s after the clear.
        Engine.Run(1.1f);
        Assert.Equal(-20, panel.position.y);
        Engine.Run(0.2f);
        Assert.Equal(0, panel.position.y);
        Assert.True(ship.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Named<StudioEventEmitter>("shipFlying").IsPlaying());
        Vector3 launch = ship.transform.position;
        // A second later the ship has left its launch point, and the box enters only after a
        // further 0.3 s.
        Engine.Run(1);
        Assert.NotEqual(launch, ship.transform.position);
        Assert.False(Box.GetBool("BoxEnter"));
        Engine.Run(0.3f);
        Assert.True(Box.GetBool("BoxEnter"));

        RunUntil(() => Buttons.activeSelf);
        Transform letters = Find<CompleteTextAnimation>().transform;
        for (int i = 0; i < letters.childCount; i++)
        {
            Assert.Equal(28, letters.GetChild(i).GetComponent<Text>().fontSize);
        }
        // The time text is the bar's seconds rounded up, so 12.2 s would show "12".
        Assert.Equal(((int)Math.Ceiling(Find<TimeBar>().Seconds())).ToString(), Named<Text>("Time").text);
        Assert.Equal("1/1", Named<Text>("Ships").text);
        Assert.True(Box.GetBool("FillStar1") && Box.GetBool("FillStar2") && Box.GetBool("FillStar3"));
        Settings.Load();
        // A status of 3 is all three stars; the next level becomes 2 and lives are back at 3.
        Assert.Equal(3, Settings.GetLevelStatus(1));
        Assert.Equal(2, Settings.NextLevel());
        Assert.Equal(3, Settings.PlayerLives());
    }

    // Plays level 1 with the bar's star time set to 0 (2 with the grace) and clears it at a given second.
    static void ClearAt(float second)
    {
        SceneManager.LoadScene(2);
        Find<TimeBar>().starTime = 0;
        // The clear happens at the first frame where the bar has reached the given second.
        RunUntil(() => Find<TimeBar>().Seconds() >= second);
        Select(Second);
        Scenes.Drag(Second.transform.position, -45, 88);
        RunUntil(() => Buttons.activeSelf);
    }

    [Fact]
    public void TheTimeStarHasTwoSecondsOfGraceAndAWorseReplayKeepsTheBest()
    {
        // 1.5 s is inside the two seconds of grace, so the third star fills.
        ClearAt(1.5f);
        Assert.True(Box.GetBool("FillStar3"));
        Assert.Equal(3, Settings.GetLevelStatus(1));

        // 2.5 s is past the grace and loses only the third star, yet the saved status stays at the
        // earlier 3.
        ClearAt(2.5f);
        Assert.True(Box.GetBool("FillStar2"));
        Assert.False(Box.GetBool("FillStar3"));
        Assert.Equal(3, Settings.GetLevelStatus(1));
    }

    [Fact]
    public void ATouchOnThePanelMakesTheCountsFinishAtOnce()
    {
        Clear();
        RunUntil(() => Box.GetBool("BoxEnter"));
        Scenes.Touch(TouchPhase.Began, 0, 0);
        Engine.Frame();
        // Emptying the touches makes the touch last one frame; 0.3 s later the counts are done and
        // the buttons show.
        Input.touches = new Touch[0];
        Engine.Run(0.3f);
        Assert.True(Buttons.activeSelf);
        Assert.Equal(3, Settings.GetLevelStatus(1));
    }

    [Fact]
    public void TheResultButtonsAndTheStarFollowTheirStates()
    {
        SceneManager.LoadScene(2);
        Buttons.SetActive(true);
        Engine.Run(0.5f);
        NextStage next = Find<NextStage>();
        Text label = next.transform.GetChild(1).GetComponent<Text>();
        // The label keeps counting while the button is disabled (0.4, then 0.9) and stays at 0.9
        // once it is enabled again.
        Assert.StartsWith(": 0.4", label.text);
        next.Activate(false);
        Assert.False(next.button.interactable);
        Assert.Equal(Color.grey, next.transform.GetChild(0).GetComponent<Text>().color);
        Engine.Run(0.5f);
        Assert.StartsWith(": 0.9", label.text);
        next.Activate(true);
        Engine.Run(0.5f);
        Assert.True(next.button.interactable);
        Assert.StartsWith(": 0.9", label.text);

        Assert.True(Named<Button>("Replay").interactable);
        // With no lives left, Replay is disabled after one frame.
        Settings.lives = 0;
        Engine.Frame();
        Assert.False(Named<Button>("Replay").interactable);

        StarsAnimation star = Find<StarsAnimation>();
        // With fillStar set, FillStar sets the animator's Star1 bool.
        star.fillStar = true;
        star.FillStar();
        Assert.True(star.GetComponent<Animator>().GetBool("Star1"));

        next.CallNextStage();
        // Build index 3 is the level after level 1.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }
}
