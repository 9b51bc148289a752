/*
 * Drives the game from standard input as the engine would: it registers the scenes and loads the
 * one named by the first argument, else ModeSelection. It then splits each line on spaces and lets
 * the first word pick a command. Only wait and swipe run frames, so a key or touch set here acts
 * on the next frame, while prefs, scrolls and clicks take effect at once. After every frame
 * ReportScene prints the scene whenever its name changes or its first object is gone. A command
 * that throws has its message printed, and reading goes on until input ends.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads a scene, runs its frames at 60 a second and hands typed
/// commands to the scripts as touches, keys and button clicks. Debug lines and scene changes are printed.
/// </summary>
public static class Program {

	static string Scene;
	static Transform FirstObject;

	public static void Main (string[] args) {
		Scenes.Register();
		Application.LoadLevel(args.Length > 0 ? args[0] : "ModeSelection");
		ReportScene();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				if (words.Length > 0) {
					Command(words);
				}
			} catch (Exception e) {
				// Click calls methods through MethodInfo.Invoke, which wraps what they throw in a
				// TargetInvocationException, so the inner exception's message is the one printed.
				Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Command (string[] words) {
		switch (words[0]) {
		case "wait":
			// Seconds become 60 frames each, rounded: wait 0.5 runs 30 frames, wait 0.01 runs 1,
			// and a zero or negative time runs none.
			for (int frame = (int)Math.Round(float.Parse(words[1]) * 60); frame > 0; frame--) {
				Frame();
			}
			break;
		case "key":
			EngineHost.PressKey(Enum.Parse<KeyCode>(words[1]));
			break;
		case "swipe":
			Swipe(words[1]);
			break;
		case "click":
			Click(words[1], words.Length > 2 ? words[2] : null);
			break;
		case "scroll":
			// Only the first ScrollRect and Scrollbar are set; in a scene with none the index
			// throws, and Main prints the message.
			EngineHost.Components<ScrollRect>()[0].horizontalNormalizedPosition = float.Parse(words[1]);
			EngineHost.Components<Scrollbar>()[0].value = float.Parse(words[1]);
			Click("OnScroll", null);
			break;
		case "pref":
			if (words.Length > 2) {
				string value = string.Join(" ", words.Skip(2));
				// A value that parses as an int is stored with SetInt, so pref Coins 5 stores the
				// number 5, while pref Name two words stores the string two words.
				if (int.TryParse(value, out int number)) {
					PlayerPrefs.SetInt(words[1], number);
				} else {
					PlayerPrefs.SetString(words[1], value);
				}
			} else {
				Console.WriteLine(words[1] + " = " + (PlayerPrefs.HasKey(words[1]) ? PlayerPrefs.GetString(words[1], null) ?? PlayerPrefs.GetInt(words[1]).ToString() : "(not set)"));
			}
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("Unknown command: " + words[0]);
			break;
		}
	}

	static void Frame () {
		EngineHost.Frame();
		ReportScene();
	}

	// A reload of the same scene shows as its first object destroyed.
	static void ReportScene () {
		if (Scene != Application.loadedLevelName || FirstObject is not null && !FirstObject) {
			Scene = Application.loadedLevelName;
			FirstObject = EngineHost.Components<Transform>().FirstOrDefault();
			Console.WriteLine("Scene: " + Scene);
		}
	}

	// One touch that begins, moves 300 px that way and ends, over three frames.
	static void Swipe (string way) {
		Vector2 start = new Vector2(540, 960);
		// Any word other than left, right or up swipes down; the 300 px move is well past
		// SwipeCS's MinSwipeDistance of 50, so the Moved frame sets its flag.
		Vector2 end = start + (way == "left" ? new Vector2(-300, 0) : way == "right" ? new Vector2(300, 0) : way == "up" ? new Vector2(0, 300) : new Vector2(0, -300));
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended }) {
			EngineHost.SetTouches(new Touch { phase = phase, position = phase == TouchPhase.Began ? start : end });
			Frame();
		}
	}

	// As a UI button or event trigger does: the public method of that name on the scene's active behaviour that has it.
	static void Click (string method, string argument) {
		// Behaviours are tried in the order their objects were made, and DeclaredOnly leaves out
		// methods inherited from a base class.
		foreach (Behaviour behaviour in EngineHost.Components<Behaviour>().Where(b => b.gameObject.activeInHierarchy)) {
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (found != null) {
				ParameterInfo[] parameters = found.GetParameters();
				// The argument text is converted to the first parameter's type, so an int
				// parameter gets 3 from the text 3.
				found.Invoke(behaviour, parameters.Length == 0 ? null : new[] { Convert.ChangeType(argument, parameters[0].ParameterType) });
				return;
			}
		}
		Console.WriteLine("No active behaviour in this scene has " + method);
	}

	static void Show () {
		Console.WriteLine("Scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		foreach (Behaviour behaviour in EngineHost.Components<Behaviour>().Where(b => b.gameObject.activeInHierarchy)) {
			if (behaviour is Text text) {
				Console.WriteLine("  " + behaviour.name + ": " + text.text);
			} else if (behaviour is Image image) {
				Console.WriteLine("  " + behaviour.name + ": fill " + image.fillAmount.ToString("F2"));
			} else if (behaviour is Scrollbar bar) {
				Console.WriteLine("  " + behaviour.name + ": value " + bar.value.ToString("F2"));
			} else if (behaviour is hoMove mover) {
				Console.WriteLine("  " + behaviour.name + ": speed " + mover.speed.ToString("F1") + ", waypoint " + mover.currentPoint);
			}
		}
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas) {
			Console.WriteLine("  Showing: " + string.Join(", ", Enumerable.Range(0, canvas.transform.childCount).Select(canvas.transform.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name)));
		}
	}
}
