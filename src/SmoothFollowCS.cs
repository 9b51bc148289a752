/*
 * Keeps a chase camera behind target. LateUpdate runs after the target has moved, eases the
 * camera's yaw and height toward the target's, then aims at it; the target's pitch and roll are
 * ignored.
 */
using UnityEngine;

public class SmoothFollowCS : MonoBehaviour 
{
	private Transform thisTransform;
	public Transform target;
	public bool AddRotationOffset;
	public float distance = 10;
	public float height =  5;
	public float heightDamping = 2;
	public float rotationDamping = 3;
	public float RotationOffsetValue = 5f;
	
	void Start()
	{
		thisTransform = transform;
	}
	
	void LateUpdate() 
	{
		if(!target) return;

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		if(AddRotationOffset)
		{
			// LerpAngle takes the short way around 360, so a yaw easing from 350 toward 10 passes
			// through 0. RotationOffsetValue adds extra degrees when enabled.
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, (wantedRotationAngle + RotationOffsetValue), rotationDamping * Time.deltaTime);	
		}else
		{currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);}

		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		thisTransform.position = target.position;
		// The camera backs off by distance along the eased yaw, and height is set separately, so
		// the horizontal gap stays at distance.
		thisTransform.position -= currentRotation * Vector3.forward * distance;

		thisTransform.position = new Vector3 (thisTransform.position.x,currentHeight, thisTransform.position.z);

		thisTransform.LookAt (target);
		

	}
}
