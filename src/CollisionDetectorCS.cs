using UnityEngine;

/// <summary>
/// The player's collision detector: a hurdle hit shakes the camera and brings up the revive screen
/// once the shake is over, and packs give cash, boost, slow motion or a revive.
/// </summary>
public class CollisionDetectorCS : MonoBehaviour {

	public Game_Manager_CS GMCS;
	public PlayerCarAI_CS PCAI;
	public MainCamAnimationPlayerCS MCAPCS;
	public ShakerCS Shaker;

	void Awake () {
		// A race left during an effect would leave these on, and other scripts read them in Start.
		PlayerPrefs.SetInt("MOTION_BLUR", 0);
		PlayerPrefs.SetInt("SLOW_EFFECT", 0);
	}

	void OnTriggerEnter (Collider other) {
		switch (other.tag) {
		case "Hurdle":
			if (PlayerPrefs.GetString("LEVEL_FAILED_REASON", "No Reason") == "No Reason") {
				PlayerPrefs.SetString("LEVEL_FAILED_REASON", "Destroyed");
				Shaker.shake = 1;
				MCAPCS.PlayHurdleHitAnimationAnim();
				// The revive screen pauses the game, so it waits for the shake (1 at decreaseFactor 1).
				Invoke("ShowRevive", 1f);
			}
			return;
		case "Cash":
			PlayerPrefs.SetInt("CURRENT_CASH", PlayerPrefs.GetInt("CURRENT_CASH", 0) + 1);
			break;
		case "Revive":
			PlayerPrefs.SetInt("REVIVE_PICKUP_NUMBERS", PlayerPrefs.GetInt("REVIVE_PICKUP_NUMBERS", 0) + 1);
			break;
		case "Boost":
			PlayerPrefs.SetInt("MOTION_BLUR", 1);
			PCAI.BoostSpeed();
			MCAPCS.PlayBoostAnim();
			Invoke("EndBoost", 3f);
			break;
		case "SlowMotion":
			PlayerPrefs.SetInt("SLOW_EFFECT", 1);
			Time.timeScale = 0.5f;
			MCAPCS.PlaySlowAnim();
			Invoke("EndSlowMotion", 3f);
			break;
		default:
			return;
		}
		// A collected pack is removed.
		Destroy(other.gameObject);
	}

	void ShowRevive () {
		GMCS.ShowReviveObjects();
	}

	void EndBoost () {
		PlayerPrefs.SetInt("MOTION_BLUR", 0);
		PCAI.NormalSpeed();
	}

	void EndSlowMotion () {
		PlayerPrefs.SetInt("SLOW_EFFECT", 0);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Called when a revive is granted, so PlayerCarAI_CS races again.
	/// </summary>
	public void OnRevive () {
		PlayerPrefs.SetString("LEVEL_FAILED_REASON", "No Reason");
	}
}
