/*
 * Spins the object about its up axis at 7 degrees per second while rotate is true.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour 
{
	public bool rotate = true;

	void Start()
	{
		rotate = true;
	}
	void Update()
	{
		if (rotate) 
		{
			transform.Rotate (Vector3.up * 7 * Time.deltaTime);

		}
	}
}
