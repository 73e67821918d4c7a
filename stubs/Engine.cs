// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, coroutines and Invoke, and the frame loop that sends the
// scripts their messages in Unity's order. It renders nothing; the host side is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Engine.scaledTime + t));
		}

		/// <summary>
		/// Any Object other than a GameObject or a Component makes the cast in Engine.Instantiate
		/// throw an InvalidCastException in this stub, whereas Unity also clones other objects such
		/// as ScriptableObjects.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		bool active = true;
		/// <summary>
		/// Any string is taken as a tag here, whereas Unity's tag setter throws for a tag not
		/// defined in the project; layer likewise takes any int, whereas Unity only accepts 0 to
		/// 31.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asAsset)
		{
			this.name = name;
			asset = asAsset;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset) Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool Live { get { return !asset && activeInHierarchy; } }

		internal void SetActiveSilently(bool value) { active = value; }
		public void SetActive(bool value)
		{
			if (destroyed) return;
			active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = Engine.Construct(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Refresh(this);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(transform, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy && !t.gameObject.asset) return;
			list.AddRange(t.gameObject.GetComponents<T>());
			foreach (var child in t.children) Collect(child, list, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) received |= Engine.Send(b, methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Matches the exact name only; Unity also reads a name containing '/' as a path
			// through the hierarchy, which this stub never does.
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws a
			// UnityException.
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;
		internal bool awoken, started, wasLive;
		public bool enabled
		{
			get { return enabledSelf; }
			set { enabledSelf = value; if (gameObject != null) Engine.Refresh(gameObject); }
		}
		internal void SetEnabledSilently(bool value) { enabledSelf = value; }
		public bool isActiveAndEnabled { get { return enabledSelf && gameObject.Live && !destroyed; } }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal Coroutine waitingOn;
		internal double wakeAt = -1;
		internal long frame;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(c);
			Engine.Advance(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			var m = Engine.FindMethod(this, methodName, null);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { null } : null));
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.scaledTime + time, rate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}
		internal void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
				if (newParent.gameObject.asset && !gameObject.asset) Engine.MakeAsset(this);
			}
			if (worldPositionStays) { position = pos; rotation = rot; }
			Engine.Refresh(gameObject);
		}
		internal void SetParentSilently(Transform newParent)
		{
			parentTransform = newParent;
			newParent.children.Add(this);
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? q : parentTransform.TransformPoint(q);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			q = Quaternion.Inverse(localRotation) * (q - localPosition);
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
		}
	}

	/// <summary>The frame loop and the bookkeeping behind the objects; driven by Host.</summary>
	internal static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static double scaledTime, levelTime, fixedAccumulator;
		internal static long frame;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		internal static bool constructing;

		/// <summary>Runs a component's constructor, during which the engine refuses to load resources.</summary>
		internal static Component Construct(Type type)
		{
			constructing = true;
			try { return (Component)Activator.CreateInstance(type); }
			finally { constructing = false; }
		}

		internal static IEnumerable<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var o in objects.ToArray())
				if (o.Live)
					foreach (var c in o.components.ToArray())
						if (c is MonoBehaviour b && b.enabled && !b.destroyed) list.Add(b);
			return list;
		}

		internal static void MakeAsset(Transform t)
		{
			t.gameObject.asset = true;
			objects.Remove(t.gameObject);
			foreach (var c in t.children) MakeAsset(c);
		}

		/// <summary>Sends Awake, OnEnable and OnDisable to match the objects' active and enabled state.</summary>
		internal static void Refresh(GameObject go)
		{
			if (go.asset) return;
			foreach (var c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				bool active = go.activeInHierarchy;
				if (active && !b.awoken) { b.awoken = true; Send(b, "Awake", null, false); }
				bool live = active && b.enabled && !b.destroyed;
				if (live != b.wasLive)
				{
					b.wasLive = live;
					Send(b, live ? "OnEnable" : "OnDisable", null, false);
				}
			}
			foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static MethodInfo FindMethod(MonoBehaviour b, string name, object value)
		{
			var type = b.GetType();
			if (!methods.TryGetValue(type, out var table)) methods[type] = table = new Dictionary<string, MethodInfo>();
			string key = name + (value == null ? "" : "/" + value.GetType().Name);
			if (table.TryGetValue(key, out var m)) return m;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			MethodInfo found = null;
			for (var t = type; t != null && found == null; t = t.BaseType)
			{
				var candidates = t.GetMethods(flags | BindingFlags.DeclaredOnly).Where(x => x.Name == name).ToList();
				found = candidates.FirstOrDefault(x => x.GetParameters().Length == 1 && value != null && x.GetParameters()[0].ParameterType.IsInstanceOfType(value))
					?? candidates.FirstOrDefault(x => x.GetParameters().Length == 0)
					?? candidates.FirstOrDefault(x => x.GetParameters().Length == 1 && value == null);
			}
			table[key] = found;
			return found;
		}

		/// <summary>Calls a message on one behaviour; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static bool Send(MonoBehaviour b, string name, object value, bool passValue)
		{
			var m = FindMethod(b, name, passValue ? value : null);
			if (m == null) return false;
			try
			{
				object[] args = m.GetParameters().Length == 1 ? new[] { passValue ? value : null } : null;
				object result = m.Invoke(b, args);
				if (result is IEnumerator e) b.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			return true;
		}

		internal static void Advance(Coroutine c)
		{
			c.frame = frame;
			c.waitingOn = null;
			c.wakeAt = -1;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); more = false; }
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			switch (c.routine.Current)
			{
				case WaitForSeconds w: c.wakeAt = scaledTime + w.seconds; break;
				case Coroutine inner: c.waitingOn = inner; break;
				case IEnumerator nested: c.waitingOn = c.owner.StartCoroutine(nested); break;
			}
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (c.frame == frame) continue;
				if (c.waitingOn != null) { if (c.waitingOn.done) Advance(c); }
				else if (c.wakeAt >= 0) { if (scaledTime >= c.wakeAt - 1e-9) Advance(c); }
				else Advance(c);
			}
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (scaledTime < i.at - 1e-9) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Send(i.owner, i.method, null, false);
			}
		}

		static void Call(string message)
		{
			foreach (var b in Behaviours())
				if (b.isActiveAndEnabled) Send(b, message, null, false);
		}

		internal static void Step(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			scaledTime += Time.deltaTime;
			levelTime += Time.deltaTime;
			for (int pass = 0; pass < 10; pass++)
			{
				var pending = Behaviours().Where(b => !b.started).ToList();
				if (pending.Count == 0) break;
				foreach (var b in pending)
					if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start", null, false); }
			}
			// Mouse messages go out before FixedUpdate and physics in this stub, whereas Unity
			// sends its OnMouse events after the physics step and before Update.
			MouseEvents();
			fixedAccumulator += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (Time.timeScale > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-7)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Call("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.deltaTime = frameDelta;
			}
			foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Send(b, "Update", null, false);
			RunCoroutines();
			RunInvokes();
			Call("LateUpdate");
			GUI.BeginFrame();
			Call("OnGUI");
			EndFrame();
		}

		static GameObject mouseTarget;
		/// <summary>OnMouseDown, OnMouseDrag and OnMouseUp for the collider under the mouse, seen by the main camera.</summary>
		static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				var cam = Camera.main;
				mouseTarget = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
				if (mouseTarget != null) mouseTarget.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			else if (Input.GetMouseButton(0) && mouseTarget != null) mouseTarget.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
			if (Input.GetMouseButtonUp(0) && mouseTarget != null)
			{
				mouseTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				mouseTarget = null;
			}
		}

		static void EndFrame()
		{
			foreach (var entry in destroyQueue.ToArray())
			{
				if (entry.Value > scaledTime + 1e-9) continue;
				destroyQueue.Remove(entry);
				DestroyNow(entry.Key);
			}
			Input.EndFrame();
			Host.EndFrame();
		}

		/// <summary>
		/// Destroying a Transform here destroys its whole GameObject, whereas Unity refuses to
		/// destroy a Transform and logs an error instead.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component comp) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b && b.wasLive) { b.wasLive = false; Send(b, "OnDisable", null, false); }
			if (c is MonoBehaviour d && d.awoken) Send(d, "OnDestroy", null, false);
			c.destroyed = true;
			coroutines.RemoveAll(r => r.owner == (object)c);
			invokes.RemoveAll(i => i.owner == (object)c);
		}

		/// <summary>Clears the scene for a level load (or a fresh start) and starts its clock again.</summary>
		internal static void ClearScene()
		{
			foreach (var o in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(o);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			levelTime = 0;
			Physics.Clear();
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			var source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>();
			var copy = Clone(source, null, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component from && !(from is Transform)) Remap((Component)pair.Value, from, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Refresh(copy);
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, layer = source.layer };
			go.SetActiveSilently(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			var t = go.transform;
			if (parent != null) { t.SetParentSilently(parent); }
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (var c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = Engine.Construct(c.GetType());
				nc.gameObject = go;
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in source.transform.children) Clone(child.gameObject, t, map);
			return go;
		}

		static void Remap(Component to, Component from, Dictionary<object, object> map)
		{
			bool builtIn = from.GetType().Assembly == typeof(Engine).Assembly;
			for (var type = from.GetType(); type != null && type != typeof(Component); type = type.BaseType)
			{
				if (type == typeof(Behaviour))
				{
					((Behaviour)to).SetEnabledSilently(((Behaviour)from).enabled);
					continue;
				}
				if (type == typeof(MonoBehaviour) || type == typeof(Object)) continue;
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public fields of script types are copied here, whatever their
					// attributes; Unity also copies private fields marked SerializeField and skips
					// public ones marked NonSerialized.
					bool serialized = builtIn || type.Assembly == typeof(Engine).Assembly || f.IsPublic;
					if (!serialized || f.IsInitOnly && !builtIn || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, MapValue(f.GetValue(from), map));
				}
			}
		}

		static object MapValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out var mapped)) return mapped;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
				return copy;
			}
			// Anything that is not a mapped Object or an array of Objects is shared, not copied,
			// so a clone gets the same List, number array or plain class instance as its original;
			// Unity's serialization gives the clone its own copy of serialized lists, arrays and
			// serializable classes.
			return value;
		}

	}
}
