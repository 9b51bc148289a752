using UnityEngine;

public class DustIntensityManager : MonoBehaviour {

	public ParticleSystem PS;
	public hoMove PlayerHomove;

	// Use this for initialization
	void Start () {

		PS = this.gameObject.GetComponent<ParticleSystem>();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Speed above 100 caps the dust size at 2; below that size is speed/25, e.g. speed 50
		// gives 2.0 and speed 75 gives 3.0.
		if(PlayerHomove.speed > 100)
		{
			PS.startSize = 2;
		}
		else
		{
			PS.startSize = PlayerHomove.speed/25;
		}

	}
}
