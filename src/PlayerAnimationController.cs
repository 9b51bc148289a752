using UnityEngine;

/// <summary>
/// Plays a racer model's own clips.
/// </summary>
public class PlayerAnimationController : MonoBehaviour {

	public void PlayJumpAnimation () {
		GetComponent<Animation>().CrossFade("Jump");
	}
}
