using UnityEngine;

public class FreezeMyPositionPlayer : MonoBehaviour {

	public Vector3 InitialPosition;

	// Use this for initialization
	void Start () {
		// Any value entered in the Inspector is overwritten with the local position at Start.
		InitialPosition = transform.localPosition;
		

	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame, so the player still moves with its parent, but any local offset
		// is undone.
		transform.localPosition = InitialPosition;
	}
}
