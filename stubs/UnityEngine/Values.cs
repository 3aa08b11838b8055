// Stand-in for the Unity engine's value types and static services: vectors and colours, time, input set by
// the host, saved prefs in memory, scene loading, and the screen and lighting settings kept as state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// Only an exact zero length gives zero here; Unity also gives zero for vectors shorter
		/// than a tiny threshold.
		/// </summary>
		public Vector3 normalized { get { float length = magnitude; return length > 0 ? this / length : zero; } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>
		/// Prints floats in their default form, as "(0, 0, 0)"; Unity rounds each part to a fixed
		/// number of decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.time; } }
		public static int frameCount { get { return Engine.frameCount; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool hasQuit { get; internal set; }
		public static void LoadLevel(string name) { Engine.LoadLevel(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.LoadLevel(name, true); }
		public static void Quit() { hasQuit = true; }
	}

	public static class Screen
	{
		public static int width, height;
		public static bool fullScreen;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static float ambientIntensity;
	}

	public static class Gizmos
	{
		public static readonly List<string> icons = new List<string>();
		public static void DrawIcon(Vector3 center, string name) { icons.Add(name + " at " + center); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue; }
		public static string GetString(string key) { return values.TryGetValue(key, out object value) && value is string text ? text : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum KeyCode { JoystickButton0 }
	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	// The host presses buttons and keys for the next frame, where they read as down for that one frame,
	// and sets axes, joysticks and touches, which hold until it sets them again.
	public static class Input
	{
		static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static string[] joystickNames = new string[0];
		public static Touch[] touches = new Touch[0];

		internal static void Reset() { pressed.Clear(); axes.Clear(); joystickNames = new string[0]; touches = new Touch[0]; }
		public static void PressButton(string buttonName) { pressed["button " + buttonName] = Time.frameCount + 1; }
		public static void PressKey(string keyName) { pressed[keyName] = Time.frameCount + 1; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		static bool Down(string name) { return pressed.TryGetValue(name, out int frame) && frame == Time.frameCount; }
		public static bool GetButtonDown(string buttonName) { return Down("button " + buttonName); }
		public static bool GetKeyDown(string name) { return Down(name); }
		public static bool GetKeyDown(KeyCode key) { return Down(key.ToString()); }
		/// <summary>
		/// An axis never set reads 0 here; Unity throws for an axis name missing from its input
		/// settings.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
		public static string[] GetJoystickNames() { return joystickNames; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool anyKeyDown { get { foreach (var press in pressed) if (press.Value == Time.frameCount) return true; return false; } }

		// The characters typed this frame: the keys pressed whose names are one character.
		public static string inputString
		{
			get
			{
				string typed = "";
				foreach (var press in pressed)
					if (press.Value == Time.frameCount && press.Key.Length == 1) typed += press.Key;
				return typed;
			}
		}
	}
}
