using System.Collections;
using UnityEngine;

/// <summary>
/// A block of the sliding puzzle at its place on the board; a click hands it to the puzzle.
/// </summary>
public class Blocks : MonoBehaviour
{
    public Vector2Int Coord;

    public void MoveToPosition(Vector2 target, float seconds)
    {
        StartCoroutine(Slide(new Vector3(target.x, target.y, transform.position.z), seconds));
    }

    IEnumerator Slide(Vector3 target, float seconds)
    {
        Vector3 start = transform.position;
        float elapsed = 0;
        while (elapsed < seconds)
        {
            elapsed += Time.deltaTime;
            transform.position = Vector3.Lerp(start, target, elapsed / seconds);
            yield return null;
        }
    }

    void OnMouseDown()
    {
        GetComponentInParent<PuzzelGame>().PlayerMove(gameObject);
    }
}
