/*
 * Slides the object along x between -7 and 7 at 2 units per second, keeping y and z.
 */
using UnityEngine;

public class TranslateObject : MonoBehaviour 
{
	void Update()
	{
		transform.position = new Vector3(Mathf.PingPong(Time.time * 2.0f, 14.0f) - 7.0f, transform.position.y, transform.position.z) ;

	}

}
