using UnityEngine;

public class ParticleSortingOrder : MonoBehaviour {
    
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Default";
        gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 150;
    }

    // Update is called once per frame
    void Update () {
    }
}
