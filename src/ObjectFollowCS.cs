/*
 * Each frame, eases this object's rotation and then its position toward Object_To_Follow, each by
 * its speed times Time.deltaTime.
 */
using UnityEngine;

public class ObjectFollowCS : MonoBehaviour {
    public GameObject Object_To_Follow;
    public float PositionDeltaTime=5f;
    public float RotationDeltaTime=5f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // LerpAngle works per Euler axis and takes the short way round, so going from 350 to 10
        // passes through 0, not 180. The factor is clamped at 1, so a frame longer than 0.2 s at
        // speed 5 snaps straight to the target.
        transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x, Object_To_Follow.transform.eulerAngles.x, RotationDeltaTime * Time.deltaTime),
                                            Mathf.LerpAngle(transform.eulerAngles.y, Object_To_Follow.transform.eulerAngles.y, RotationDeltaTime * Time.deltaTime),
                                            Mathf.LerpAngle(transform.eulerAngles.z, Object_To_Follow.transform.eulerAngles.z, RotationDeltaTime * Time.deltaTime));

        transform.position = new Vector3(Mathf.Lerp(transform.position.x, Object_To_Follow.transform.position.x, PositionDeltaTime * Time.deltaTime),
                                          Mathf.Lerp(transform.position.y, Object_To_Follow.transform.position.y, PositionDeltaTime * Time.deltaTime),
                                          Mathf.Lerp(transform.position.z, Object_To_Follow.transform.position.z, PositionDeltaTime * Time.deltaTime));
	}
}
