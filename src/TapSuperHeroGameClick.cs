/*
 * When OnClick is received, loads the scene named MiniGameSelectionScreen in place of the current
 * one.
 */
using UnityEngine;

public class TapSuperHeroGameClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick(){
		Application.LoadLevel("MiniGameSelectionScreen");
	}
}
