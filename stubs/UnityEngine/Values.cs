/*
 * Stand-in for the Unity engine (not Unity's code): the value types and static helpers that the
 * game's scripts use.
 */
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public static float Distance(Vector3 a, Vector3 b)
		{
			var d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = Distance(current, target);
			return d <= maxDistanceDelta || d == 0 ? target : current + (target - current) * (maxDistanceDelta / d);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		/// <summary>
		/// Only Euler angles are stored, wrapped into 0 to 360 by Euler, unlike Unity's quaternion
		/// with x, y, z and w.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion();

		public static Quaternion Euler(Vector3 euler) =>
			new Quaternion { eulerAngles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };

		public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));

		static float Wrap(float a) => (a % 360 + 360) % 360;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
	}

	public struct LayerMask
	{
		int mask;

		public static implicit operator int(LayerMask m) => m.mask;
		public static implicit operator LayerMask(int m) => new LayerMask { mask = m };
	}

	public enum SystemLanguage { English, Russian, Ukrainian, Belarusian }

	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// The int form leaves max out, the float form takes it in, as Unity's do.
		public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Time
	{
		// The frame's step in Update, the fixed step in FixedUpdate.
		public static float deltaTime { get; internal set; } = Engine.frameStep;
	}

	public static class Debug
	{
		/// <summary>
		/// Unity writes to its own log; this stub prints to standard output with a log: prefix.
		/// </summary>
		public static void Log(object message) => Console.WriteLine("log: " + message);
	}

	public static class Application
	{
		// PERSISTENT_DATA_PATH, else ./save.
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				path = Path.GetFullPath(string.IsNullOrEmpty(path) ? "save" : path);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// From the machine's language, LANG.
		public static SystemLanguage systemLanguage
		{
			get
			{
				var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (lang.StartsWith("ru")) return SystemLanguage.Russian;
				if (lang.StartsWith("uk")) return SystemLanguage.Ukrainian;
				if (lang.StartsWith("be")) return SystemLanguage.Belarusian;
				return SystemLanguage.English;
			}
		}

		public static void LoadLevel(string name) => Engine.pending = name;

		public static void Quit()
		{
			// Prints quit and only sets Engine.quit, where Unity closes the player.
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}
}
