/*
 * Drives the settings menu outside gameplay by sliding one tagged menu object. Forward and back
 * shift x by 80 units, the vertical moves set y to 80 or 160, and MovePauseMenuBackUp returns the
 * menu to the origin. The music and SFX toggles play a click and then go through LoadSettings.
 */
using UnityEngine;

public class SettingsLS : MonoBehaviour {

    LoadSettings settings;
    ChangeLanguageButton changeLanguage;
    public PauseSubViewManager subViewManager;
    public PauseBoxManager pauseBox;
    private SoundManager soundManager;
	public GameObject mainPauseMenu;

	int menuPosX, menuPosY;

    bool pause, tapControl;

	// Use this for initialization
	void Start () {
        subViewManager = FindObjectOfType<PauseSubViewManager> ();
        changeLanguage = FindObjectOfType<ChangeLanguageButton>();
        settings = FindObjectOfType<LoadSettings>();
        mainPauseMenu = GameObject.FindGameObjectWithTag ("MainPauseObject");
        menuPosY = -80;
        menuPosX = 80;
        soundManager = FindObjectOfType<SoundManager> ();
    }
	
    public void MusicOnOff()
    {
        soundManager.Click();
        settings.TurnOnOffTheMusic();
    }

    public void SFXOnOff()
    {
		settings.TurnSFXOnOff ();
        soundManager.Click();
    }

    public void Credits()
    {

    }

    public void GoBack()
    {
        // Back steps only when the menu is shifted left; at x >= 0 it does nothing.
        if (mainPauseMenu.transform.localPosition.x < 0)
        {
            MovePauseMenuBack();
        }
    }

    public void ScreenBack()
    {
        MovePauseMenuBack();
    }

    public void MovePauseMenuForward()
    {
        soundManager.Click();
        // x is truncated to an int. From 0, one forward move gives -80 and MovePauseMenuBack
        // returns it to 0; y and z reset to 0 on each move.
        int actualPosition = (int) mainPauseMenu.transform.localPosition.x;
        mainPauseMenu.transform.localPosition = new Vector3(actualPosition - menuPosX, 0, 0);
    }

    public void MovePauseMenuDown()
    {
        soundManager.Click();
        mainPauseMenu.transform.localPosition = new Vector3(0, -menuPosY, 0);
    }

    public void MovePauseMenuDownDown()
    {
        soundManager.Click();
        mainPauseMenu.transform.localPosition = new Vector3(0, -2 * menuPosY, 0);
    }

    public void MovePauseMenuBack()
    {
        soundManager.Click();
        int actualPosition = (int)mainPauseMenu.transform.localPosition.x;
        mainPauseMenu.transform.localPosition = new Vector3(actualPosition + menuPosX, 0, 0);
        // Stepping back also hides the language option buttons.
        HideLanguage();
    }

    public void MovePauseMenuBackUp()
    {
        soundManager.Click();
        mainPauseMenu.transform.localPosition = new Vector3(0, 0, 0);
    }

    public void HideLanguage()
    {
        changeLanguage.GetComponent<ChangeLanguageButton>().HideTexts();
    }
}
