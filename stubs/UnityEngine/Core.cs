// A stand-in for the Unity engine: objects, components, transforms, the frame loop and the host calls that drive them.
// It is not Unity: no rendering, no physics engine beyond what the scripts in src/ ask of a Rigidbody, no scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>A copy of the original's object with copies of its components, placed and turned; returns the copy of original.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			// Only components are copied, each by MemberwiseClone, so children are not cloned and
			// fields that refer to other objects still point at the original's. Unity clones the
			// whole hierarchy and remaps references within it.
			foreach (Component c in source.components.Skip(1))
				copy.Attach((Component)c.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(original is GameObject ? copy : (Object)copy.components[source.components.IndexOf((Component)(Object)original)]);
		}

		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

		public static Object[] FindObjectsOfType(Type type)
		{
			var active = Engine.objects.Where(o => o.active);
			return type == typeof(GameObject) ? active.ToArray() : active.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		// The transform is always the first component.
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

		/// <summary>
		/// Only a flag is set. Unity also calls OnEnable or OnDisable on the object's scripts,
		/// which this stub never does.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>Host call; AddComponent&lt;RectTransform&gt;() makes this a UI object.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			if (c is RectTransform rt)
			{
				Transform old = transform;
				components[0] = transform = rt;
				rt.gameObject = this;
				rt.SetParent(old.parent);
				foreach (Transform child in old.children.ToArray())
					child.SetParent(rt);
				old.SetParent(null);
				return c;
			}
			return Attach(c);
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m)
				Engine.fresh.Add(m);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);

		public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.active && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	/// <summary>Position and rotation, local to the parent and world; a child follows its parent (no scale).</summary>
	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localPosition;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.inverse * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public Vector3 InverseTransformDirection(Vector3 direction) => rotation.inverse * direction;
		public Transform GetChild(int index) => children[index];

		/// <summary>Host call: the world position and rotation stay.</summary>
		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = pos;
			rotation = rot;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Component
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.timers.Add(new Engine.Timer { owner = this, due = Engine.now + time, rate = repeatRate, method = methodName });

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Timer { owner = this, routine = routine });
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host: the frame loop, scenes, and messages that a scene, the player or the engine's services would send.</summary>
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public double due;
			public float rate;
			public string method;
			public IEnumerator routine;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static double now;
		internal static int? pending;
		internal static int loaded;

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

		/// <summary>Runs frames of Time.deltaTime until that time has passed.</summary>
		public static void Step(float seconds)
		{
			double stop = now + seconds - 1e-6;
			while (now < stop)
				Frame();
		}

		/// <summary>Calls the message on each component of go: OnMouseDown, OnCollisionEnter, OnTriggerEnter, OnTriggerExit.</summary>
		public static void Send(GameObject go, string message, object argument = null)
		{
			if (!go.active) return;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
				Call(m, message, argument);
		}

		public static void Reset()
		{
			scenes.Clear();
			Unload();
			now = 0;
			pending = null;
			loaded = 0;
			Input.touches = new Touch[0];
			Input.axes.Clear();
			PlayerPrefs.ints.Clear();
			Advertisements.Advertisement.ready = false;
			Advertisements.Advertisement.result = default;
			GUI.boxes.Clear();
			EventSystems.EventSystem.current = new EventSystems.EventSystem();
		}

		static void Frame()
		{
			double end = now + Time.deltaTime + 1e-6;
			// Awake and Start wait for the first frame in which the object is active. Unity calls
			// Awake as soon as a script is added to an active object.
			MonoBehaviour[] starting = fresh.Where(Active).ToArray();
			fresh.RemoveAll(starting.Contains);
			foreach (MonoBehaviour m in starting)
				Call(m, "Awake");
			foreach (MonoBehaviour m in starting)
			{
				live.Add(m);
				if (Call(m, "Start") is IEnumerator routine)
					m.StartCoroutine(routine);
			}
			// FixedUpdate and the body step run exactly once per frame here. Unity runs fixed
			// steps on their own timestep, zero or more times a frame.
			Broadcast("FixedUpdate");
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
				body.Step();
			// An inactive object's invokes and coroutines wait until it is active again.
			foreach (Timer t in timers.Where(t => !Active(t.owner)))
				t.due += Time.deltaTime;
			Timer next;
			while ((next = timers.Where(t => t.routine == null && t.due <= end && Active(t.owner)).MinBy(t => t.due)) != null)
			{
				next.due += next.rate;
				Call(next.owner, next.method);
			}
			// Coroutines of an inactive object only pause here, as the due times shifted above
			// show. Unity stops them when the object is deactivated.
			foreach (Timer t in timers.Where(t => t.routine != null && t.due <= end && Active(t.owner)).ToArray())
				Resume(t);
			Broadcast("Update");
			GUI.boxes.Clear();
			Broadcast("OnGUI");
			now += Time.deltaTime;
			if (pending is int index)
			{
				pending = null;
				Unload();
				loaded = index;
				scenes[index].build();
			}
		}

		/// <summary>Runs a coroutine to its next yield: WaitForSeconds resumes that much later, any other yield next frame.</summary>
		internal static void Resume(Timer t)
		{
			if (!t.routine.MoveNext())
			{
				timers.Remove(t);
				return;
			}
			t.due = now + (t.routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
			if (!timers.Contains(t))
				timers.Add(t);
		}

		static void Unload()
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			fresh.Clear();
			live.Clear();
			timers.Clear();
		}

		static bool Active(MonoBehaviour m) => m && m.gameObject.active;

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour m in live.Where(Active).ToArray())
				Call(m, message);
		}

		// Messages are found by name, private ones too.
		static object Call(MonoBehaviour m, string message, object argument = null)
		{
			MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return null;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { argument };
			return method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
