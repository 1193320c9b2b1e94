// Stand-in for the Unity engine: values, input, time, settings, physics queries and the
// application, with only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);

		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>A critically damped spring towards target, reaching it in about smoothTime.</summary>
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			float omega = 2f / smoothTime;
			float x = omega * Time.deltaTime;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			Vector3 change = current - target;
			Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
			currentVelocity = (currentVelocity - temp * omega) * decay;
			return target + (change + temp) * decay;
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	/// <summary>Holds Euler angles: the scripts only build one with Euler, copy it and Rotate it.</summary>
	public struct Quaternion
	{
		internal Vector3 angles;

		public static Quaternion Euler(Vector3 euler) => new Quaternion { angles = euler };

		public Vector3 eulerAngles => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));

		static float Wrap(float a) => (a % 360 + 360) % 360;
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		internal Vector3 min => center - size * 0.5f;
		internal Vector3 max => center + size * 0.5f;

		internal bool Contains(Vector3 p)
		{
			Vector3 lo = min, hi = max;
			return Enumerable.Range(0, 3).All(i => p[i] >= lo[i] && p[i] <= hi[i]);
		}

		/// <summary>Seen from above, the two boxes overlap.</summary>
		internal bool Across(Bounds other) => max.x > other.min.x && min.x < other.max.x && max.z > other.min.z && min.z < other.max.z;
	}

	public struct Rect
	{
		public float x, y, width, height;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>From min up to, but not including, max.</summary>
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
	}

	/// <summary>The device's screen; the host sets it.</summary>
	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow, UpArrow, F, L, O }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What the host handed in for this frame.</summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);

		public static Touch[] touches => Host.touches.ToArray();
	}

	/// <summary>Ints in memory; Save writes them to a text file in the working directory, read back on first use.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		internal static Dictionary<string, int> Values => values ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;

		public static void SetInt(string key, int value) => Values[key] = value;

		public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));

		public static void DeleteAll() => Values.Clear();
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the start of the next frame.</summary>
		public static void LoadLevel(int index) => Host.pendingLevel = index;

		public static void OpenURL(string url) => Console.WriteLine("open url: " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Host.Quitted = true;
		}

		public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable()
			? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
	}

	public struct RaycastHit { }

	public static class Physics
	{
		/// <summary>The ray against the boxes of active, enabled colliders that do not hold the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			foreach (Bounds box in Host.Colliders().Select(c => c.bounds).Where(b => !b.Contains(origin)))
			{
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					if (direction[i] == 0)
					{
						if (origin[i] < box.min[i] || origin[i] > box.max[i])
							far = -1;
						continue;
					}
					float t1 = (box.min[i] - origin[i]) / direction[i], t2 = (box.max[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
					return true;
			}
			return false;
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) => Console.WriteLine($"gizmo: cube {center} {size} {color}");
	}
}
