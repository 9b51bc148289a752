// Stands in for the Unity engine: scene loading and the frame loop that runs the scripts, with the few calls by which
// the example and the tests do the engine's part (register scenes, run frames, press a key, set touches).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly List<KeyCode> nextKeys = new List<KeyCode>();
		static Touch[] nextTouches = new Touch[0];
		static bool building;

		// A scene is code that creates its objects and sets their fields, as a scene file would.
		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// A prefab is an asset, not a scene object: only Instantiate brings a copy of it into the scene.
		public static void Prefab(GameObject asset)
		{
			foreach (GameObject o in Tree(asset))
				objects.Remove(o);
		}

		// The scene's components of a type, in the order their objects were made.
		public static List<T> Components<T>() where T : Component
		{
			return objects.SelectMany(o => o.components).OfType<T>().ToList();
		}

		public static void PressKey(KeyCode key)
		{
			nextKeys.Add(key);
		}

		public static void SetTouches(params Touch[] touches)
		{
			nextTouches = touches;
		}

		public static void Run(float seconds)
		{
			for (int frame = (int)Math.Round(seconds * 60f); frame > 0; frame--)
				Frame();
		}

		public static void Frame(float frameTime = 1f / 60f)
		{
			Refresh();
			Time.unscaledDeltaTime = frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.clock += Time.deltaTime;
			Input.keysDown = new List<KeyCode>(nextKeys);
			nextKeys.Clear();
			Input.touches = nextTouches;
			nextTouches = new Touch[0];

			foreach (MonoBehaviour script in Scripts())
			{
				if (script.live && !script.started)
				{
					script.started = true;
					script.Send("Start");
				}
			}
			Triggers();
			Send("Update");
			if (Time.timeScale > 0f)
				Invokes();
			Send("LateUpdate");
			foreach (var entry in destroys.Where(d => d.due <= Time.clock).ToList())
			{
				destroys.Remove(entry);
				DestroyNow(entry.target);
			}
			foreach (AsyncOperation load in loads.ToList())
			{
				if (load.progress >= 0.9f)
				{
					load.progress = 1f;
					load.isDone = true;
					Load(load.scene);
					break;
				}
				load.progress = Math.Min(0.9f, ++load.frames * 0.05f);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return Components<MonoBehaviour>();
		}

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.live && script.started)
					script.Send(message);
			}
		}

		// Awake, then OnEnable, for behaviours whose object is active in the hierarchy; OnDisable when that ends.
		internal static void Refresh()
		{
			if (building)
				return;
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script)
					continue;
				if (script.gameObject.activeInHierarchy && !script.awoken)
				{
					script.awoken = true;
					script.Send("Awake");
				}
				bool on = script.awoken && script.enabled && script.gameObject.activeInHierarchy && script;
				if (on != script.live)
				{
					script.live = on;
					script.Send(on ? "OnEnable" : "OnDisable");
				}
			}
		}

		/// <summary>
		/// Only sphere colliders are tested, counting as touching when their centres are nearer
		/// than the sum of their radii, and only OnTriggerEnter is sent; Unity also needs a
		/// Rigidbody on one of the two objects, handles other collider shapes and sends
		/// OnTriggerStay and OnTriggerExit.
		/// </summary>
		static void Triggers()
		{
			List<SphereCollider> spheres = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<SphereCollider>().ToList();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			for (int i = 0; i < spheres.Count; i++)
			{
				for (int j = i + 1; j < spheres.Count; j++)
				{
					SphereCollider a = spheres[i], b = spheres[j];
					if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
					{
						touching.Add((a, b));
						if (!contacts.Contains((a, b)))
							entered.Add((a, b));
					}
				}
			}
			contacts = touching;
			foreach ((Collider a, Collider b) in entered)
			{
				foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
				{
					if (self && other)
					{
						foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
							script.Send("OnTriggerEnter", other);
					}
				}
			}
		}

		static void Invokes()
		{
			var due = Scripts().SelectMany(s => s.invokes.Where(i => i.due <= Time.clock).Select(i => (script: s, invocation: i)))
				.OrderBy(d => d.invocation.due).ToList();
			foreach ((MonoBehaviour script, Invocation invocation) in due)
			{
				if (!script || !script.invokes.Contains(invocation))
					continue;
				if (invocation.rate > 0f)
					invocation.due += invocation.rate;
				else
					script.invokes.Remove(invocation);
				if (!script.Send(invocation.method))
					Debug.LogError("Trying to Invoke method: " + script.GetType().Name + "." + invocation.method + " couldn't be called.");
			}
		}

		internal static void DestroyLater(Object target, float delay)
		{
			destroys.Add((target, Time.clock + delay));
		}

		static void DestroyNow(Object target)
		{
			if (!target)
				return;
			if (target is Component component)
			{
				// A destroyed component gets no OnDisable or OnDestroy in this stub, while in
				// Unity an enabled MonoBehaviour that is destroyed receives both.
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject root = (GameObject)target;
			List<GameObject> tree = Tree(root).ToList();
			// Destroyed objects get OnDisable here but never OnDestroy, unlike Unity, which sends
			// OnDestroy to the behaviours of a destroyed object that had been active.
			foreach (MonoBehaviour script in tree.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				if (script.live)
				{
					script.live = false;
					script.Send("OnDisable");
				}
			}
			foreach (GameObject o in tree)
			{
				o.destroyed = true;
				objects.Remove(o);
			}
			if (root.transform.parent != null)
				root.transform.parent.children.Remove(root.transform);
		}

		// The scene's objects are destroyed, the named scene's code runs, and its behaviours wake.
		internal static void Load(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' can't be loaded: no scene of that name is registered");
				return;
			}
			// Every root object is destroyed on a load, with no exception for objects marked
			// DontDestroyOnLoad, which Unity keeps across scenes.
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList())
				DestroyNow(o);
			objects.Clear();
			destroys.Clear();
			loads.Clear();
			contacts.Clear();
			Application.loadedLevelName = name;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			Refresh();
		}

		// Copies the object with its components and children; references inside the copy point at the copy.
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, copies);
			foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>())
			{
				for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(script) is Object value && copies.TryGetValue(value, out Object mapped))
							field.SetValue(script, mapped);
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Refresh();
			return copy;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = source.tag;
			copy.activeSelfValue = source.activeSelfValue;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
				copies[component] = copy.Attach(component.CloneFor(copy));
			foreach (Transform child in source.transform.children.ToList())
			{
				Transform childCopy = Copy(child.gameObject, copies).transform;
				childCopy.parent = copy.transform;
				childCopy.localPosition = child.localPosition;
				childCopy.localRotation = child.localRotation;
			}
			return copy;
		}
	}
}
