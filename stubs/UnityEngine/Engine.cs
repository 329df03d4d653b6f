// Stand-in for the Unity engine: the application and its scenes, saved preferences, input, the
// screen and the camera. The host builds each scene, feeds the input and steps the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel, levelCount = 1;
		// Stand-in: the host builds the scene that LoadLevel asks for, and tells when Quit was called.
		public static Action<int> sceneBuilder;
		public static bool quitting;

		public static void LoadLevel(int index) { World.load = index; }

		public static void Quit() { quitting = true; }

		// Stand-in: runs one frame of 1/60 s.
		public static void Step() { World.Step(); }
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Prefs[key] = value; }

		public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }

		public static void DeleteAll() { Prefs.Clear(); }
	}

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, down, escape;

		public static int touchCount { get { return held ? 1 : 0; } }

		public static bool GetKeyDown(KeyCode key) { return escape; }
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButton(int button) { return held; }
		public static Touch GetTouch(int index) { return new Touch { position = mousePosition }; }

		// Stand-in: the host puts a finger down (or moves it), lifts it, or presses Escape.
		public static void Hold(float x, float y)
		{
			down = !held;
			held = true;
			mousePosition = new Vector3(x, y, 0);
		}

		public static void Release() { held = false; }

		public static void Back() { escape = true; }

		internal static void EndFrame() { down = escape = false; }
	}

	public static class Screen
	{
		public static readonly int width = 480, height = 800;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * h * Screen.width / Screen.height, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
	}
}
