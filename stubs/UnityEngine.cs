// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour,
// Transform, RectTransform) and its frame loop. Unity is not rebuilt: this holds only what the game's
// scripts call, behaving as Unity does with it, so that the scripts run in a plain .NET process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string mName;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>The first component of this type on an object active in the hierarchy.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t) found.Add(t);
			return found.ToArray();
		}

		/// <summary>Copies a GameObject with its children and components; references inside the copy point into the copy.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, map);
			// Every instance field the script classes declare is copied, private ones included;
			// Unity copies only serialized fields and leaves the rest at their defaults.
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, Remap(f.GetValue(from), map));
			if (source.activeSelf) copy.SetActive(true);
			object result = original is GameObject ? copy : map[original];
			return (T)result;
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name + "(Clone)");
			copy.activeSelf = false;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			((RectTransform)copy.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.activeSelf = child.gameObject.activeSelf;
				childCopy.transform.SetParent(copy.transform, false);
				childCopy.name = child.gameObject.name;
			}
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Object o && map.TryGetValue(o, out object mapped)) return mapped;
			if (value is UnityEventBase e) return e.Copy();
			return value;
		}

		/// <summary>Destroys at the end of the frame, as Unity does.</summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Engine.toDestroy.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; internal set; }
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			// Every object here gets a RectTransform, so casting any transform to RectTransform
			// works; in Unity a new GameObject gets a plain Transform.
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour mb) mb.Enable();
			return c;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			var found = new List<T>();
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			List<GameObject> tree = SelfAndDescendants();
			var wasActive = new HashSet<GameObject>();
			foreach (GameObject g in tree) if (g.activeInHierarchy) wasActive.Add(g);
			activeSelf = value;
			Engine.Refresh(tree, wasActive);
		}

		internal List<GameObject> SelfAndDescendants()
		{
			var list = new List<GameObject> { this };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
			return list;
		}

	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		/// <summary>This object first, then its children, active objects only.</summary>
		public T GetComponentInChildren<T>() where T : class
		{
			// SelfAndDescendants lists objects breadth first, so with matches at several depths
			// this can return a different component than Unity, which searches depth first.
			foreach (GameObject g in gameObject.SelfAndDescendants())
				if (g.activeInHierarchy && g.GetComponent<T>() is T t) return t;
			return null;
		}

		/// <summary>
		/// When no component has the method, nothing happens here; Unity's default RequireReceiver
		/// option logs an error in that case.
		/// </summary>
		public void SendMessage(string methodName, object argument)
		{
			foreach (Component c in gameObject.components.ToArray())
				if (c is MonoBehaviour mb) Engine.Call(mb, methodName, argument);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Enable()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Call(this, "Awake");
			}
			if (gameObject.activeInHierarchy) Engine.Call(this, "OnEnable");
		}

		/// <summary>Calls the named method after the given seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(p => p.target == this && p.method == methodName);
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(p => p.target == this);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return mParent; } set { SetParent(value, true); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 position
		{
			// Only local positions add up here; Unity's world position also applies each parent's
			// rotation and scale.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public void Translate(Vector3 translation) { localPosition += translation; }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			List<GameObject> tree = gameObject.SelfAndDescendants();
			var wasActive = new HashSet<GameObject>();
			foreach (GameObject g in tree) if (g.activeInHierarchy) wasActive.Add(g);
			if (mParent != null) mParent.children.Remove(this);
			mParent = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays) position = world;
			Engine.Refresh(tree, wasActive);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition
		{
			// Read and written straight as localPosition, ignoring anchors and pivot, which in
			// Unity shift it against the parent's rect.
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		/// <summary>
		/// The origin is always 0,0 here; in Unity it is minus the pivot times the size, so a
		/// centred rect starts at -width/2, -height/2.
		/// </summary>
		public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
	}

	/// <summary>
	/// The frame loop that Unity runs: pending Starts, Updates, due Invokes, then end-of-frame destroys,
	/// with a fixed frame time so that a run repeats exactly. The host calls Frame.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Exceptions thrown by the scripts' callbacks; Unity logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.gameObject.activeInHierarchy && !mb.destroyed)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, "Update");
			for (Pending due = NextDue(); due != null; due = NextDue())
			{
				invokes.Remove(due);
				if (!due.target.destroyed) Call(due.target, due.method);
			}
			DestroyPending();
			Input.keysDown.Clear();
		}

		/// <summary>Destroys every object at once and resets time, so that a new scene can be built.</summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) toDestroy.Add(go);
			DestroyPending();
			invokes.Clear();
			Time.timeScale = 1;
			Time.time = 0;
		}

		static Pending NextDue()
		{
			Pending next = null;
			foreach (Pending p in invokes)
				if (p.due <= Time.time + 1e-5f && (next == null || p.due < next.due)) next = p;
			return next;
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static void DestroyPending()
		{
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (o.destroyed) continue;
				GameObject go = o as GameObject ?? ((Component)o).gameObject;
				List<GameObject> tree = go.SelfAndDescendants();
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour mb)
						{
							if (g.activeInHierarchy && mb.awoken) Call(mb, "OnDisable");
							if (mb.awoken) Call(mb, "OnDestroy");
						}
				go.transform.SetParent(null, false);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					objects.Remove(g);
					foreach (Component c in g.components) c.destroyed = true;
				}
				invokes.RemoveAll(p => p.target.destroyed);
			}
		}

		internal static void Refresh(List<GameObject> tree, HashSet<GameObject> wasActive)
		{
			foreach (GameObject g in tree)
			{
				bool now = g.activeInHierarchy;
				if (now == wasActive.Contains(g)) continue;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour mb)
					{
						if (now) mb.Enable();
						else if (mb.awoken) Call(mb, "OnDisable");
					}
			}
		}

		internal static void Call(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name, args.Length);
			if (m == null) return;
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Console.WriteLine("Exception: " + e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) found = m;
			return methods[(type, name)] = found;
		}
	}
}
