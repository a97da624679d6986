// Stand-in only, not part of Unity: does the engine's part for the example and the tests. It holds
// the scene, wakes objects, runs frames (Start, FixedUpdate, physics, Update, coroutines,
// LateUpdate, render callbacks, destroys), feeds input and resets everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static readonly HashSet<int> mouseDown = new HashSet<int>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static int frame;
		static bool loadLevel;

		/// <summary>Empties the scene and starts time, input, prefs, scene requests and Random afresh.</summary>
		public static void Reset(int seed = 0)
		{
			roots.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			touching.Clear();
			mouseDown.Clear();
			keysDown.Clear();
			frame = 0;
			loadLevel = false;
			Time.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Random.rng = new System.Random(seed);
			Event.current = new Event();
		}

		/// <summary>Keeps a built object out of the scene, as a prefab that Instantiate copies in.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		/// <summary>Loads a scene built inactive: activates its roots, then wakes them as Unity does.</summary>
		public static void Load(params GameObject[] sceneRoots)
		{
			foreach (GameObject go in sceneRoots)
				go.active = true;
			foreach (GameObject go in sceneRoots)
				Activate(go);
		}

		/// <summary>A mouse button or key pressed for the next frame.</summary>
		public static void MouseDown(int button) { mouseDown.Add(button); }
		public static void KeyDown(KeyCode key) { keysDown.Add(key); }

		/// <summary>Sends one OnGUI event to every running behaviour.</summary>
		public static void GUI(EventType type, Vector2 mousePosition, int clickCount = 1)
		{
			Event.current = new Event { type = type, mousePosition = mousePosition, clickCount = clickCount };
			foreach (Component c in Running())
				if (c.live)
					Call(c, "OnGUI", null);
		}

		/// <summary>Runs one frame of dt seconds of real time.</summary>
		public static void Frame(float dt = 1f / 60f)
		{
			frame++;
			Time.Advance(dt);
			foreach (Component c in Running())
				if (c.live && !c.started)
				{
					c.started = true;
					Call(c, "Start", null);
				}
			if (Time.timeScale > 0f)
			{
				// FixedUpdate and trigger physics run exactly once per frame whatever dt is. Unity
				// instead runs FixedUpdate on its own fixed step, zero or several times in a
				// frame.
				Each("FixedUpdate");
				Physics();
			}
			Each("Update");
			RunCoroutines();
			Each("LateUpdate");
			Each("OnRenderObject");
			foreach (Component c in Running())
				if (c.live && c.GetComponent<Camera>() != null)
					Call(c, "OnPostRender", null);
			EndOfFrame();
			mouseDown.Clear();
			keysDown.Clear();
		}

		static void Each(string message)
		{
			foreach (Component c in Running())
				if (c.live && c.started)
					Call(c, message, null);
		}

		/// <summary>The active objects of the scene, parents before children.</summary>
		internal static IEnumerable<GameObject> SceneObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in roots.ToArray())
				Walk(root, list);
			return list;
		}

		static void Walk(GameObject go, List<GameObject> list)
		{
			if (!go.activeInHierarchy)
				return;
			list.Add(go);
			foreach (Transform child in go.transform.children)
				Walk(child.gameObject, list);
		}

		static List<Component> Running()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.components)
					if (c.live)
						list.Add(c);
			return list;
		}

		internal static void Call(Component c, string name, object value)
		{
			if (c.destroyed)
				return;
			Type type = c.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, name), out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(type, name)] = method;
			}
			if (method == null)
				return;
			try
			{
				object result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator && c is MonoBehaviour)
					StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>Awake once when first active, then OnEnable; OnDisable when it stops.</summary>
		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			Behaviour b = c as Behaviour;
			if (!c.live && !c.destroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled))
			{
				c.live = true;
				Call(c, "OnEnable", null);
			}
		}

		internal static void Disable(Component c)
		{
			if (!c.live)
				return;
			c.live = false;
			coroutines.RemoveAll(r => r.owner == c);
			Call(c, "OnDisable", null);
		}

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now && !wasActive)
				Activate(go);
			else if (!now && wasActive)
				Deactivate(go);
		}

		static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (go.activeInHierarchy)
					Wake(c);
			foreach (Transform child in go.transform)
				Activate(child.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				Disable(c);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf)
					Deactivate(child.gameObject);
		}

		/// <summary>Copies a GameObject tree (or a component's object) with its serialized fields (the
		/// public ones, and all of the stand-in's own components); references inside it point at the copies.</summary>
		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			copy.prefab = true;
			Transform t = copy.transform;
			t.localPosition = source.transform.position;
			t.localRotation = source.transform.rotation;
			t.localScale = source.transform.lossyScale;
			if (place != null)
				place(t);
			copy.prefab = false;
			Activate(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name + (source.transform.parent == null ? "(Clone)" : ""));
			copy.prefab = true;
			copy.tag = source.tag;
			if (!source.activeSelf)
				copy.SetActive(false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.parent = t;
				childCopy.prefab = false;
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
				childCopy.transform.localScale = child.localScale;
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || t.Namespace == "UnityEngine") && !f.IsNotSerialized)
						f.SetValue(to, Map(f.GetValue(from), map));
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
				return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Map(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine, frame = frame };
			if (Step(co))
				coroutines.Add(co);
			return co;
		}

		static bool Step(Coroutine co)
		{
			if (!co.routine.MoveNext())
				return false;
			co.wait = co.routine.Current;
			co.waitStart = Time.time;
			return true;
		}

		/// <summary>yield null waits a frame, WaitForSeconds game time, AsyncOperation until done.</summary>
		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.owner.live || co.frame == frame)
					continue;
				WaitForSeconds seconds = co.wait as WaitForSeconds;
				AsyncOperation operation = co.wait as AsyncOperation;
				if (seconds != null && Time.time - co.waitStart < seconds.seconds)
					continue;
				if (operation != null && !operation.isDone)
					continue;
				if (!Step(co))
					coroutines.Remove(co);
			}
		}

		/// <summary>Trigger enter / stay / exit for overlapping boxes where one collider is a trigger.</summary>
		static void Physics()
		{
			// Boxes sorted by their near z, so each is only tested against the ones it reaches.
			List<(Collider c, Vector3 p)> boxes = Running().OfType<Collider>().Where(c => c.enabled)
				.Select(c => (c, c.transform.position)).OrderBy(b => b.Item2.z - b.c.size.z * 0.5f).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count && boxes[j].p.z - boxes[j].c.size.z * 0.5f < boxes[i].p.z + boxes[i].c.size.z * 0.5f; j++)
				{
					Collider a = boxes[i].c, b = boxes[j].c;
					// A pair here needs no Rigidbody on either object, unlike Unity, where trigger
					// messages require one. Boxes are compared axis-aligned by size alone,
					// ignoring rotation and scale.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Collider.Overlaps(a, boxes[i].p, b, boxes[j].p))
						now.Add(a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a));
				}
			foreach ((Collider a, Collider b) in now)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				if (a.Active && b.Active)
					a.gameObject.SendMessage(message, b);
				if (a.Active && b.Active)
					b.gameObject.SendMessage(message, a);
			}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed)
				{
					a.gameObject.SendMessage("OnTriggerExit", b);
					b.gameObject.SendMessage("OnTriggerExit", a);
				}
			touching = now;
		}

		static void EndOfFrame()
		{
			if (loadLevel)
			{
				loadLevel = false;
				pendingDestroy.AddRange(roots);
			}
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if (o.destroyed)
					continue;
				GameObject go = o as GameObject;
				if (go != null)
				{
					if (go.activeInHierarchy)
						Deactivate(go);
					DestroyTree(go);
					if (go.transform.parent == null)
						roots.Remove(go);
					else
						go.transform.parent.children.Remove(go.transform);
				}
				else if (o is Component)
				{
					Component c = (Component)o;
					Disable(c);
					if (c.awoken)
						Call(c, "OnDestroy", null);
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
				else
					o.destroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform)
				DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				if (c.awoken)
					Call(c, "OnDestroy", null);
				c.destroyed = true;
			}
			go.destroyed = true;
		}

		internal static void LoadLevel() { loadLevel = true; }
	}
}
