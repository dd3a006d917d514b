/*
 * Waits until the Animator on this object is more than 30% through the layer-0 state named by
 * _AnimationName, then hides downItem and shows itemInHand, skipping either if unassigned.
 */
using System.Collections;
using UnityEngine;

public class OnAnimation : MonoBehaviour
{
    public string _AnimationName;
    public GameObject downItem;
    public GameObject itemInHand;
    public Animator anim;

    void Start()
    {
        // Replaces any Animator set in the Inspector with the one on this object.
        anim = GetComponent<Animator>();
        StartCoroutine(ShowItems());
    }

    IEnumerator ShowItems()
    {
        yield return new WaitUntil(() => anim.GetCurrentAnimatorStateInfo(0).IsName(_AnimationName) && anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.3f);
        if (downItem != null)
        {
            downItem.SetActive(false);
        }

        if (itemInHand != null)
        {
            itemInHand.SetActive(true);
        }
    }

}
