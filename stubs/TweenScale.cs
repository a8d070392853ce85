/*
 * Stand-in for NGUI's TweenScale (outside code): Begin scales the object from its present size to
 * the given one over the duration, in game time.
 */
using UnityEngine;

public class TweenScale : MonoBehaviour
{
    Vector3 from, to;
    float duration, start;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.start = Time.time;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        float t = duration > 0 ? (Time.time - start) / duration : 1;
        transform.localScale = Vector3.Lerp(from, to, t);
        if (t >= 1)
            enabled = false;
    }
}
