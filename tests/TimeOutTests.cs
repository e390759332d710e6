/*
 * Runs level 1's time bar to its end and checks the game over that follows. The ships and their
 * sound stop, the panel enters and a life is gone. The refill clock is stamped, and the lost heart
 * fades, then fades back in when a life is earned. The file also checks hiding spare hearts and
 * the star marker.
 */
using System;
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TimeOutTests : Game
{
    [Fact]
    public void RunningOutOfTimeEndsTheGameStopsTheShipsAndFadesTheLostHeart()
    {
        SceneManager.LoadScene(2);
        TimeBar bar = Find<TimeBar>();
        bar.limitTime = 5;
        RunUntil(() => Lit(Second));
        Select(Second);
        Scenes.Drag(Second.transform.position, -45, -180);
        Assert.True(Find<Ship>().IsShipOn());
        Assert.True(Named<StudioEventEmitter>("shipOn1").IsPlaying());

        // Runs to 2.5 s of game time, and with a 5 s limit the bar is half full.
        Engine.Run(2.5f - Time.time);
        Assert.Equal(0.5f, bar.GetComponent<Image>().fillAmount, 2);
        Engine.Run(1.6f);
        Assert.True(Named<StudioEventEmitter>("timeEnding").IsPlaying());
        Assert.Equal(0, bar.GetComponent<Image>().color.a);
        Assert.False(Controller.IsGameOver());

        DateTime before = DateTime.Now;
        // Game over comes within 1.5 s after the warning and stamps the refill clock no earlier
        // than this moment.
        RunUntil(() => Controller.IsGameOver(), 1.5f);
        Assert.False(Named<StudioEventEmitter>("shipOn1").IsPlaying());
        Assert.True(Named<Animator>("Game Over Panel").GetBool("enter"));
        Assert.Equal(2, Settings.PlayerLives());
        Assert.True(Settings.Chrono() >= before);
        Engine.Run(0.1f);
        Assert.True(Named<Animator>("Heart 3").GetBool("fade"));
        Assert.False(Named<Animator>("Heart 2").GetBool("fade"));
        Assert.True(Named<StudioEventEmitter>("lostLife").IsPlaying());

        Settings.PlayerEarnedLife();
        Engine.Frame();
        Assert.True(Named<Animator>("Heart 3").GetBool("fadeIn"));
    }

    [Fact]
    public void TheHeartsPastLivesPlusOneHideAfterASecond()
    {
        Settings.PlayerLostLife();
        SceneManager.LoadScene(2);
        GameObject second = Named<SubViewLifes>("Heart 2").gameObject, third = Named<SubViewLifes>("Heart 3").gameObject;
        // Heart 3 is still shown at 0.9 s and hidden by 1.1 s, while Heart 2 stays.
        Engine.Run(0.9f);
        Assert.True(third.activeSelf);
        Engine.Run(0.2f);
        Assert.True(second.activeSelf);
        Assert.False(third.activeSelf);
    }

    [Fact]
    public void TheStarMarkerSitsAtTheStarTimeAndTurnsOffOncePassed()
    {
        SceneManager.LoadScene(2);
        Find<TimeBar>().starTime = 1;
        Engine.Frame();
        StarLimit marker = Find<StarLimit>();
        // The expected x works out to about 277.564, checked to three decimals.
        Assert.Equal(616.4f - 3 * 616.4f / 60 - 308.0161f, marker.transform.localPosition.x, 3);
        Engine.Run(2.9f);
        Assert.Null(marker.GetComponent<Image>().sprite);
        Engine.Run(0.2f);
        Assert.Same(marker.starOff, marker.GetComponent<Image>().sprite);
    }
}
