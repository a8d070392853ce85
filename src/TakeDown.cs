/*
 * Each frame, moves the object down at half a unit per second until its local height is 422 or
 * less.
 */
using UnityEngine;

public class TakeDown : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(transform.localPosition.y>422)
			transform.Translate(0, -.5f*Time.deltaTime, 0);
	}
}
