/*
 * Counts the lit-ship score up on screen, one ship per step with a sound each. It then reports to
 * the SubViewBoxManager: a star when every ship is lit, otherwise the next result item. After that
 * it shows the buttons and saves the star total through TotalOfStars. AnimateShipNumber stores the
 * counts and starts a delayed chain, and each AnimateShip round starts the next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Mesmo que NumbersAnimationTime, só que para pontuação de naves

public class NumbersAnimationShips : MonoBehaviour {

    private int illuminatedShips;
    private int totalShips;
    private int animationNumberShips;
    private Text showingText;

    public SubViewBoxManager subViewBoxManager;
    public GameObject buttons;
    private SoundManager soundManager;

    public bool test;

    private float waitWaitAndGo = 0.5f;
    private float waitContinueRoutine = 0.2f;

    

    void Start() {
        showingText = GetComponent<Text>();
        soundManager = FindObjectOfType<SoundManager>();
    }
	
	void Update () {
        if (test)
        {
            // Inspector test hook that runs the animation once for 3 lit ships out of 4.
            AnimateShipNumber(3, 4);
            test = false;
        }
	}

    public void AnimateShipNumber(int illuminatedShipsNumber, int totalShipNumber)
    {
        illuminatedShips = illuminatedShipsNumber;
        totalShips = totalShipNumber;
        StartCoroutine(WaitAndGo());
    }

    IEnumerator WaitAndGo()
    {
        yield return new WaitForSeconds(waitWaitAndGo);
        StartCoroutine(AnimateShip());
    }
    IEnumerator AnimateShip()
    {
            // The text is shown before the increment. For (3, 4) it reads 0/4, 1/4, 2/4, 3/4 with
            // three sounds, then CheckNextItem runs because 3 is not 4.
            showingText.text = animationNumberShips.ToString() + "/" + totalShips.ToString();

            if (animationNumberShips < illuminatedShips)
            {
                animationNumberShips++;
                soundManager.ShipCounting();
                yield return new WaitForSeconds(waitContinueRoutine);
                StartCoroutine(AnimateShip());
            }
            else
            {
                yield return new WaitForSeconds(waitWaitAndGo);
                string finalPontuation = animationNumberShips.ToString() + "/" + totalShips.ToString();
                showingText.text = finalPontuation;

                if (illuminatedShips == totalShips)
                {
                    subViewBoxManager.FillStar();
                }
                else
                {
                    subViewBoxManager.CheckNextItem();
                }

                buttons.SetActive(true);
            subViewBoxManager.TotalOfStars();
        }
    }

    public void ZeroWaiting()
    {
        // Only waits created after this call get shorter; a WaitForSeconds already running keeps
        // its length.
        waitWaitAndGo = 0.00001f;
        waitContinueRoutine = 0.00001f;
    }
}
