/*
 * Once the layer-0 state "Spell" passes 30% of its playback, hides standingGranny and shows
 * grannyInBottle, one time per Start.
 */
using System.Collections;
using UnityEngine;

public class SpellAnimation : MonoBehaviour
{
    public GameObject standingGranny;
    public GameObject grannyInBottle;
    public Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
        StartCoroutine(SwitchItems());
    }

    IEnumerator SwitchItems()
    {
        // normalizedTime is 0 when the state starts and 1 after one full play, so 0.3 means 30%
        // through.
        yield return new WaitUntil(() => anim.GetCurrentAnimatorStateInfo(0).IsName("Spell") && anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.3f);
        standingGranny.SetActive(false);
        grannyInBottle.SetActive(true);
    }
}
