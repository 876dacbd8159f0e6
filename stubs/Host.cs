// Stand-in for the Unity engine's player loop, input, time, screen, scene loading, PlayerPrefs,
// Resources and Debug (not the engine itself), and Host: the entry points through which a test or
// the example plays the host's part. See shared/STANDIN.md.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Host
	{
		// Frame time not yet run as fixed steps.
		static double fixedDue;

		// One frame: Starts, Update, FixedUpdate (and trigger contacts) once for each whole fixed step
		// that the frames' time has added up to, invokes and coroutines, Destroys.
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Scene.frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			fixedDue += deltaTime;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour m in live)
				if (!m.started && Runs(m)) { m.started = true; Scene.Call(m, "Start"); }
			foreach (MonoBehaviour m in live)
				if (m.started && Runs(m)) Scene.Call(m, "Update");
			// FixedUpdate runs here after Update, whereas Unity's player loop runs the frame's
			// fixed steps before Update.
			Time.deltaTime = Time.fixedDeltaTime;
			for (; fixedDue >= Time.fixedDeltaTime; fixedDue -= Time.fixedDeltaTime)
			{
				foreach (MonoBehaviour m in live)
					if (m.started && Runs(m)) Scene.Call(m, "FixedUpdate");
				Physics2D.SendTriggers();
			}
			Time.deltaTime = deltaTime;
			foreach (Scene.Pending p in Scene.invokes.ToArray())
			{
				if (!p.target) { Scene.invokes.Remove(p); continue; }
				if (p.due > Time.time) continue;
				if (p.repeat > 0) p.due += p.repeat; else Scene.invokes.Remove(p);
				Scene.Call(p.target, p.method);
			}
			foreach (Coroutine co in Scene.coroutines.ToArray())
			{
				if (!co.Alive) Scene.coroutines.Remove(co);
				else if (co.Due) { co.Step(); if (co.done) Scene.coroutines.Remove(co); }
			}
			Scene.EndFrame();
			Input.touches.Clear();
			Input.keysUp.Clear();
		}

		public static void Touch(Vector2 screenPosition, TouchPhase phase)
		{
			Input.touches.Clear();
			Input.touches.Add(new Touch { position = screenPosition, phase = phase });
			Input.mousePosition = screenPosition;
		}

		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }

		public static void Reset()
		{
			foreach (GameObject go in Scene.objects.ToArray())
			{
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
			}
			Scene.objects.Clear();
			Scene.pendingDestroy.Clear();
			Scene.invokes.Clear();
			Scene.coroutines.Clear();
			Scene.loadPending = false;
			Physics2D.contacts.Clear();
			PlayerPrefs.values.Clear();
			Resources.loaded.Clear();
			ChartboostSDK.Chartboost.Reset();
			Input.touches.Clear();
			Input.keysUp.Clear();
			Input.mousePosition = Vector3.zero;
			Time.time = 0;
			Time.deltaTime = 0;
			fixedDue = 0;
			Application.loadedLevel = 0;
		}

		static bool Runs(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in Scene.objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour m) list.Add(m);
			return list;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 720 by 1280 portrait screen, where Unity reports the device's resolution.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Application
	{
		static string dataPath;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return "Level" + loadedLevel; } }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Scene.loadPending = true;
			Debug.Log("Application: LoadLevel " + index);
		}

		public static void LoadLevelAdditive(int index)
		{
			// Adds no objects to the scene, where Unity would add the level's objects to the open
			// scene.
			loadedLevel = index;
			Debug.Log("Application: LoadLevelAdditive " + index);
		}

		// Four folders below this process's own folder in the system temp folder.
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					string root = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);
					dataPath = Path.Combine(root, "storage", "emulated", "0", "files");
					Directory.CreateDirectory(dataPath);
				}
				return dataPath;
			}
		}

		// Writes a blank placeholder file where the device would save the screenshot.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.GetFullPath(persistentDataPath + "/" + filename);
			if (!Directory.Exists(Path.GetDirectoryName(path))) { Debug.Log("Application: no folder for " + path); return; }
			File.WriteAllBytes(path, new byte[0]);
			Debug.Log("Application: CaptureScreenshot " + path);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		/// <summary>
		/// Values are kept in memory only and only as ints, and Save does nothing, so unlike
		/// Unity's PlayerPrefs nothing lasts beyond the process.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Sprite> loaded = new Dictionary<string, Sprite>();

		// Every sprite path gives a blank placeholder named after it, the same one each time.
		public static T Load<T>(string path) where T : Object
		{
			// Any other type gives null, where Unity loads an asset of any type stored at the
			// path.
			if (typeof(T) != typeof(Sprite)) return null;
			if (!loaded.TryGetValue(path, out Sprite sprite))
			{
				var texture = new Texture2D(100, 100) { name = path };
				sprite = Sprite.Create(texture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
				sprite.name = path;
				loaded[path] = sprite;
			}
			return sprite as T;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
