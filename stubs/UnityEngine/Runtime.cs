// Stand-in for Unity's runtime services the game scripts call: Time, PlayerPrefs (in memory),
// Application (scene requests recorded, not loaded), Input and OnGUI events fed by the caller,
// coroutine yield types and attributes. Not Unity (see README).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1f;

		internal static void Reset()
		{
			deltaTime = 0f;
			time = 0f;
			realtimeSinceStartup = 0f;
			timeScale = 1f;
		}

		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		/// <summary>Scene requests in order: a level number or a scene name. Stand-in only.</summary>
		public static readonly List<string> requests = new List<string>();
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string dataPath;

		internal static void Reset()
		{
			requests.Clear();
			platform = RuntimePlatform.LinuxPlayer;
			dataPath = Path.Combine(Path.GetTempPath(), "game-data");
			Directory.CreateDirectory(dataPath);
		}

		static void Record(string scene)
		{
			requests.Add(scene);
			Console.WriteLine("[scene] " + scene);
		}

		/// <summary>Ends the current scene at the end of the frame; no scene content is made.</summary>
		public static void LoadLevel(int index)
		{
			Record(index.ToString());
			Engine.LoadLevel();
		}

		public static void LoadLevelAdditive(string name) { Record(name); }

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			Record(name);
			return new AsyncOperation { isDone = true };
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetMouseButtonDown(int button) { return Engine.mouseDown.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public enum EventType
	{
		MouseDown,
		MouseUp,
		MouseDrag,
		Repaint,
		Layout
	}

	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Layout;
		public Vector2 mousePosition;
		public int clickCount;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal object wait;
		internal float waitStart;
		internal int frame;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// <summary>Field type only; nothing calls into Java here.</summary>
	public class AndroidJavaObject
	{
	}
}
