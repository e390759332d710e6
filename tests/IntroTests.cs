/*
 * Covers the intro scene: taps before and after the first second, the automatic fade at nine
 * seconds and the load of the level menu, then the fade panel's positions in the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class IntroTests : Game
{
    /// <summary>
    /// One frame with a began touch, then a frame with none, so the next Tap counts as a new touch.
    /// </summary>
    static void Tap()
    {
        Scenes.Touch(TouchPhase.Began, 0, 0);
        Engine.Frame();
        Input.touches = new Touch[0];
        Engine.Frame();
    }

    [Fact]
    public void ATouchAfterTheFirstSecondFadesTheIntroAndAnotherLoadsTheLevelMenu()
    {
        Intro intro = Find<Intro>();
        // A tap inside the first second does nothing.
        Tap();
        Assert.False(intro.introFade.activeSelf);
        Engine.Run(1);
        Tap();
        Assert.True(intro.introFade.activeSelf);
        // The intro is moved out to (999, 999) while the touch-to-play prompt shows and the start
        // object sits at the origin.
        Assert.Equal(new Vector3(999, 999, 0), intro.transform.position);
        Assert.True(intro.touchToPlay.activeSelf);
        Assert.Equal(Vector3.zero, intro.startGame.transform.position);

        Tap();
        // The third tap loads the level menu between 0.1 and 0.3 s later.
        Engine.Run(0.1f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.2f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheIntroFadesByItselfAfterNineSeconds()
    {
        Intro intro = Find<Intro>();
        // The fade starts between 8.9 and 9.1 s without a touch, and the scene stays the intro.
        Engine.Run(8.9f);
        Assert.False(intro.introFade.activeSelf);
        Engine.Run(0.2f);
        Assert.True(intro.introFade.activeSelf);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheFadePanelStartsAtItsParentsOriginAndHidesUp()
    {
        SceneManager.LoadScene(1);
        Engine.Frame();
        Fade fade = Find<Fade>();
        Assert.Equal(Vector3.zero, fade.transform.localPosition);
        fade.Hide();
        // Hide lifts the panel 6000 units; GoToPosition brings it back and sets the Fade bool.
        Assert.Equal(new Vector3(0, 6000, 0), fade.transform.localPosition);
        fade.GoToPosition();
        Assert.Equal(Vector3.zero, fade.transform.localPosition);
        Assert.True(fade.GetComponent<Animator>().GetBool("Fade"));
    }
}
