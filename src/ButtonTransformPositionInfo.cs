/*
 * Bundles a transform with an index and an optional below flag.
 */
using UnityEngine;

internal class ButtonTransformPositionInfo
{
    public Transform transform;
    public int Index;
    public bool? IsBelow;
}
