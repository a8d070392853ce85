/*
 * Plays a named Animator state on each child in turn, each after its own delay, so that items
 * appear or disappear one after another.
 */
using System.Collections;
using UnityEngine;

public class AnimateDressUpItems : MonoBehaviour
{
    public void ShowChildren()
    {
        float delay = 0.1f;

        foreach (Transform child in transform)
        {
            StartCoroutine(PlayShowupAnimation(child.GetComponent<Animator>(), "ShowAnim", delay));
            // In hierarchy order the children start at 0.1 s, 0.4 s, 0.7 s and so on. Hiding uses
            // 0.01 s steps instead.
            delay += 0.3f;
        }
    }
    public void HideChildren()
    {
        float delay = 0.01f;
        foreach (Transform child in transform)
        {
            StartCoroutine(PlayShowupAnimation(child.GetComponent<Animator>(), "HideAnim", delay));
            delay += 0.01f;
        }
    }

    IEnumerator PlayShowupAnimation(Animator anim, string name, float sec)
    {
        yield return new WaitForSeconds(sec);
        anim.Play(name);
    }



}
