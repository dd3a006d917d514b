/*
 * Plays the scream sound once this object's Animator has run the GrannyScream state past 30% of
 * its length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrannyScream : MonoBehaviour
{

    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        StartCoroutine(GrannyScreams());
    }


    IEnumerator GrannyScreams(){


        yield return new WaitUntil (() =>  (anim.GetCurrentAnimatorStateInfo(0).IsName("GrannyScream")) &&
                                                (anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.3f));

        // If the sound manager's singleton is absent, the scream is skipped.
        if(GTSoundManager.instance_!=null){

            
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.GrannyScreamSFX);

        }
    }

    
}
