/*
 * Exercises the pause panel during play. Pausing freezes the time bar and dismissing lets it run
 * again. The sound toggle stops and restarts the ship sound layers, and GoBack acts according to
 * how deep the menu is. A pause that is open at game over is closed, and no pause can open after a
 * game over or a cleared level.
 */
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : Game
{
    /// <summary>
    /// The panel sits at y 0 while shown and at y -60 while hidden, as the assertions below check.
    /// </summary>
    static Transform Panel => Find<PauseSubViewManager>().transform;

    [Fact]
    public void PauseStopsTheTimeBarAndDismissSendsThePanelBack()
    {
        Play();
        PauseButtons pause = Find<PauseButtons>();
        Image bar = Find<TimeBar>().GetComponent<Image>();
        pause.Pause();
        Assert.Equal(0, Panel.position.y);
        Assert.True(Controller.IsGamePaused());
        float fill = bar.fillAmount;
        Engine.Run(1);
        Assert.Equal(fill, bar.fillAmount);

        pause.Dismiss();
        Assert.Equal(-60, Panel.position.y);
        Engine.Run(1);
        Assert.True(bar.fillAmount < fill);
    }

    [Fact]
    public void SFXOffStopsTheShipLayersAndOnResumesThem()
    {
        Play();
        Select(Second);
        // Dragging from -45 to -180 lights a ship, which starts the first ship sound layer.
        Scenes.Drag(Second.transform.position, -45, -180);
        StudioEventEmitter layer = Named<StudioEventEmitter>("shipOn1");
        Assert.True(layer.IsPlaying());
        Find<PauseButtons>().SFXOnOff();
        Assert.False(Settings.SFXOnOff());
        Assert.False(layer.IsPlaying());
        Find<PauseButtons>().SFXOnOff();
        Assert.True(layer.IsPlaying());
    }

    [Fact]
    public void GoBackPausesStepsTheMenuBackOrDismisses()
    {
        Play();
        PauseButtons pause = Find<PauseButtons>();
        Transform menu = GameObject.FindGameObjectWithTag("MainPauseObject").transform;
        ChangeLanguageButton language = Find<ChangeLanguageButton>();
        // With no pause open, GoBack opens it. From the configurations view it slides the menu
        // back to x 0 and hides the language buttons while staying paused. From the root view it
        // dismisses.
        pause.GoBack();
        Assert.Equal(0, Panel.position.y);

        pause.Configurations();
        Assert.Equal(-40, menu.localPosition.x);
        language.ShowButtons();
        pause.GoBack();
        Assert.Equal(0, menu.localPosition.x);
        Assert.False(language.button1.activeSelf);
        Assert.Equal(0, Panel.position.y);

        pause.GoBack();
        Assert.Equal(-60, Panel.position.y);
        Assert.False(Controller.IsGamePaused());
    }

    [Fact]
    public void AnOpenPauseClosesAtGameOverAndNoneOpensThenOrAfterAClear()
    {
        Play();
        PauseButtons pause = Find<PauseButtons>();
        pause.Pause();
        Controller.GameOver();
        Engine.Frame();
        Assert.Equal(-60, Panel.position.y);
        pause.Pause();
        Assert.Equal(-60, Panel.position.y);

        Clear();
        Find<PauseButtons>().Pause();
        Assert.Equal(-60, Panel.position.y);
        Assert.False(Controller.IsGamePaused());
    }
}
