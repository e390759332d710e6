/*
 * Handles the pause and settings menu. Pausing tells GameController and slides the pause view in,
 * and Update closes it on its own once the game ends or the stage clears. Submenus are reached by
 * shifting one tagged menu object sideways by menuPosX or vertically by multiples of menuPosY.
 * GoBack picks between opening pause, stepping the menu back one screen and dismissing it, from
 * the pause state and the menu's x position.
 */
using UnityEngine;

public class PauseButtons : MonoBehaviour {

    GameController controller;
    TimeBar timeBar;
    LoadSettings settings;
    ChangeLanguageButton changeLanguage;
    public PauseSubViewManager subViewManager;
    public PauseBoxManager pauseBox;
    private SoundManager soundManager;
	public bool isLevelSelectionScene;

	public GameObject mainPauseMenu;

	int menuPosX, menuPosY;

    bool pause, tapControl;

	// Use this for initialization
	void Start () {
        subViewManager = FindObjectOfType<PauseSubViewManager> ();
        controller = FindObjectOfType<GameController>();
        changeLanguage = FindObjectOfType<ChangeLanguageButton>();
        timeBar = FindObjectOfType<TimeBar>();
        settings = FindObjectOfType<LoadSettings>();
        mainPauseMenu = GameObject.FindGameObjectWithTag ("MainPauseObject");

		// Sideways steps are 40 units in a level and 80 in level selection. The vertical moves set
		// y to -menuPosY and -2 * menuPosY, that is 80 and 160.
		menuPosX = 40;
		menuPosY = -80;

		if (isLevelSelectionScene) {
			menuPosX = 80;
		}

		soundManager = FindObjectOfType<SoundManager> ();
	}
	
	// Update is called once per frame
	void Update () {
        if (controller.IsGameOver() || controller.StageStatus())
        {
            if (pause)
            {
                Dismiss();
            }
        }
	}

    public void Pause()
    {
		soundManager.Click ();
        // No pause opens once the game is over or the stage is cleared.
        if (!controller.IsGameOver() && !controller.StageStatus())
        {
            pause = true;
            controller.SetPause(pause);
            subViewManager.GetComponent<PauseSubViewManager>().GoToPosition();
        }
    }

    public void Dismiss()
    {
		soundManager.Click ();
        pause = false;
        controller.SetPause(pause);
        subViewManager.GetComponent<PauseSubViewManager>().Dismiss();
    }

    public void Configurations()
    {
		soundManager.Click ();
        MovePauseMenuForward();
    }

    public void MusicOnOff()
    {
		soundManager.Click ();
        settings.TurnOnOffTheMusic();
    }

    public void SFXOnOff()
    {
		// SFX is toggled before the click plays, and then ship sounds stop or resume to match the
		// new setting read back from LoadSettings.
		settings.TurnSFXOnOff ();
		soundManager.Click ();

		if (!settings.GetComponent<LoadSettings> ().SFXOnOff ()) {
			soundManager.StopAllShips ();
		} else {
			soundManager.ResumeShips ();
		}
    }

    public void Credits()
    {

    }

    public void GoBack()
    {
        // Outside level selection with no pause open, Back opens pause. Otherwise, a menu shifted
        // left (x < 0) steps back one screen, and a menu at x >= 0 is dismissed.
        if (!pause && !isLevelSelectionScene)
        {
            Pause();
        }
        else
        {
            if (mainPauseMenu.transform.localPosition.x < 0)
            {
				MovePauseMenuBack();
            }
            else
            {
                Dismiss();
            }
        }
    }

    public void ScreenBack()
    {
        MovePauseMenuBack();
    }

    public void MovePauseMenuForward()
    {
		soundManager.Click ();
        // x is truncated to an int before each step; in a level, x 0 becomes -40 after one forward
        // move and returns to 0 after MovePauseMenuBack.
        int actualPosition = (int) mainPauseMenu.transform.localPosition.x;
        // y and z reset to 0, so a forward move from a lowered position also lifts the menu.
        mainPauseMenu.transform.localPosition = new Vector3(actualPosition - menuPosX, 0, 0);
    }

    public void MovePauseMenuDown()
    {
		soundManager.Click ();
        mainPauseMenu.transform.localPosition = new Vector3(0, -menuPosY, 0);
    }

    public void MovePauseMenuDownDown()
    {
		soundManager.Click ();
        mainPauseMenu.transform.localPosition = new Vector3(0, -2 * menuPosY, 0);
    }

    public void MovePauseMenuBack()
    {
		soundManager.Click ();
        int actualPosition = (int)mainPauseMenu.transform.localPosition.x;
        mainPauseMenu.transform.localPosition = new Vector3(actualPosition + menuPosX, 0, 0);
        // Going back also closes the language option buttons.
        HideLanguage();
    }

    public void MovePauseMenuBackUp()
    {
		soundManager.Click ();
        mainPauseMenu.transform.localPosition = new Vector3(0, 0, 0);
    }

    public void HideLanguage()
    {
        changeLanguage.GetComponent<ChangeLanguageButton>().HideTexts();
    }
}
