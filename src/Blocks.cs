using System.Collections;
using UnityEngine;

/// <summary>
/// A block of the sliding puzzle at its place on the board; a click hands it to the puzzle.
/// </summary>
public class Blocks : MonoBehaviour
{
    public Vector2Int Coord;

    /// <summary>The block stands at its target from now on, for the board to read; the drawn slide
    /// runs from the old place over the next frames.</summary>
    public void MoveToPosition(Vector2 target, float seconds)
    {
        Vector3 start = transform.position;
        transform.position = new Vector3(target.x, target.y, start.z);
        StartCoroutine(Slide(start, transform.position, seconds));
    }

    IEnumerator Slide(Vector3 start, Vector3 target, float seconds)
    {
        float elapsed = 0;
        while (elapsed < seconds)
        {
            yield return null;
            elapsed += Time.deltaTime;
            transform.position = Vector3.Lerp(start, target, elapsed / seconds);
        }
    }

    void OnMouseDown()
    {
        GetComponentInParent<PuzzelGame>().PlayerMove(gameObject);
    }
}
