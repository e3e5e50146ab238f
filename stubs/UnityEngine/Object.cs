// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour, with Unity's rules for activity, destruction and messages. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return o != null; }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && !alive; }

		public override int GetHashCode () { return base.GetHashCode (); }

		public override string ToString () { return name; }

		/// <summary>Takes effect at the end of the frame, then OnDestroy runs.</summary>
		public static void Destroy (Object obj) { Engine.QueueDestroy (obj); }

		/// <summary>The host holds one scene, so there is nothing to keep.</summary>
		public static void DontDestroyOnLoad (Object target) { }

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof(T)); }

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.Objects ())
				if (go.activeInHierarchy) {
					Component c = go.GetComponent (type);
					if (c != null) return c;
				}
			return null;
		}

		/// <summary>Active objects, or the components of active objects.</summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in Engine.Objects ())
				if (go.activeInHierarchy) {
					if (go is T t) found.Add (t);
					else found.AddRange (go.GetComponents<T> ());
				}
			return found.ToArray ();
		}

		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)Engine.Clone (original, parent); }
	}

	public class GameObject : Object
	{
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.owner = this;
			components.Add (transform);
			Engine.Register (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy) Engine.ActivationChanged (this, !before);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		/// <summary>RequireComponent adds the required component first; an active object's new
		/// script is awoken at once.</summary>
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (GetComponent (req.type) == null) AddComponent (req.type);
			Component c = (Component)Activator.CreateInstance (type, true);
			c.owner = this;
			components.Add (c);
			if (activeInHierarchy && !Engine.loading) Engine.Awaken (c);
			return c;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof(T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && c.alive) return c;
			return null;
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T t && c.alive) found.Add (t);
			return found.ToArray ();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Send (this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Engine.Print ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Sends to this object and each of its parents.</summary>
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= Engine.Send (t.gameObject, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Print ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>An active object by name, or by a path of names ending with it; the newest
		/// match wins.</summary>
		public static GameObject Find (string path)
		{
			List<GameObject> all = Engine.Objects ();
			for (int i = all.Count - 1; i >= 0; i--)
				if (all[i].activeInHierarchy && all[i].PathEndsWith (path)) return all[i];
			return null;
		}

		public string path { get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; } }

		bool PathEndsWith (string path)
		{
			string full = this.path;
			return full == path || full.EndsWith ("/" + path, StringComparison.Ordinal);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Objects ().FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		internal override bool alive { get { return !destroyed && owner != null && owner.alive; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public T[] GetComponents<T> () { return owner.GetComponents<T> (); }
		public void SendMessageUpwards (string methodName, object value = null) { owner.SendMessageUpwards (methodName, value); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				bool before = gameObject.activeInHierarchy;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = world;
				if (before != gameObject.activeInHierarchy) Engine.ActivationChanged (gameObject, !before);
			}
		}

		/// <summary>World position through the parents' positions and scales (rotations are not
		/// applied to positions).</summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale (parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : Vector3.Divide (value - parentTransform.position, parentTransform.lossyScale); }
		}

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }

		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		/// <summary>A change on an awoken, active object runs OnEnable or OnDisable.</summary>
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
					Engine.Call (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the named method after the delay, on scaled time.</summary>
		public void Invoke (string methodName, float time) { Engine.AddInvoke (this, methodName, time, -1f); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.AddInvoke (this, methodName, time, repeatRate); }

		public void CancelInvoke () { Engine.CancelInvokes (this, null); }

		public void CancelInvoke (string methodName) { Engine.CancelInvokes (this, methodName); }

		public bool IsInvoking (string methodName) { return Engine.Invoking (this, methodName); }
	}
}
