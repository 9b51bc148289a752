using UnityEngine;

/// <summary>
/// Reads swipes from the first touch. PlayerCarAI_CS reads and clears the flags, and clears
/// wait_for_touch_again when it is ready for the next swipe.
/// </summary>
public class SwipeCS : MonoBehaviour {

	public bool SwipingRight;
	public bool SwipingLeft;
	public bool SwipingUp;
	public bool wait_for_touch_again;
	// In pixels.
	public float MinSwipeDistance = 50;
	Vector2 StartPosition;

	void Update () {
		if (Input.touchCount == 0) {
			return;
		}
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began) {
			StartPosition = touch.position;
			wait_for_touch_again = false;
		}
		else if (!wait_for_touch_again && Vector2.Distance(touch.position, StartPosition) > MinSwipeDistance) {
			// The larger axis decides; a downward swipe sets nothing.
			Vector2 move = touch.position - StartPosition;
			if (Mathf.Abs(move.x) > Mathf.Abs(move.y)) {
				if (move.x > 0) {
					SwipingRight = true;
				} else {
					SwipingLeft = true;
				}
			} else if (move.y > 0) {
				SwipingUp = true;
			}
			wait_for_touch_again = true;
			StartPosition = touch.position;
		}
	}
}
