/*
 * Tests life refills two ways: by moving LoadSettings' private refill mark into the past, and by a
 * rewarded ad whose result is set before ShowAd. Each refill checks both the life count and where
 * Chrono moves the mark.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class LivesTests : Game
{
    static void SetRefillMark(DateTime mark)
    {
        // Reflection lets the test age the mark instead of waiting real minutes.
        typeof(LoadSettings).GetField("timeToEarnLife", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Settings, mark);
    }

    [Fact]
    public void ALifeComesBackAfterThirtyMinutesAwayAndAnotherByAWatchedAd()
    {
        // Two losses leave one life from the three a fresh save has.
        Settings.PlayerLostLife();
        Settings.PlayerLostLife();
        DateTime mark = DateTime.Now.AddMinutes(-31);
        SetRefillMark(mark);
        SceneManager.LoadScene(1);
        Engine.Frame();
        Assert.Equal(2, Settings.PlayerLives());
        // The mark advances by exactly 30 minutes rather than to now, so the one leftover minute
        // counts toward the next life.
        Assert.Equal(mark.AddMinutes(30), Settings.Chrono());

        EarnLifeByAdButton button = Find<EarnLifeByAdButton>();
        button.CallAdSubview();
        // The ad view shows at y 4.4 and is sent to 9999 after the ad.
        Assert.Equal(4.4f, button.adSubview.transform.position.y);
        Advertisement.SetNextResult(ShowResult.Finished);
        DateTime before = DateTime.Now;
        Find<ShowAds>().ShowAd();
        Assert.Equal(3, Settings.PlayerLives());
        // The reward restarts the mark at the time of the ad, and a frame later the ad button
        // hides.
        Assert.True(Settings.Chrono() >= before);
        Assert.Equal(9999, button.adSubview.transform.position.y);
        Engine.Frame();
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void LongerAwayGivesALifeAFrameUpToThreeAndTheMarkStopsAtThree()
    {
        Settings.PlayerLostLife();
        Settings.PlayerLostLife();
        // 75 minutes is two refills; they arrive a frame apart within 0.05 s, and since lives stop
        // at three the mark moves only once.
        DateTime mark = DateTime.Now.AddMinutes(-75);
        SetRefillMark(mark);
        Engine.Run(0.05f);
        Assert.Equal(3, Settings.PlayerLives());
        Assert.Equal(mark.AddMinutes(30), Settings.Chrono());
    }

    [Fact]
    public void AnAdThatFailsShowsTheUnavailableNoticeAndGivesNoLife()
    {
        Settings.PlayerLostLife();
        SceneManager.LoadScene(1);
        Engine.Frame();
        ShowAds ads = Find<ShowAds>();
        // Without a Finished result no life is given, the unavailable notice comes to y 2.98 and
        // the ad button stays.
        ads.ShowAd();
        Assert.Equal(2, Settings.PlayerLives());
        Assert.Equal(new Vector3(0, 2.98f, 0), ads.adUnavailable.transform.position);
        Assert.True(Find<EarnLifeByAdButton>().gameObject.activeSelf);
    }
}
