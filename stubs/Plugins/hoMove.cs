// Stands in for the waypoint-mover plug-in, written from its callers in this game: it moves its object round a
// looped path (a Transform whose children are the waypoints in order) at speed units a second of scaled time.
using UnityEngine;

public class hoMove : MonoBehaviour {

	public Transform path;
	public float speed;
	// The index of the waypoint last reached.
	public int currentPoint;
	bool paused;

	void Start () {
		currentPoint = 0;
		transform.position = path.GetChild(0).position;
	}

	void Update () {
		float step = speed * Time.deltaTime;
		while (!paused && step > 0) {
			// After the last waypoint it goes on to waypoint 0.
			int next = (currentPoint + 1) % path.childCount;
			Vector3 way = path.GetChild(next).position - transform.position;
			float distance = way.magnitude;
			if (distance > 0) {
				transform.rotation = Quaternion.LookRotation(way);
			}
			if (step < distance) {
				transform.position += way * (step / distance);
				return;
			}
			transform.position = path.GetChild(next).position;
			currentPoint = next;
			step -= distance;
		}
	}

	public void Pause () {
		paused = true;
	}

	public void Resume () {
		paused = false;
	}

	public void ChangeSpeed (float newSpeed) {
		speed = newSpeed;
	}
}
