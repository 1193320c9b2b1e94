// Stand-in for the Unity engine: objects, components and behaviours, with only the members that
// the game's scripts, the example and the tests call. No renderer, no audio device, no physics solver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference converts to false here; in Unity a destroyed object is false too,
		/// whereas Destroy below leaves references non-null.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;

		/// <summary>Clones the object, its components and its children into the scene.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Clone(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removal is immediate and only unlists the object and its children, whereas Unity
		/// destroys the object at the end of the current frame.
		/// </summary>
		public static void Destroy(GameObject obj) => obj.Remove();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object joins the scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.Objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes here, whereas Unity would also call OnEnable or OnDisable on the
		/// object's behaviours.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public bool CompareTag(string tag) => this.tag == tag;

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default;
		}

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method of that name, private ones too, on every behaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}

		public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// An undefined tag just gives null here, whereas Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		internal GameObject Clone(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components.Where(c => c != transform))
				copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform)
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal void Remove()
		{
			Host.Objects.Remove(this);
			foreach (Transform child in transform)
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>This object first, then its active children, depth first.</summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform)
				if (found == null && child.gameObject.activeInHierarchy)
					found = child.GetComponentInChildren<T>();
			return found;
		}

		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		internal Component CopyTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	/// <summary>Translation only: position is the parent's position plus localPosition.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 keep = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keep;
			}
		}

		public Transform GetChild(int index) => children[index];

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = Quaternion.Euler(rotation.angles + new Vector3(xAngle, yAngle, zAngle));
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method after that many seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);

		public void CancelInvoke() => Host.invokes.RemoveAll(i => i.target == this);

		/// <summary>Writes to standard error, the player's log.</summary>
		public static void print(object message) => Console.Error.WriteLine(message);

		internal void Call(string methodName, object value = null)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A missing method is skipped silently, whereas Unity's SendMessage by default logs an
			// error when no behaviour has it.
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds => new Bounds(transform.position, new Vector3(1, 1, 1));
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds => new Bounds(transform.position, size);
	}

	public class CharacterController : Collider
	{
		/// <summary>Whether some other collider's box lay just under this one after the last Move.</summary>
		public bool isGrounded { get; private set; }

		/// <summary>Adds the motion to the position, but stops on the top of a box that lay under it.</summary>
		public void Move(Vector3 motion)
		{
			float bottom = bounds.min.y;
			transform.position += motion;
			Bounds own = bounds;
			List<float> tops = Host.Colliders().Where(c => c.gameObject != gameObject).Select(c => c.bounds)
				.Where(b => b.Across(own) && b.max.y <= bottom + 0.01f).Select(b => b.max.y).ToList();
			float floor = tops.DefaultIfEmpty(float.MinValue).Max();
			if (own.min.y < floor)
				transform.position += new Vector3(0, floor - own.min.y, 0);
			isGrounded = tops.Any(top => bounds.min.y - top <= 0.1f);
		}
	}

	public class Collision
	{
		public readonly GameObject gameObject;
		public Transform transform => gameObject.transform;

		public Collision(GameObject other) => gameObject = other;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state) => this.state = state;

		public bool IsName(string name) => state == name;
	}

	public class Animator : Behaviour
	{
		public string state { get; private set; } = "";

		public void Play(string stateName) => state = stateName;

		/// <summary>There is no state graph here for a parameter to steer.</summary>
		public void SetBool(string name, bool value) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying never goes back to false here, whereas in Unity it does when playback ends.
		/// </summary>
		public void Play() => isPlaying = true;

		/// <summary>No audio device: nothing is heard.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect { width = 1, height = 1 };
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
