using UnityEngine;

/// <summary>
/// An empty component whose Start and Update do nothing at all.
/// </summary>
public class zzzzdummy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
