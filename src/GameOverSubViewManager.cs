/*
 * Starts the enter animation and drives three hearts. ManageHearts asks every heart to fade, and
 * each SubViewLifes fades only when its lifeNumber is one above its cached life count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverSubViewManager : MonoBehaviour {

    private Animator animator;

    public SubViewLifes heart1;
    public SubViewLifes heart2;
    public SubViewLifes heart3;

    private LoadSettings settings;

	void Start () {
        animator = GetComponent<Animator>();

        settings = FindObjectOfType<LoadSettings>();
    }

    public void GoToPosition()
    {
        // Both LoadSettings calls run, earn first and then lose, before the enter flag is set.
        settings.GetComponent<LoadSettings>().PlayerEarnedLife();
        settings.GetComponent<LoadSettings>().PlayerLostLife();

        animator.SetBool("enter", true);
    }

    public void ManageHearts()
    {
        heart3.GetComponent<SubViewLifes>().FadeHeart();
        heart2.GetComponent<SubViewLifes>().FadeHeart();
        heart1.GetComponent<SubViewLifes>().FadeHeart();
    }


}
