using UnityEngine;

/// <summary>
/// Tutorial level: shows its completion panel when LapCountManagerCS finishes the level.
/// </summary>
public class TutorialManagerNew : MonoBehaviour {

	public GameObject TutorialCompleteObjects;

	public void ShowTutorialCompleteObjects () {
		TutorialCompleteObjects.SetActive(true);
	}
}
