// A plain stand-in for Unity, written for this project: objects, components and the game object tree.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		private string mName;
		internal bool destroyed;

		public virtual string name {
			get { return mName; }
			set { mName = value; }
		}

		public static implicit operator bool (Object _obj) {
			return !ReferenceEquals (_obj, null) && !_obj.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object _a, Object _b) {
			bool aNull = !_a;
			bool bNull = !_b;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (_a, _b);
		}

		public static bool operator != (Object _a, Object _b) {
			return !(_a == _b);
		}

		public override bool Equals (object _obj) {
			return this == (_obj as Object);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static Object FindObjectOfType (Type _type) {
			foreach (GameObject obj in Engine.Objects) {
				if (obj.activeInHierarchy) {
					foreach (Component comp in obj.components) {
						if (_type.IsInstanceOfType (comp)) {
							return comp;
						}
					}
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken;
		internal bool onEnabled;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (string _methodName) {
			return Engine.StartCoroutine (this, _methodName, null);
		}

		public Coroutine StartCoroutine (string _methodName, object _value) {
			return Engine.StartCoroutine (this, _methodName, new object[] { _value });
		}

		public static void print (object _message) {
			Debug.Log (_message);
		}
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field, not tied to the parent: unlike Unity, moving a parent leaves its children
		/// where they are.
		/// </summary>
		public Vector3 position;
		internal readonly List<Transform> children = new List<Transform> ();
		private Transform mParent;

		public Transform parent {
			get { return mParent; }
			set { SetParent (value); }
		}

		public void SetParent (Transform _parent) {
			if (mParent != null) {
				mParent.children.Remove (this);
			}
			mParent = _parent;
			if (_parent != null) {
				_parent.children.Add (this);
			}
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		private bool mActiveSelf = true;

		public Transform transform { get; private set; }

		public GameObject (string _name) {
			name = _name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.Objects.Add (this);
		}

		public bool activeSelf {
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy {
			get {
				Transform parent = transform.parent;
				return mActiveSelf && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type _type) {
			Component comp = (Component)Activator.CreateInstance (_type, true);
			comp.gameObject = this;
			components.Add (comp);
			if (!Engine.loading && activeInHierarchy) {
				Engine.Activate (this);
			}
			return comp;
		}

		public T GetComponent<T> () {
			foreach (Component comp in components) {
				if (comp is T) {
					return (T)(object)comp;
				}
			}
			return default(T);
		}

		public void SetActive (bool _value) {
			if (mActiveSelf == _value) {
				return;
			}
			bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			mActiveSelf = _value;
			if (parentActive && !Engine.loading) {
				ForTree (_value ? (Action<GameObject>)Engine.Activate : Engine.Deactivate);
			}
		}

		// この物と、子のうち自分で有効なものを上から順に
		private void ForTree (Action<GameObject> _action) {
			_action (this);
			foreach (Transform child in transform.children.ToArray ()) {
				if (child.gameObject.mActiveSelf) {
					child.gameObject.ForTree (_action);
				}
			}
		}

		/// <summary>
		/// Only an exact name matches here, while Unity also reads a name with slashes as a path
		/// down the hierarchy.
		/// </summary>
		public static GameObject Find (string _name) {
			foreach (GameObject obj in Engine.Objects) {
				if (obj.name == _name && obj.activeInHierarchy) {
					return obj;
				}
			}
			return null;
		}

		public void SendMessage (string _methodName) {
			Send (_methodName, null);
		}

		public void SendMessage (string _methodName, object _value) {
			Send (_methodName, new object[] { _value });
		}

		private void Send (string _methodName, object[] _args) {
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component comp in components.ToArray ()) {
				if (comp is MonoBehaviour) {
					Engine.Call (comp, _methodName, _args);
				}
			}
		}
	}
}
