using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SubViewBoxManager : MonoBehaviour {

    public CompleteTextAnimation textAnimation;
    public NumbersAnimationTime timeAnimation;
    public NumbersAnimationShips shipAnimation;

    private LoadSettings settings;
    private SoundManager soundManager;

    //Jogador recebe as informações para repassar aos outros scripts

    private int numberOfStars;
    private float time;
    private int numberOfShips;
    private int totalShips;

    private int phase;

    //chamado na metodo BoxEnter
    private Animator animator;

    void Start() {
        animator = GetComponent<Animator>();
        textAnimation = textAnimation.GetComponent<CompleteTextAnimation>();
        timeAnimation = timeAnimation.GetComponent<NumbersAnimationTime>();
        shipAnimation = shipAnimation.GetComponent<NumbersAnimationShips>();

        settings = FindObjectOfType<LoadSettings>();
        soundManager = FindObjectOfType<SoundManager>(); //dont destroy on load

        phase = 0;
    }

    void Update() {
        
	}


    //Invoca a entrada da sub-box
    public void GetInformation(int nOfShips, int nOfTotalShips, float clearTime, float timeLimit)
    {

        time = clearTime;
        numberOfShips = nOfShips;
        totalShips = nOfTotalShips;


        // Shows the box 1.2 seconds after the data is received; timeLimit is not used.
        Invoke("BoxEntrance", 1.2f);
    }

    //Box na tela
    public void BoxEntrance() {
        animator.SetBool("BoxEnter", true);
    }


    //Inicia a contagem das animações de certo ou errado, pontuação, tempo e naves na tela
    public void CheckNextItem()
    {
        // Each call moves one step: 1 is title text, 2 is time, 3 is ships; later calls do
        // nothing.
        phase++;
        switch (phase)
        {
            case 1:
                soundManager.Victory();
                textAnimation.StartAnimation();
                break;
            case 2:
                timeAnimation.AnimateTimeNumber();
                break;
            case 3:
                shipAnimation.AnimateShipNumber(numberOfShips, totalShips);
                break;
            default:
                break;
        }
    }

    //função chamada na classe CompleteTextAnimation e na classe NumbersAnimationTime
    public void FillStar()
    {
        // Star count decides the animation; a fourth or later call sets FillStar3 again.
        numberOfStars++;
        switch (numberOfStars)
        {
            case 1:
                animator.SetBool("FillStar1", true);
                break;
            case 2:
                animator.SetBool("FillStar2", true);
                break;
            default:
                animator.SetBool("FillStar3", true);
                break;
        }
    }

    //função chamada na classe NumberAnimationShips
    public void TotalOfStars()
    {
        // Level data is indexed by build index minus one, the same offset ShowLevel uses.
        int level = SceneManager.GetActiveScene().buildIndex;
        settings.GetComponent<LoadSettings>().LevelStatus(level - 1, numberOfStars);
        // A life is granted on completion before the save, so it is stored too.
        settings.PlayerEarnedLife();
        settings.GetComponent<LoadSettings>().Save();
    }

    public void PlayStarSound()
    {
        soundManager.Star();
    }

}
