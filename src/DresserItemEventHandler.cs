/*
 * Passes a click on this item's collider, with this item's code, to the nearest DresserCore on
 * this object or above it. DresserCore then toggles that item on display.
 */
using UnityEngine;

public class DresserItemEventHandler : MonoBehaviour
{
    [SerializeField]
    int DressItemCode;

    DresserCore DressingWorker;

    Transform ItemMainParent;


    public void Awake()
    {
        DressingWorker = transform.GetComponentInParent<DresserCore>();
        ItemMainParent = transform.parent.parent;
    }

    public void OnMouseDown()
    {
        DressingWorker.PutToDisplay(DressItemCode);
    }


}
