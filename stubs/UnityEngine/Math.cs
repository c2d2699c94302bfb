// Stand-in for the Unity engine: the math, time, random and input that the game's scripts call.
// The game turns things about z only, so a rotation is an angle about z.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => Mathf.Sqrt(x * x + y * y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion {
		internal float angle; // degrees about z

		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(Vector3 e) => new Quaternion { angle = e.z };
		public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);
		public static Quaternion FromToRotation(Vector3 from, Vector3 to) =>
			new Quaternion { angle = (Mathf.Atan2(to.y, to.x) - Mathf.Atan2(from.y, from.x)) * 180 / Mathf.PI };
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color Lerp(Color a, Color b, float t) {
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf {
		public const float PI = (float) Math.PI;
		public static float Sqrt(float f) => (float) Math.Sqrt(f);
		public static float Cos(float f) => (float) Math.Cos(f);
		public static float Sin(float f) => (float) Math.Sin(f);
		public static float Atan2(float y, float x) => (float) Math.Atan2(y, x);
		public static float Abs(float f) => Math.Abs(f);
		public static float Floor(float f) => (float) Math.Floor(f);
		public static float Clamp(float v, float min, float max) => Math.Min(Math.Max(v, min), max);
		public static int Clamp(int v, int min, int max) => Math.Min(Math.Max(v, min), max);
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
	}

	public static class Random {
		static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }
		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (max - min) * (float) rng.NextDouble();
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
		public static float value => (float) rng.NextDouble();
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	public static class Debug {
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public enum KeyCode { Mouse0, Mouse1 }

	public static class Input {
		/// <summary>
		/// A field the host and tests set; in Unity it is read-only and follows the real mouse.
		/// </summary>
		public static Vector3 mousePosition;
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode k) => held.Contains(k);
		public static bool GetKeyDown(KeyCode k) => held.Contains(k) && !last.Contains(k);
		public static bool GetKeyUp(KeyCode k) => !held.Contains(k) && last.Contains(k);

		/// <summary>The host's part: holds or lets go of a key from the next frame on.</summary>
		public static void SetKey(KeyCode k, bool down) {
			if(down) held.Add(k); else held.Remove(k);
		}

		internal static void EndFrame(bool clear) {
			if(clear) held.Clear();
			last = new HashSet<KeyCode>(held);
		}
	}
}
