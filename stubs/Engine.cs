// Plain stand-in for the Unity engine's player loop: scenes that the host registers and builds,
// the lifecycle messages, SendMessage, coroutines, Invoke, end-of-frame Destroy and LoadLevel.
// The host (example/) plays frames, presses keys and hands in triggers and visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static bool awake;
		internal static string pendingLoad;
		internal static int frame;
		internal static double now;

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		/// <summary>Starts afresh, as a new run of the game, at the given scene.</summary>
		public static void Start(string scene)
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear();
			DG.Tweening.DOTween.tweens.Clear();
			now = 0; frame = 0; pendingLoad = null; Time.timeScale = 1; AudioListener.pause = false;
			Load(scene);
		}

		static void Load(string scene)
		{
			if (!scenes.ContainsKey(scene)) {
				Debug.LogError("Scene '" + scene + "' couldn't be loaded: it is not in this build");
				return;
			}
			foreach (GameObject go in objects.Where(o => !o.transform.root.gameObject.persistent)) go.destroyed = true;
			objects.RemoveAll(o => o.destroyed);
			routines.RemoveAll(r => !r.owner);
			awake = false;
			Application.loadedLevelName = scene;
			scenes[scene]();
			awake = true;
			Debug.Log("Loaded scene " + scene);
			foreach (GameObject go in objects.ToList()) Refresh(go, false);
			DestroyQueued();
		}

		static void DestroyQueued()
		{
			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		/// <summary>The scene object of that name, an active one first.</summary>
		public static GameObject Named(string name)
		{
			return objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		}

		/// <summary>Takes a built object and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform) Prefab(child.gameObject);
			return go;
		}

		public static void Press(KeyCode key)
		{
			Input.pressed = key;
			Frame();
			Input.pressed = KeyCode.None;
		}

		public static void Play(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
		}

		public static void Trigger(GameObject target, Collider other, bool enter)
		{
			target.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);
		}

		public static void SetVisible(GameObject go, bool seen)
		{
			go.GetComponent<Renderer>().isVisible = seen;
			go.SendMessage(seen ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> live = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started).ToList()) {
				if (!b.live) continue;
				b.started = true;
				if (Call(b, "Start", null, false, out object result) && result is IEnumerator routine) b.StartCoroutine(routine);
			}
			// Only Start and Update run each frame; FixedUpdate and LateUpdate, which Unity calls,
			// never run.
			foreach (MonoBehaviour b in live) if (b.live && b.started) Call(b, "Update", null, false, out _);
			foreach (var call in invokes.Where(i => i.at <= now + 1e-5).ToList()) {
				invokes.Remove(call);
				if (call.owner) Call(call.owner, call.method, null, false, out _);
			}
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && (r.wakeAt < 0 ? r.frame < frame : r.wakeAt <= now + 1e-5)) Step(r);
			DG.Tweening.DOTween.Step(Time.deltaTime);
			DestroyQueued();
			if (pendingLoad != null) {
				string scene = pendingLoad;
				pendingLoad = null;
				Load(scene);
			}
		}

		static void DestroyNow(Object o)
		{
			o.destroyed = true;
			if (o is Component c) { c.gameObject.components.Remove(c); return; }
			GameObject go = (GameObject)o;
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
		}

		/// <summary>Wakes, enables or disables the behaviours of an object as its state asks.</summary>
		internal static void Refresh(GameObject go, bool deep)
		{
			if (go.prefab || go.destroyed) return;
			bool active = awake && go.activeInHierarchy;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
				if (active && !b.awoke) {
					b.awoke = true;
					Call(b, "Awake", null, false, out _);
				}
				bool live = active && b.enabled;
				if (live != b.live) {
					b.live = live;
					Call(b, live ? "OnEnable" : "OnDisable", null, false, out _);
				}
				if (!active) b.StopAllCoroutines();
			}
			if (deep) foreach (Transform child in go.transform) Refresh(child.gameObject, true);
		}

		/// <summary>Calls a method by name at any access level, in base classes too; false without one.</summary>
		internal static bool Call(object target, string name, object value, bool hasValue, out object result)
		{
			result = null;
			MethodInfo method = Find(target.GetType(), name, hasValue);
			if (method == null) return false;
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) };
			try {
				result = method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		static MethodInfo Find(Type type, string name, bool hasValue)
		{
			if (methods.TryGetValue((type, name, hasValue), out MethodInfo found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				MethodInfo[] named = t.GetMethods(flags).Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				found = named.FirstOrDefault(m => m.GetParameters().Length == (hasValue ? 1 : 0)) ?? named.FirstOrDefault();
			}
			return methods[(type, name, hasValue)] = found;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type);
		}

		internal static void Step(Routine r)
		{
			bool more = false;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e);
			}
			if (!more) { routines.Remove(r); return; }
			r.frame = frame;
			// Any yielded value other than WaitForSeconds resumes on the next frame here,
			// WaitForEndOfFrame included, which Unity resumes at the end of the current frame.
			r.wakeAt = r.body.Current is WaitForSeconds wait ? now + wait.seconds : -1;
		}
	}

	internal class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public int frame;
		public double wakeAt;
	}

	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed); }

		public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			((o as Component)?.gameObject ?? (GameObject)o).transform.root.gameObject.persistent = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, and anything else fails the cast, unlike Unity's
		/// Instantiate, which takes any object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Refresh(copy, true);
			return copy;
		}

		static GameObject Copy(GameObject source)
		{
			GameObject copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			// Child rotations are not copied, unlike Unity; only the root gets the rotation passed
			// to Instantiate.
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			// Components are shallow copies, so a field pointing at the original or its children
			// still does, where Unity remaps such references to the copies.
			foreach (Component c in source.components.Skip(1)) {
				Component clone = (Component)((Object)c).MemberwiseClone();
				if (clone is MonoBehaviour b) b.awoke = b.live = b.started = false;
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in source.transform) Copy(child.gameObject).transform.SetParent(copy.transform, false);
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return objectsLive().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		internal static IEnumerable<GameObject> objectsLive() { return Engine.objects.Where(o => o.activeInHierarchy).ToList(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool prefab, persistent;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Engine.Refresh(this, true);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Refresh(this, false);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options, false); }

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			SendMessage(method, value, options, true);
		}

		void SendMessage(string method, object value, SendMessageOptions options, bool hasValue)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, method, value, hasValue && value != null, out _);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		/// <summary>
		/// A tag that is not defined gives null here; Unity throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return objectsLive().FirstOrDefault(o => o.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return objectsLive().Where(o => o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>()
		{
			if (!gameObject.activeInHierarchy) return new T[0];
			return gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		}

		public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(method, value, options);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// One rotation serves as both world and local rotation and never adds a parent's, unlike
		/// Unity, where rotation is the world value.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Adds parent positions only, ignoring the parent rotation and scale that Unity
			// applies.
			get { return (parent ? parent.position : Vector3.zero) + localPosition; }
			set { localPosition = value - (parent ? parent.position : Vector3.zero); }
		}

		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		public Transform root { get { return parent ? parent.root : this; } }

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays) position = world;
			Engine.Refresh(gameObject, true);
		}

		/// <summary>
		/// Matches direct children by exact name only; Unity's Find also takes a path such as a/b.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; Engine.Refresh(gameObject, false); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoke, live, started;

		/// <summary>
		/// Returns nothing here; Unity returns a Coroutine that can be yielded or stopped.
		/// </summary>
		public void StartCoroutine(string method, object value = null)
		{
			Engine.Call(this, method, value, value != null, out object routine);
			StartCoroutine((IEnumerator)routine);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
		}

		public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }

		public void Invoke(string method, float time) { Engine.invokes.Add((this, method, Engine.now + time)); }
	}
}
