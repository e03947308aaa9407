// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): written for this project, only the members that src/ and play/ call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool Dead { get { return destroyed; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.Dead;
			bool bNull = (object)b == null || b.Dead;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object obj) {
			return obj != null;
		}

		public override bool Equals (object obj) {
			return ReferenceEquals (this, obj);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static void Destroy (Object obj) {
			// Only a GameObject is destroyed in this stub; a component passed here stays, unlike
			// Unity, which removes it.
			if (obj is GameObject) {
				Engine.Destroy ((GameObject)obj);
			}
		}

		/// <summary>
		/// A component throws at this cast; Unity accepts one and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).keep = true;
		}

		/// <summary>
		/// Here too a component throws; Unity clones its GameObject and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate (Object original) {
			return Engine.Clone ((GameObject)original);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return (T)FindObjectOfType (typeof (T));
		}

		public static Object FindObjectOfType (System.Type type) {
			foreach (GameObject go in Engine.All (true)) {
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType (c)) {
						return c;
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {

		internal List<Component> components = new List<Component> ();
		internal bool keep;

		public Transform transform;

		public GameObject (string name) : this (name, true) {
		}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			if (inScene) {
				Engine.roots.Add (this);
			}
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; internal set; }

		public bool activeInHierarchy {
			get { return activeSelf && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Wake (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Engine.Wake (this);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default (T);
		}

		// A method with no parameter is called even when a value is passed.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ()) {
				Engine.Call (c, methodName, value);
			}
		}
	}

	public class Component : Object {

		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool Dead { get { return destroyed || gameObject.destroyed; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		// The body runs at once up to its first yield.
		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Engine.Method (GetType (), methodName).Invoke (this, null));
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine (this, routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component, IEnumerable {

		internal List<Transform> children = new List<Transform> ();
		internal Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null) {
					parentTransform.children.Remove (this);
				} else {
					Engine.roots.Remove (gameObject);
				}
				parentTransform = value;
				if ((object)value != null) {
					value.children.Add (this);
				} else {
					Engine.roots.Add (gameObject);
				}
				Engine.Wake (gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}
}
