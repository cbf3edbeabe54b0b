// The engine's stand-in (Unity is not here): the scene, the frame loop, input, time and the host's controls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// What the host (the example, the tests) drives: levels, prefabs, input and frames
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static List<Action> levels = new List<Action>();
		public static bool quit;
		internal static int levelToLoad = -1;
		internal static int frames;
		static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();

		// Destroys the scene, builds the level again, then wakes every script in the order made
		public static void LoadLevel(int index)
		{
			Console.WriteLine("Load level " + index);
			foreach (GameObject go in scene.ToArray()) Remove(go);
			scene.Clear();
			destroys.Clear();
			Physics.Clear();
			Random.Seed();
			levelToLoad = -1;
			quit = false;
			levels[index]();
			foreach (GameObject go in scene.ToArray()) go.Call("Awake");
		}

		// Keeps an object outside the scene: never updated, found, messaged or awakened
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.Tree()) { g.inScene = false; scene.Remove(g); }
			return go;
		}

		public static void Press(KeyCode key) { Input.held.Add(key); }
		public static void Release(KeyCode key) { Input.held.Remove(key); }
		public static void MoveMouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

		public static void Run(int count)
		{
			for (int i = 0; i < count && !quit; i++) Frame();
		}

		public static void Frame()
		{
			Input.NextFrame();
			Physics.Step();
			MonoBehaviour[] scripts = scene.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour s in scripts)
				if (!s.started && !s.gameObject.destroyed) { s.started = true; s.Invoke("Start"); }
			foreach (string step in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				if (step == "OnGUI") GUI.BeginPass();
				foreach (MonoBehaviour s in scripts)
					if (!s.gameObject.destroyed) s.Invoke(step);
			}
			frames++;
			foreach (KeyValuePair<GameObject, float> d in destroys.ToArray())
				if (d.Value <= Time.time + 1e-4f) { destroys.Remove(d); Remove(d.Key); }
			if (levelToLoad >= 0) LoadLevel(levelToLoad);
		}

		internal static void Destroy(GameObject go, float t) { destroys.Add(new KeyValuePair<GameObject, float>(go, Time.time + t)); }

		static void Remove(GameObject root)
		{
			if (root.destroyed) return;
			root.transform.parent = null;
			foreach (GameObject go in root.Tree())
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				scene.Remove(go);
			}
		}
	}

	public enum KeyCode { W, A, S, D, Tab, Escape, Z, X, Mouse0, Mouse1 }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		// The keys as the host holds them at the start of the frame
		internal static void NextFrame()
		{
			before = now;
			now = new HashSet<KeyCode>(held);
		}

		public static bool GetKey(KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return now.Contains(key) && !before.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return !now.Contains(KeyCode.Mouse0 + button) && before.Contains(KeyCode.Mouse0 + button); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/60 second in this stub, unlike Unity, where it is the measured length of the
		/// last frame; Time.time is likewise frame count over 60.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get { return Engine.frames / 60f; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 in this stub, unlike Unity, which reports the actual window size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}

		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
