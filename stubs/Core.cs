// Stand-in for the Unity engine's value types and static services (Vector2/3, Color, Rect, Mathf,
// Random, Time, Debug, Input, Screen, Application, PlayerPrefs, QualitySettings, attributes).
// Not Unity: plain C# that does what the scripts call, with the hooks the example needs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return string.Format ("RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return string.Format ("(x:{0:0.00}, y:{1:0.00}, width:{2:0.00}, height:{3:0.00})", x, y, width, height); }
	}

	public struct Bounds
	{
		public Vector3 size;
		public Bounds (Vector3 center, Vector3 size) { this.size = size; }
	}

	public static class Mathf
	{
		public static float Round (float f) { return (float)Math.Round (f, MidpointRounding.ToEven); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random ();
		public static void InitState (int seed) { rng = new System.Random (seed); }
		/// <summary>The maximum is excluded, as in the engine.</summary>
		public static int Range (int min, int max) { return max <= min ? min : rng.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)rng.NextDouble () * (max - min); }
		public static float value { get { return (float)rng.NextDouble (); } }
	}

	public static class Time
	{
		public const float frameTime = 1f / 60f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance ()
		{
			frameCount++;
			deltaTime = frameTime * timeScale;
			time += deltaTime;
		}

		internal static void Reset () { deltaTime = time = 0; timeScale = 1f; frameCount = 0; }
	}

	public static class Debug
	{
		/// <summary>Where the log goes; the console unless the host points it elsewhere.</summary>
		public static Action<string> output = s => Console.WriteLine (s);
		public static void Log (object message) { output ("" + message); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape = 27 }

	public static class Input
	{
		static List<Touch> touches = new List<Touch> ();
		static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }

		/// <summary>Host hooks: a touch or a key press for the next frame only.</summary>
		public static void SetTouch (TouchPhase phase, float x, float y)
		{
			touches.Add (new Touch { phase = phase, position = new Vector2 (x, y) });
		}

		public static void SetKeyDown (KeyCode key) { keys.Add (key); }
		internal static void Clear () { touches.Clear (); keys.Clear (); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class QualitySettings
	{
		public static int antiAliasing, anisotropicFiltering, shadowProjection, vSyncCount, blendWeights, pixelLightCount, particleRaycastBudget;
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty (path))
					path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "KarateGame");
				Directory.CreateDirectory (path);
				return path;
			}
		}

		/// <summary>Loads the named scene at the end of this frame; the name is matched regardless of case.</summary>
		public static void LoadLevel (string name) { Engine.RequestLoad (name); }

		public static void OpenURL (string url) { Debug.Log ("[Application] OpenURL " + url); }

		public static void Quit ()
		{
			Debug.Log ("[Application] Quit");
			Engine.quit = true;
		}
	}

	/// <summary>Integer settings in a key=value file in the persistent data folder.</summary>
	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Read ()
		{
			if (!File.Exists (file)) return new Dictionary<string, string> ();
			return File.ReadAllLines (file).Where (l => l.Contains ('=')).ToDictionary (l => l.Substring (0, l.IndexOf ('=')), l => l.Substring (l.IndexOf ('=') + 1));
		}

		public static int GetInt (string key)
		{
			int value;
			return Read ().TryGetValue (key, out string s) && int.TryParse (s, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			var all = Read ();
			all[key] = "" + value;
			File.WriteAllLines (file, all.Select (p => p.Key + "=" + p.Value));
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }
}
