using UnityEngine;

/// <summary>
/// Shakes the camera while shake is positive and reports that as a collision to the car AI.
/// </summary>
public class ShakerCS : MonoBehaviour 
{
	public Camera camera ;
	public Vector3 LocalPosition ;
	public float shake = 1;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1  ;
	public PlayerCarAI_CS PCAI ;
	Vector3 ShakeOffset ;
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (PlayerPrefs.GetInt("IS_PAUSED",0)==1)
		{shake= 0f ;}
		if (shake > 0) 
		{
			// Each frame's offset replaces the last, and the camera gets its own angles back when the
			// shake ends.
			Vector3 offset = new Vector3(Random.Range(-0.5f,0.5f), Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f)) * shakeAmount ;
			gameObject.transform.localEulerAngles += offset - ShakeOffset ;
			ShakeOffset = offset ;
			shake -= Time.deltaTime * decreaseFactor;
			
			// HorseCollided is set here every frame, so it lasts only as long as the shake, which
			// caps car speed at 15.
			PCAI.HorseCollided =true ;
			}
		else {PCAI.HorseCollided =false ; gameObject.transform.localEulerAngles -= ShakeOffset ; ShakeOffset = Vector3.zero ;}
	
	}
}
