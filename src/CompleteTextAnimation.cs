/*
 * Grows this object's child Text letters one at a time from font size 1 to 28, and asks the
 * SubViewBoxManager to fill a star once, when the third-from-last letter is full. StartAnimation
 * and AnimateLetters call each other in turn, and each round grows the first unfinished letter by
 * one step. ZeroWaiting jumps straight to the finished state. Start must have run first, since it
 * collects the letters and the settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Script responsável pela animação do texto "você completou a fase" da tela de pause.

public class CompleteTextAnimation : MonoBehaviour {

    Text[] letters;
    float[] letterPositionX;
    int totalOfLetters;

    int finalFontSize;
    int startPosition;
    private float waitLetterAnimationTime = 0.001f;
    private bool control;

    public SubViewBoxManager subViewBoxManager;
    private LoadSettings settings;

    public bool test;

	void Start () {

        settings = FindObjectOfType<LoadSettings>();

        totalOfLetters = transform.childCount;

        letters = new Text[totalOfLetters];
        letterPositionX = new float[totalOfLetters];

        for(int i = 0; i < totalOfLetters; i++)
        {
            letters[i] = transform.GetChild(i).GetComponent<Text>();
            // Setting every letter to size 1 makes StartAnimation treat all of them as unfinished.
            letters[i].fontSize = 1;
            letterPositionX[i] = letters[i].transform.position.x;
        }
	}
	void Update () {
	}

    public void StartAnimation()
    {
        if (settings.GetComponent<LoadSettings>().ActualLanguage() == "portugues")
            transform.position = new Vector3(0f, transform.position.y, transform.position.z);
        else
            transform.position = new Vector3(-0.3f, transform.position.y, transform.position.z);

        // Picks the first letter below 28, so letters finish in child order; the break starts only
        // one coroutine per call.
        for(int i = 0; i < totalOfLetters; i++)
        {
            if(letters[i].fontSize < 28)
            {
                StartCoroutine(AnimateLetters(letters[i]));
                break;
            }
        }
    }


    IEnumerator AnimateLetters(Text letter)
    {
            // Steps of 6 capped at 28 take a letter through 1, 7, 13, 19, 25, 28, which is five
            // rounds per letter.
            if (letter.fontSize + 6 > 28)
                letter.fontSize = 28;
            else
                letter.fontSize += 6;

            // Needs at least three letters. control makes FillStar run once, whether this path or
            // ZeroWaiting gets there first.
            if (letters[letters.Length - 3].fontSize >= 28 && !control)
            {
                control = true;
                subViewBoxManager.FillStar();
            }
            

            if (letters[letters.Length-1].fontSize < 28)
            {
                // The wait is shorter than a frame, so in practice each round resumes on a later
                // frame.
                yield return new WaitForSeconds(waitLetterAnimationTime);
                StartAnimation();
            }
    }

    public void ZeroWaiting()
    {
        if (settings.GetComponent<LoadSettings>().ActualLanguage() == "portugues")
            transform.position = new Vector3(0f, transform.position.y, transform.position.z);
        else
            transform.position = new Vector3(-0.3f, transform.position.y, transform.position.z);

        // Stops the pending round so it cannot resume after every letter is forced to 28.
        StopAllCoroutines();
        if (!control)
        {
            control = true;
            subViewBoxManager.FillStar();
        }

        for (int i = 0; i < totalOfLetters; i++)
        {
            letters[i].fontSize = 28;
        }
    }
}
