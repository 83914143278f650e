// Stands in for the Unity engine (not rebuilt here): objects, components, behaviours and transforms,
// with only the members the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Only the name, tag, layer, scale, position and rotation carry over in this stub; Unity's
		/// Instantiate also copies the original's components and children.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes effect at once in this stub; Unity destroys the object only after the current
		/// Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				Engine.objects.Remove (gameObject);
				foreach (GameObject child in Engine.objects.Where (o => o.transform.parent == gameObject.transform).ToList ()) {
					Destroy (child);
				}
			}
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> () where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T component = t.gameObject.GetComponent<T> ();
				if (component != null) {
					return component;
				}
			}
			return null;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		/// <summary>
		/// Runs the named IEnumerator method at once up to its first yield; the frame loop resumes it.
		/// </summary>
		public void StartCoroutine (string methodName)
		{
			Engine.Coroutine routine = new Engine.Coroutine { owner = this, body = (System.Collections.IEnumerator)Engine.Call (this, methodName, null) };
			Engine.coroutines.Add (routine);
			routine.Step ();
		}

		public static void print (object message)
		{
			Engine.Log (message);
		}
	}

	public class Transform : Component {

		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		/// <summary>
		/// The parent's position plus the local position times the parent's localScale, so a flipped
		/// parent mirrors its children.
		/// </summary>
		public Vector3 position {
			// Parent rotation is ignored in this stub, unlike Unity, where it turns the child's
			// offset.
			get {
				if (parent == null) {
					return localPosition;
				}
				Vector3 p = parent.position, s = parent.localScale;
				return new Vector3 (p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
			}
			set {
				if (parent == null) {
					localPosition = value;
					return;
				}
				Vector3 p = parent.position, s = parent.localScale;
				localPosition = new Vector3 ((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}
	}
}
