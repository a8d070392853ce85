/*
 * Dims the assigned light from intensity 4 down to 0 over maxTime seconds.
 */
using UnityEngine;

public class FadeLight : MonoBehaviour
{
	public Light lightToDim;
	private float mEndTime;
	private float mStartTime;
	public float maxTime = 30f;

	private void Awake()
	{
		mStartTime = Time.time;
		mEndTime = mStartTime + maxTime;
	}

	private void Update()
	{
		if(lightToDim)
		{
			// With the bounds reversed, InverseLerp gives 1 at start and 0 at end, clamped, so at
			// 15 of 30 seconds the intensity is 2.
			lightToDim.intensity = Mathf.InverseLerp(mEndTime, mStartTime, Time.time) * 4;
		}
	}
}
