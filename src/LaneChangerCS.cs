/*
 * Plays the player car's lane-change clips on its Animation component: each of the four moves sets
 * its clip's playback speed to LaneChangingSpeed, then CrossFades to that clip over 0.2 s.
 */
using UnityEngine;

public class LaneChangerCS : MonoBehaviour {
	
	public float LaneChangingSpeed=1.75f;
	void Start () {
	
	}
	
	public void IncreaseLaneChangingSpeed(){

		// There is no upper limit. From the default 1.75, two calls give 2.25, and the next lane
		// change uses it because speed is set before each CrossFade.
		LaneChangingSpeed=LaneChangingSpeed+0.25f;

	}
	public void PlayMovingFromMiddleToRight()
	{
		GetComponent<Animation>()["PlayerCarMovingRightFromMiddle"].speed = LaneChangingSpeed;
		GetComponent<Animation>().CrossFade("PlayerCarMovingRightFromMiddle",0.2f);
	}
	public void PlayMovingFromMiddleToLeft()
	{
		GetComponent<Animation>()["PlayerCarMovingLeftFromMiddle"].speed = LaneChangingSpeed;
		GetComponent<Animation>().CrossFade("PlayerCarMovingLeftFromMiddle",0.2f);
	}
	public void PlayMovingFromRightToMiddle()
	{
		GetComponent<Animation>()["PlayerCarMovingMiddleFromRight"].speed = LaneChangingSpeed;
		GetComponent<Animation>().CrossFade("PlayerCarMovingMiddleFromRight",0.2f);
	}
	public void PlayMovingFromLeftToMiddle()
	{
		GetComponent<Animation>()["PlayerCarMovingMiddleFromLeft"].speed = LaneChangingSpeed;
		GetComponent<Animation>().CrossFade("PlayerCarMovingMiddleFromLeft",0.2f);
	}
}
