/*
 * Runs a sliding puzzle on a 3 by 5 grid. Start reads each child's Blocks.Coord into the blocks
 * array, then MakeShuffle moves neighbouring pieces into the empty slot. PlayerMove swaps a block
 * with emptyblock when the two are close enough. It updates both coordinates, the grid array and
 * the positions, and animates the block over 0.3 seconds.
 */
using UnityEngine;

public class PuzzelGame : MonoBehaviour
{
    [SerializeField] private GameObject emptyblock;
    /// <summary>
    /// Indexed [x, y], with x from 0 to 2 and y from 0 to 4; each child needs a Blocks component
    /// with a Coord in that range.
    /// </summary>
    private GameObject[,] blocks = new GameObject[3, 5];


    private void Start()
    {
        foreach(Transform block in transform)
        {
            // Children with the same coordinate overwrite each other, and the last one read stays
            // in the cell.
            blocks[block.gameObject.GetComponent<Blocks>().Coord.x, block.gameObject.GetComponent<Blocks>().Coord.y] = block.gameObject;
        }
        MakeShuffle();
        Debug.Log("pehla hisa");

    }

    public void PlayerMove(GameObject block)
    {
        // Adjacency is judged by world distance, not grid coordinates. For example, at a spacing
        // of 2 units a side neighbour gives 4 and a diagonal gives 8, so only side neighbours can
        // move.
        if ((block.transform.position - emptyblock.transform.position).sqrMagnitude < 7)
        {
            // The coordinates are swapped first, then the grid array is written from the new
            // values.
            Vector2Int targetcoord = emptyblock.GetComponent<Blocks>().Coord;
            emptyblock.GetComponent<Blocks>().Coord = block.GetComponent<Blocks>().Coord;
            block.GetComponent<Blocks>().Coord = targetcoord;
            blocks[targetcoord.x, targetcoord.y] = block;
            blocks[emptyblock.GetComponent<Blocks>().Coord.x, emptyblock.GetComponent<Blocks>().Coord.y] = emptyblock;

            // The empty slot moves at once; only the block is animated.
            Vector2 targetposition = emptyblock.transform.position;
            emptyblock.transform.position = block.transform.position;
            block.GetComponent<Blocks>().MoveToPosition(targetposition,0.3f);

        }
    }

    private void MakeShuffle()
    {
        Vector2Int[] direction = new Vector2Int[]
        {
            new Vector2Int(1,0),
            new Vector2Int(-1,0),
            new Vector2Int(0,1),
            new Vector2Int(0,-1)
        };

        // Starts at a random direction and then tries all four in turn.
        int start = Random.Range(0, direction.Length);

        for(int i = 0; i < direction.Length; i++)
        {
            // Each neighbour is taken from the empty slot's current coordinate, so the slot keeps
            // walking; a shuffle makes at most four moves.
            Vector2Int offset = direction[(start + i) % direction.Length];
            Vector2Int neighborCoord = emptyblock.GetComponent<Blocks>().Coord + offset;
            if(neighborCoord.x>=0 && neighborCoord.x < 3 && neighborCoord.y >=0 && neighborCoord.y < 5)
            {
                PlayerMove(blocks[neighborCoord.x, neighborCoord.y]);
            }
        }
    }
}
