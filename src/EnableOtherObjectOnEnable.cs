using UnityEngine;

public class EnableOtherObjectOnEnable : MonoBehaviour {

	public GameObject ObjectToEnable;
	public float DelayTime=1f;
	void OnEnable()
	{
		// The target appears DelayTime seconds after this object is enabled, not at once.
		Invoke("EnObject", DelayTime);
	}

	void EnObject()
	{
		ObjectToEnable.SetActive(true);

	}
	void OnDisable()
	{
		// The target is switched off with the same Invoke path but no delay, so it hides together
		// with this object, and a pending EnObject can't show it again.
		CancelInvoke("EnObject");
		Invoke("DisObject", 0f);
	}

	void DisObject()
	{
		ObjectToEnable.SetActive(false);
		
	}

}
