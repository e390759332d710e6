/*
 * Drives the level-selection settings screen and checks that music, sound and language changes
 * take effect and are written out, since a reload or restart reads them back. It also checks that
 * the menu slides between its positions.
 */
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SettingsTests : Game
{
    [Fact]
    public void TheSettingsScreenTogglesMusicAndSoundAndChangesTheLanguage()
    {
        SceneManager.LoadScene(1);
        Engine.Frame();
        Find<LevelSelectionConfig>().CallConfig();
        SettingsLS screen = Find<SettingsLS>();
        Assert.Equal(Vector3.zero, screen.transform.position);

        // Music is toggled through the Volume parameter of the settings object's emitter, 0 when
        // off and 1 when on. The third toggle leaves it off for the reload check.
        StudioEventEmitter music = Settings.GetComponent<StudioEventEmitter>();
        screen.MusicOnOff();
        Assert.Equal(0, music.Parameters["Volume"]);
        screen.MusicOnOff();
        Assert.Equal(1, music.Parameters["Volume"]);
        screen.MusicOnOff();
        screen.SFXOnOff();
        Assert.False(Settings.SFXOnOff());

        ChangeLanguageButton language = Find<ChangeLanguageButton>();
        // The second selector marks English at start. Choosing Portuguese moves the mark to the
        // first, and a second ShowButtons hides the buttons again.
        Assert.True(language.selector2.activeSelf);
        language.ShowButtons();
        Assert.True(language.button1.activeSelf && language.button2.activeSelf);
        language.Portugues();
        Assert.True(language.selector1.activeSelf);
        Assert.False(language.selector2.activeSelf);
        language.ShowButtons();
        Assert.False(language.button1.activeSelf);

        Settings.Load();
        Assert.Equal("portugues", Settings.ActualLanguage());
        Assert.False(Settings.MusicOnOff());
        Assert.False(Settings.SFXOnOff());
    }

    [Fact]
    public void SoundOrMusicTurnedOffAloneIsStillOffAfterARestart()
    {
        SceneManager.LoadScene(1);
        Engine.Frame();
        Find<SettingsLS>().SFXOnOff();
        // Each toggle must be saved on its own, so the boot reads it back as off.
        Scenes.Boot();
        Assert.False(Settings.SFXOnOff());

        SceneManager.LoadScene(1);
        Engine.Frame();
        Find<SettingsLS>().MusicOnOff();
        Scenes.Boot();
        Assert.Equal(0, Settings.GetComponent<StudioEventEmitter>().Parameters["Volume"]);
    }

    [Fact]
    public void TheMenuMovesForwardBackDownAndUpAndGoBackStepsBackOnlyWhenSlid()
    {
        SceneManager.LoadScene(1);
        Engine.Frame();
        SettingsLS screen = Find<SettingsLS>();
        Transform menu = GameObject.FindGameObjectWithTag("MainPauseObject").transform;
        ChangeLanguageButton language = Find<ChangeLanguageButton>();
        // GoBack at the root leaves the menu at zero, and after sliding forward it returns to zero
        // and hides the language buttons. Down goes to y 80, DownDown to 160, and BackUp returns
        // to zero.
        screen.GoBack();
        Assert.Equal(Vector3.zero, menu.localPosition);
        screen.MovePauseMenuForward();
        Assert.Equal(new Vector3(-80, 0, 0), menu.localPosition);
        language.ShowButtons();
        screen.GoBack();
        Assert.Equal(Vector3.zero, menu.localPosition);
        Assert.False(language.button1.activeSelf);
        screen.MovePauseMenuDown();
        Assert.Equal(new Vector3(0, 80, 0), menu.localPosition);
        screen.MovePauseMenuDownDown();
        Assert.Equal(new Vector3(0, 160, 0), menu.localPosition);
        screen.MovePauseMenuBackUp();
        Assert.Equal(Vector3.zero, menu.localPosition);
    }
}
