// Stand-in for the Unity engine (UnityEngine): scenes, frames, coroutines, input and the other
// services the game's scripts call, with only the members that they and the console example use.
// Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>Builds each scene, by build index; the host sets them.</summary>
		public static Action[] scenes;
		public static int loadedLevel;

		/// <summary>The root objects of the loaded scene.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		private static int next = -1;

		/// <summary>Takes effect when the frame ends.</summary>
		public static void LoadLevel(int index)
		{
			next = index;
		}

		/// <summary>
		/// Runs one frame: Start for each new script, then Update, the coroutines and OnGUI; then
		/// destroyed objects go, the input is let go and a scene load takes effect. Returns whether
		/// a scene was loaded.
		/// </summary>
		public static bool Frame()
		{
			List<MonoBehaviour> scripts = GameObject.Live(scene).SelectMany(o => o.parts).OfType<MonoBehaviour>().ToList();
			List<Coroutine> running = coroutines.ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				if (script.Call("Start") is IEnumerator routine)
				{
					script.StartCoroutine(routine);
				}
			}
			scripts.ForEach(s => s.Call("Update"));
			running.ForEach(c => c.Step());
			GUI.drawn.Clear();
			scripts.ForEach(s => s.Call("OnGUI"));

			destroyed.ForEach(o => scene.Remove(o));
			destroyed.Clear();
			Input.held = Input.keys;
			Input.keys = new HashSet<KeyCode>();
			Input.buttonDown = new bool[2];
			Input.buttonUp = new bool[2];
			GUI.clicked = GUI.typed = null;
			if (next < 0)
			{
				return false;
			}
			scene.Clear();
			coroutines.Clear();
			loadedLevel = next;
			next = -1;
			scenes[loadedLevel]();
			return true;
		}
	}

	public class Coroutine
	{
		private IEnumerator routine;
		private object waitFor;
		private float wait;
		private bool done;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
			Step();
		}

		/// <summary>Goes on to the next yield once what it waits for is over.</summary>
		internal void Step()
		{
			if (done || (waitFor as Coroutine)?.done == false || (wait -= Time.deltaTime) > 0)
			{
				return;
			}
			done = !routine.MoveNext();
			waitFor = routine.Current;
			wait = (waitFor as WaitForSeconds)?.seconds ?? 0;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		/// <summary>A fixed step of 32 frames a second.</summary>
		public const float deltaTime = 1 / 32f;
	}

	public static class Screen
	{
		public const int width = 800;
		public const int height = 600;
	}

	/// <summary>What the host holds down this frame.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		public static bool[] buttonDown = new bool[2], buttonUp = new bool[2];
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		/// <summary>True in the frame a key goes down: held now and not in the frame before.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key) && !held.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonDown[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return buttonUp[button];
		}
	}

	public enum KeyCode
	{
		Space,
		K,
		LeftControl
	}

	/// <summary>Ints kept for the run.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}
}
