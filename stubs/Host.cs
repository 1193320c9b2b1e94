// Stand-in for the Unity player's side of the engine: the scenes by build index, the objects of
// the loaded scene, one frame at a time, and the keys and touches handed in for the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The builders of the scenes, by build index: each makes that scene's objects.</summary>
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static bool Quitted;

		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double time;
		internal static int pendingLevel = -1;
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

		public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.Values;

		public static void Press(KeyCode key) => keys.Add(key);

		public static void Touch(TouchPhase phase, float x, float y) => touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });

		/// <summary>
		/// A pending load; Awake of new behaviours on active objects, then Start of the enabled ones;
		/// FixedUpdate and Update; the Invokes that fall due in scaled time; the input cleared.
		/// </summary>
		public static void Frame(float seconds)
		{
			if (pendingLevel >= 0)
			{
				Objects.Clear();
				invokes.Clear();
				awoken.Clear();
				started.Clear();
				Application.loadedLevel = pendingLevel;
				pendingLevel = -1;
				Scenes[Application.loadedLevel]();
			}
			Send("Awake", b => awoken.Add(b));
			Send("Start", b => b.enabled && started.Add(b));
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Send("FixedUpdate", b => b.enabled && started.Contains(b));
			Send("Update", b => b.enabled && started.Contains(b));
			var due = invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ToList();
			foreach (var i in due)
				if (invokes.Remove(i) && Objects.Contains(i.target.gameObject))
					i.target.Call(i.method);
			keys.Clear();
			touches.Clear();
		}

		static void Send(string message, Func<MonoBehaviour, bool> when)
		{
			foreach (MonoBehaviour b in Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				if (Objects.Contains(b.gameObject) && b.gameObject.activeInHierarchy && when(b))
					b.Call(message);
		}

		internal static IEnumerable<Collider> Colliders() => Objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled);
	}
}
