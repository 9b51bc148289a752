using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from fresh PlayerPrefs and loads one of the example's scenes, as the game does.
/// </summary>
public abstract class GameTest {

	protected readonly StringWriter Log = new StringWriter();

	static GameTest () {
		Scenes.Register();
	}

	protected GameTest () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Console.SetOut(Log);
	}

	// The first-run tutorial is taken as done unless a test wants it.
	protected static void Load (string scene, bool tutorialDone = true) {
		if (tutorialDone) {
			PlayerPrefs.SetInt("tutorial", 4);
		}
		Application.LoadLevel(scene);
		EngineHost.Frame();
	}

	protected static void Run (float seconds) {
		EngineHost.Run(seconds);
	}

	protected static void RunUntil (Func<bool> done, float seconds = 90) {
		for (int frame = 0; !done(); frame++) {
			Assert.True(frame < seconds * 60, "timed out");
			EngineHost.Frame();
		}
	}

	protected static T Find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static T Script<T> () where T : Component {
		return EngineHost.Components<T>().Single();
	}

	protected static Game_Manager_CS Game { get { return Game_Manager_CS.instance; } }

	protected static hoMove Mover { get { return Find<hoMove>("FirstCube"); } }

	// Takes the trigger objects with these tags off the track, for jobs that ride past them.
	protected static void ClearTrack (params string[] tags) {
		foreach (SphereCollider sphere in EngineHost.Components<SphereCollider>().Where(s => tags.Contains(s.tag))) {
			UnityEngine.Object.Destroy(sphere.gameObject);
		}
		EngineHost.Frame();
	}

	protected static void Swipe (float x, float y) {
		Vector2 start = new Vector2(540, 960);
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended }) {
			EngineHost.SetTouches(new Touch { phase = phase, position = phase == TouchPhase.Began ? start : start + new Vector2(x, y) });
			EngineHost.Frame();
		}
	}

	// A pack dropped on the track a few waypoints ahead of the player.
	protected static void DropAhead (GameObject pack) {
		UnityEngine.Object.Instantiate(pack, Find<CashPickUpManagerL3>("PickUps").PathParent.transform.GetChild((Mover.currentPoint + 4) % 140).position, Quaternion.identity);
	}
}
