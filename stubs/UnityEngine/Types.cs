// Stand-in for Unity's value types and static services (Unity is not on these machines): time and
// audio time come from the one simulated clock, input is what the host set for this frame, and
// PlayerPrefs live in memory for the process.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			float k = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
		}

		/// <summary>
		/// Compares the components exactly, while Unity's operator counts two vectors as equal when
		/// they lie within a very small distance of each other.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black => new Color(0, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape = 27 }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Time
	{
		public static float time => (float)Engine.clock;
		public static float deltaTime;
	}

	public static class AudioSettings
	{
		public static double dspTime => Engine.clock;
		/// <summary>
		/// Always 48000 in this stub, while Unity reports the rate of the audio output in use.
		/// </summary>
		public static int outputSampleRate => 48000;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait size in this stub, while Unity reports the size of the actual screen or
		/// window.
		/// </summary>
		public static int width => 720;
		public static int height => 1280;
	}

	public static class Input
	{
		internal static readonly List<Touch> touchList = new List<Touch>();
		internal static bool escape;

		internal static void Clear()
		{
			touchList.Clear();
			escape = false;
		}

		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static Touch GetTouch(int index) => touchList[index];
		/// <summary>As on a device, where touches are also reported as the left mouse button.</summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && touchList.Exists(t => t.phase == TouchPhase.Began);
		public static bool GetKey(KeyCode key) => key == KeyCode.Escape && escape;
		/// <summary>
		/// Any name but "escape" gives false in this stub, while Unity throws for a key name it
		/// does not know.
		/// </summary>
		public static bool GetKey(string name) => name == "escape" && escape;
	}

	public static class Application
	{
		public static int loadedLevel => new List<string>(Engine.Scenes.Keys).IndexOf(Engine.CurrentScene);
		public static void LoadLevel(string name) => Engine.pendingScene = name;
		public static void LoadLevel(int index) => LoadLevel(new List<string>(Engine.Scenes.Keys)[index]);

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.Quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message?.ToString());
		public static void LogError(object message) => Engine.Print("error: " + message);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt(string key) => saved.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => saved.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static string GetString(string key) => saved.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => saved[key] = value;
		public static void SetFloat(string key, float value) => saved[key] = value;
		public static void SetString(string key, string value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}
}
