/*
 * Forwards clicks on this object to the EventsTransaltor found in its parents, passing the
 * object's name, TypeDef and transform.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GUIButtonHandler : MonoBehaviour
{
    [SerializeField]
    int TypeDef;
    EventsTransaltor Transponder;
    // Start is called before the first frame update
    public void Start()
    {
        Transponder = GetComponentInParent<EventsTransaltor>();
    }

    public void OnMouseDown()
    {
        // Clicks over UI elements are ignored.
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            Transponder.PerformEventAction(gameObject.name, TypeDef, transform);
        }
    }
}
