/*
 * Slides an object to one of its stored positions as a coroutine. It first waits out the delay,
 * then lerps localPosition from where it is toward the target over duration seconds of scaled
 * time, and finally snaps exactly onto it. With instant set, the slide is skipped but the delay is
 * still waited.
 */
using UnityEngine;
using System.Collections;

public class AnimateTweenUsingPositionArray : MonoBehaviour
{
    public Vector3[] positions;
    public float duration = 0.5f;

    public void MoveToPostion(int index, bool instant, float delay)
    {
        StartCoroutine(moveCoroutine(index, instant, delay));
    }

    IEnumerator moveCoroutine(int index, bool instant, float delay)
    {
        for (float t = 0; t < delay; t += Time.deltaTime)
        {
            yield return null;
        }
        Vector3 start = transform.localPosition;
        for (float t = 0; t < duration && !instant; t += Time.deltaTime)
        {
            transform.localPosition = Vector3.Lerp(start, positions[index], t / duration);
            yield return null;
        }
        transform.localPosition = positions[index];
    }
}
