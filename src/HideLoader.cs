/*
 * Deactivates the assigned loader object once, when this component starts.
 */
using UnityEngine;

public class HideLoader : MonoBehaviour
{
    public GameObject loader;
    void Start()
    {
        loader.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
