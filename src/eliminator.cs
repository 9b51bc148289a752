using UnityEngine;

/// <summary>
/// Sits beside LapCountManagerCS and tells it when the race is complete: once the lap count is
/// past FinalLap, which is the pass that ends the final lap.
/// </summary>
public class eliminator : MonoBehaviour {

	public static bool complete_on_eliminate;

	void Awake () {
		// A static keeps its value across scenes, so it is cleared when the race starts.
		complete_on_eliminate = false;
	}

	void Update () {
		if (LapCountManagerCS.instance.CurrentLap > LapCountManagerCS.instance.FinalLap) {
			complete_on_eliminate = true;
		}
	}
}
