using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StarsAnimation : MonoBehaviour {

    private Animator animator;
    public bool fillStar;


    void Start () {
        animator = GetComponent<Animator>();
	}
	

	void Update () {

    }


    //Preenche a primeira estrela na tela da caixa de resposta apenas se alguma está sendo iluminada
	public void FillStar()
    {
        // Sets Star1 to whatever fillStar holds, so a false value also clears it.
        animator.SetBool("Star1", fillStar);
    }

   


}
