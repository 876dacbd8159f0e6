// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour): a plain replacement that runs the game's scripts as Unity
// would, not the engine itself. Nothing is drawn. See shared/STANDIN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { if ((object)obj != null) Scene.pendingDestroy.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Scene.CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (object clone in map.Values)
				if (clone is Component c && !(c is Transform)) Scene.Remap(c, map);
			if (copy.activeInHierarchy) Scene.Activate(copy);
			return (Object)map[original];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool keep;
		readonly Transform ownTransform;

		public string tag = "Untagged";
		public Transform transform { get { return ownTransform; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.gameObject = this;
			components.Add(ownTransform);
			Scene.objects.Add(this);
		}

		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (value == activeFlag || destroyed) return;
			if (value)
			{
				activeFlag = true;
				if (activeInHierarchy) Scene.Activate(this);
			}
			else
			{
				List<GameObject> wasActive = Scene.ActiveTree(this);
				activeFlag = false;
				Scene.Deactivate(wasActive);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			c.OnAdded();
			if (activeInHierarchy && c is Behaviour b) Scene.Wake(b);
			return c;
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed) received |= Scene.Call(m, methodName);
			// Unity logs an error when no script has the method and goes on; this stub throws
			// MissingMethodException instead.
			if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// Unity treats a name containing '/' as a path through parents; this stub compares the
		/// whole string with each object's name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Scene.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// Unity throws for a tag that is not defined in the project; this stub has no tag list and
		/// returns an empty array.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Scene.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		internal virtual void OnAdded() { }

		// Engine components copy their whole state; scripts override this to copy public fields only.
		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (this is MonoBehaviour m && gameObject.activeInHierarchy && m.awoken)
					Scene.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get { return parentTransform; } }

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = world;
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			// Unlike Unity, the parent's rotation plays no part: the world position is only the
			// parent's position plus its scale times the local offset.
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Scene.invokes.Add(new Scene.Pending(this, methodName, Time.time + time, 0)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Scene.invokes.Add(new Scene.Pending(this, methodName, Time.time + time, repeatRate));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			co.Step();
			if (!co.done) Scene.coroutines.Add(co);
			return co;
		}

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
			copy.gameObject = owner;
			copy.enabled = enabled;
			// Unity copies the fields it serializes, including private ones marked SerializeField,
			// and skips types it cannot serialize; this stub copies every public instance field
			// and no private ones.
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				f.SetValue(copy, f.GetValue(this));
			return copy;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		float resumeAt;
		int resumeFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal bool Alive { get { return !done && owner && owner.gameObject.activeInHierarchy; } }
		internal bool Due { get { return Scene.frame >= resumeFrame && Time.time >= resumeAt; } }

		internal void Step()
		{
			if (!routine.MoveNext()) { done = true; return; }
			resumeFrame = Scene.frame + 1;
			// Any yielded value other than WaitForSeconds, such as a nested Coroutine, waits one
			// frame here, whereas Unity waits for that coroutine to finish.
			resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	// The engine's bookkeeping: every live object, the messages it sends them, and what waits for
	// the end of a frame.
	internal static class Scene
	{
		internal sealed class Pending
		{
			internal readonly MonoBehaviour target;
			internal readonly string method;
			internal float due;
			internal readonly float repeat;
			internal Pending(MonoBehaviour target, string method, float due, float repeat)
			{
				this.target = target; this.method = method; this.due = due; this.repeat = repeat;
			}
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loadPending;
		internal static int frame;

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static bool Call(MonoBehaviour target, string name, params object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == name && m.GetParameters().Length == args.Length);
				methods[(type, name)] = method;
			}
			if (method == null) return false;
			try { method.Invoke(target, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		internal static List<GameObject> ActiveTree(GameObject root)
		{
			var list = new List<GameObject>();
			if (root.activeInHierarchy) Collect(root, list);
			return list;
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Collect(child.gameObject, list);
		}

		internal static void Wake(Behaviour b)
		{
			if (!(b is MonoBehaviour m) || m.destroyed || !m.gameObject.activeInHierarchy) return;
			if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
			if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
		}

		internal static void Activate(GameObject root)
		{
			foreach (GameObject go in ActiveTree(root))
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour b && go.activeInHierarchy) Wake(b);
		}

		internal static void Deactivate(List<GameObject> wasActive)
		{
			foreach (GameObject go in wasActive)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m && m.enabled && m.awoken && !m.destroyed) Call(m, "OnDisable");
		}

		internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeFlag };
			map[source] = copy;
			Transform t = copy.transform, s = source.transform;
			map[s] = t;
			t.localPosition = s.localPosition;
			t.localScale = s.localScale;
			t.rotation = s.rotation;
			if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component clone = c.CloneFor(copy);
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in s.children) CloneTree(child.gameObject, t, map);
			return copy;
		}

		// References inside a copy point into the copy, as in Unity's Instantiate.
		internal static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Array array)
					{
						var copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is object e && map.TryGetValue(e, out object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
					else if (value is IList list && f.FieldType.IsGenericType)
					{
						var copy = (IList)Activator.CreateInstance(f.FieldType);
						foreach (object e in list) copy.Add(e != null && map.TryGetValue(e, out object m) ? m : e);
						f.SetValue(c, copy);
					}
					else if (value != null && map.TryGetValue(value, out object mapped))
						f.SetValue(c, mapped);
				}
		}

		/// <summary>
		/// Unity calls OnDestroy on scripts it destroys; this stub only sends OnDisable and never
		/// calls OnDestroy.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				Deactivate(ActiveTree(go));
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				foreach (Component c in go.components) c.destroyed = true;
				objects.Remove(go);
				go.destroyed = true;
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour m && m.enabled && m.awoken && c.gameObject.activeInHierarchy) Call(m, "OnDisable");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		internal static void EndFrame()
		{
			if (loadPending)
			{
				loadPending = false;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keep) pendingDestroy.Add(go);
			}
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}
	}
}
