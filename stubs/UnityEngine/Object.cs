// Stands in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Written from the game's callers; plain behaviour, no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		static int miNextId;
		internal readonly int id = ++miNextId;
		internal bool destroyed;
		internal bool pendingDestroy;
		string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : (o == null && IsNull(this)); }
		public override int GetHashCode() { return id; }
		/// <summary>
		/// Gives the bare name only; Unity's Object.ToString appends the type in parentheses, as in
		/// "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }

		internal Object CloneRaw() { return (Object)MemberwiseClone(); }
		internal virtual void OnCloned() { }

		public static void Destroy(Object obj, float t = 0f) { Host.Destroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0f) { Host.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			// Any child marks its whole root as persistent here; Unity applies DontDestroyOnLoad
			// only to root objects or components on them, and warns otherwise.
			if (go != null) go.transform.root.gameObject.persistent = true;
		}

		/// <summary>
		/// Only GameObject originals are handled in this stub: a component passed in becomes null
		/// through the as cast. Unity copies the component's GameObject and returns the copied
		/// component.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// The game copies whole GameObjects only.
			return (T)(Object)Clone(original as GameObject, position, rotation);
		}

		/// <summary>
		/// Copies the whole hierarchy with each component's field values; a field that points into the
		/// copied hierarchy points to the copy, one that points outside stays.
		/// </summary>
		static GameObject Clone(GameObject src, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			GameObject copy = CloneTree(src, null, map, made);
			copy.name = src.name + "(Clone)";
			foreach (Component c in made)
			{
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
						else if (v is UnityEventBase e) f.SetValue(c, e.CloneFor(map));
					}
				}
				c.OnCloned();
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Activate(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			var go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.rotation = src.transform.rotation;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var n = (Component)c.CloneRaw();
				n.destroyed = false;
				n.pendingDestroy = false;
				map[c] = n;
				made.Add(n);
				go.components.Add(n);
			}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform, map, made);
			return go;
		}

		/// <summary>Components of the given type on active objects of the loaded scenes.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var list = new List<T>();
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (!go.IsLive || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (c is T t && !c.destroyed) list.Add(t);
			}
			return list.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool persistent;
		internal bool prefab;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			t.mGameObject = this;
			components.Add(t);
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>In a scene (not part of a prefab) and not destroyed.</summary>
		internal bool IsLive { get { return !destroyed && !pendingDestroy && !transform.root.gameObject.prefab; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (!value) Host.Deactivate(this);
			active = value;
			if (value) Host.Activate(this);
		}

		public bool CompareTag(string _tag) { return tag == _tag; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			T mine = GetComponent<T>();
			if (mine != null) return mine;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		internal T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.mGameObject = this;
			components.Add(c);
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Exists(r.m_Type0.IsInstanceOfType)) AddComponent(r.m_Type0);
			Host.Added(c);
			return c;
		}

		/// <summary>Calls the method of that name, with no or one parameter, on every MonoBehaviour here.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool found = false;
			// Receivers are called whatever the object's active state, as Host.Call checks none;
			// Unity sends no messages to inactive objects.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && Host.Call(mb, methodName, value)) found = true;
			if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal void SendMessageQuiet(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken) Host.Call(mb, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Matches the exact name only; Unity's GameObject.Find also treats a name containing
			// '/' as a path through the hierarchy.
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.IsLive && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in Host.objects)
				if (go.tag == tag && go.IsLive && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }
		internal T GetComponentInParent<T>() { return mGameObject.GetComponentInParent<T>(); }
		public bool CompareTag(string _tag) { return mGameObject.tag == _tag; }
		public void SendMessage(string methodName, object value = null) { mGameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.IsLive && gameObject.activeInHierarchy)
					Host.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<Invocation> invokes = new List<Invocation>();

		internal class Invocation
		{
			public string method;
			public float due;
			public float rate;
		}

		internal override void OnCloned()
		{
			awoken = false;
			started = false;
			invokes = new List<Invocation>();
		}

		// Invoke and InvokeRepeating run on scaled time; every due call runs.
		public void Invoke(string methodName, float time)
		{
			invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
	}

	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 mLocalPosition;
		public Quaternion rotation = Quaternion.identity;

		// Positions ignore rotation and scale: world position = parent's position + localPosition.
		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.position + mLocalPosition; }
			set { mLocalPosition = mParent == null ? value : value - mParent.position; }
		}

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent { get { return mParent; } set { SetParent(value, true); } }
		internal Transform root { get { return mParent == null ? this : mParent.root; } }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (mParent != null) mParent.children.Remove(this);
			mParent = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
