using UnityEngine;

public class PlayerWheelSpeedManager_CS : MonoBehaviour 
{

	public hoMove PlayerMover;

	/// <summary>
	/// Spin per frame is speed/5 degrees around X; frame-rate dependent.
	/// </summary>
	float	SpeedPerDegree = 5.0f;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Time.timeScale != 0)
		{transform.Rotate(PlayerMover.speed/SpeedPerDegree,0,0);}

		

	}
}
