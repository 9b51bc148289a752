// Stands in for the Unity engine: Animation, Animator, audio, Camera, ParticleSystem, GUI and colliders.
// Clips, sounds and textures are art: each clip is a blank placeholder that animates nothing, and nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationState
	{
		public float speed = 1f;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool isPlaying { get { return playing != null; } }

		public bool Play() { return Play(string.Empty); }

		public bool Play(string name)
		{
			AnimationState unused = this[name];
			playing = name;
			return true;
		}

		public void CrossFade(string name, float fadeLength = 0.3f) { Play(name); }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	public sealed class Animator : Behaviour
	{
		public AnimatorUpdateMode updateMode;
	}

	public sealed class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public bool mute;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
	}

	public sealed class Camera : Behaviour
	{
		// The camera on the active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				GameObject tagged = EngineHost.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}
	}

	public sealed class ParticleSystem : Component
	{
		public float startSize = 1f;
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}

	// OnTriggerEnter(Collider) goes to both objects when two spheres start to overlap and either is a trigger.
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}
}
