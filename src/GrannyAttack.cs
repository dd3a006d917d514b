/*
 * Shows the gameplay manager's attack image while this object's attack animation plays, and hides
 * it once that animation has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrannyAttack : MonoBehaviour
{

    public Animator anim;
    
    public GTGamePlayManager _GTGamePlayManager;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
       
        StartCoroutine(SwitchItems());
    }



   


    IEnumerator SwitchItems(){

        _GTGamePlayManager._GrannyAttackImage.SetActive(true);
        // Checked each frame; normalizedTime above 1.0 means the NeighbourAttack state on layer 0
        // has completed one full pass.
        yield return new WaitUntil (() =>  (anim.GetCurrentAnimatorStateInfo(0).IsName("NeighbourAttack")) &&
                                                (anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f));
        _GTGamePlayManager._GrannyAttackImage.SetActive(false);

        
        

    }
}
