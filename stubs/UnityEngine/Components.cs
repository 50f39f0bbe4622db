// A stand-in for the Unity engine: the components and engine services that the scripts in src/ call.
// Physics here is only what a Rigidbody's forces do to its velocities: no gravity, drag or collision detection.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse }

	/// <summary>Mass and inertia 1; velocities in world space.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 position => transform.position;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);
		public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * new Vector3(x, y, z), mode);
		public void AddTorque(Vector3 torque, ForceMode mode) => angularVelocity += Change(torque, mode);
		public void AddRelativeTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddTorque(transform.rotation * new Vector3(x, y, z), mode);

		static Vector3 Change(Vector3 f, ForceMode mode) => mode == ForceMode.Impulse ? f : f * Time.deltaTime;

		internal void Step()
		{
			transform.position += velocity * Time.deltaTime;
			float angle = angularVelocity.magnitude * Time.deltaTime;
			if (angle > 0)
				transform.rotation = new Quaternion(N.Quaternion.CreateFromAxisAngle(angularVelocity.normalized.N, angle)) * transform.rotation;
		}
	}

	public class Collider : Component { }

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	/// <summary>Made by the host, as the engine's collision detection would.</summary>
	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public class Camera : Component
	{
		public bool orthographic;
		public float orthographicSize;
		public float nearClipPlane = 0.3f;
		public bool layerCullSpherical;
		public float[] layerCullDistances;

		/// <summary>The first active camera whose object is tagged "MainCamera".</summary>
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");

		/// <summary>On an 800 x 600 screen: orthographic, half the height spans orthographicSize; else a 60 degree field at distance z.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = (orthographic ? orthographicSize : p.z * MathF.Tan(MathF.PI / 6)) / 300f;
			return transform.position + transform.rotation * new Vector3((p.x - 400) * unit, (p.y - 300) * unit, p.z);
		}
	}

	public class AudioSource : Component
	{
		float level = 1;
		public float volume { get => level; set => level = Math.Clamp(value, 0f, 1f); }
		/// <summary>
		/// Starts at 0 in this stub, unlike Unity, where an AudioSource's pitch starts at 1. Play
		/// here only sets isPlaying and makes no sound.
		/// </summary>
		public float pitch;
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Time
	{
		/// <summary>
		/// Always 0.02 seconds in this stub, so every frame and every Step moves by the same
		/// amount, unlike Unity, where deltaTime is the measured time of the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
	}

	public static class Input
	{
		/// <summary>Set by the host.</summary>
		public static Touch[] touches = new Touch[0];
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		/// <summary>
		/// An axis that was never set gives 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis that is not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public static class GUI
	{
		/// <summary>Each Box of the last frame as its on-screen Rect, clipped to the groups it is in.</summary>
		public static readonly List<Rect> boxes = new List<Rect>();
		static readonly Rect screen = new Rect(0, 0, float.PositiveInfinity, float.PositiveInfinity);
		static readonly Stack<(Rect area, Rect clip)> groups = new Stack<(Rect, Rect)>();
		static (Rect area, Rect clip) top => groups.Count > 0 ? groups.Peek() : (screen, screen);

		public static void BeginGroup(Rect position)
		{
			Rect area = Place(position);
			groups.Push((area, Clip(area, top.clip)));
		}

		public static void Box(Rect position, Texture image) => boxes.Add(Clip(Place(position), top.clip));
		public static void EndGroup() => groups.Pop();

		static Rect Place(Rect r) => new Rect(top.area.x + r.x, top.area.y + r.y, r.width, r.height);

		static Rect Clip(Rect a, Rect b)
		{
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Max(0, Math.Min(a.x + a.width, b.x + b.width) - x), Math.Max(0, Math.Min(a.y + a.height, b.y + b.height) - y));
		}
	}

	/// <summary>Values live in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void Save() { }
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.pending = index;
		public static int loadedLevel => Engine.loaded;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int minLines, int maxLines) { }
	}
}
