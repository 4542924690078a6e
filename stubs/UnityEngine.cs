// Stand-in for the Unity engine: the members that the game's scripts, the example and the tests call,
// and Engine, which does the host's part of calling the scripts frame by frame. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		// One frame: Awake then Start for scripts met the first time, then Update and LateUpdate on active
		// objects, then the Invokes that are due, then the objects whose Destroy delay has passed.
		public static void Step(float deltaTime, bool anyKeyDown = false)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.anyKeyDown = anyKeyDown;
			List<MonoBehaviour> scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts)
			{
				if (started.Add(script))
				{
					Call(script, "Awake");
					Call(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts)
				Call(script, "Update");
			foreach (MonoBehaviour script in scripts)
				Call(script, "LateUpdate");
			foreach (var due in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
			{
				invokes.Remove(due);
				Call(due.target, due.method);
			}
			foreach (GameObject gone in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
			{
				objects.Remove(gone);
				doomed.Remove(gone);
				invokes.RemoveAll(i => i.target.gameObject == gone);
			}
			Input.anyKeyDown = false;
		}

		// Empties the scene and the saved prefs, and sets the clock back to 0.
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			started.Clear();
			invokes.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0;
			Application.loadedLevel = 0;
			Advertisements.Advertisement.ready = false;
		}

		// One console line of a stand-in (the log, browser, scene loader, editor or an ad network).
		public static void Print(string line) => Console.WriteLine($"[{Time.time:0.00}s] {line}");

		// Script methods are private, so they are found by name, as Unity does.
		internal static void Call(object target, string method, object arg = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		internal static void Later(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, Time.time + delay));
	}

	public class Object
	{
		public string name;
		/// <summary>
		/// Only a GameObject can be destroyed here: a component passed in fails the cast, while
		/// Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) => Engine.doomed[(GameObject)obj] = Time.time + t;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Children are not switched off with their parent here, so Step still updates children of
		/// an inactive object, which Unity skips.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A message that no component handles passes silently here, while Unity's default options
		/// log an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToList())
				Engine.Call(component, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// This object's own components first, then its children's, depth first.
		public Component[] GetComponentsInChildren(Type type)
		{
			// Components on inactive children are included here, while Unity's
			// GetComponentsInChildren(Type) leaves them out by default.
			return gameObject.components.Where(type.IsInstanceOfType)
				.Concat(transform.children.SelectMany(child => child.GetComponentsInChildren(type))).ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time);
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		// Turns about the object's own axes.
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class Collider : Component { }

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true once set, since no clip is played here, while in Unity it turns
		/// false when the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			Engine.Print(gameObject.name + "'s audio plays");
		}
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float speed = 1;
		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh
	{
		Vector3[] points = new Vector3[0];

		// Copied in and out, as the engine's mesh is.
		public Vector3[] vertices
		{
			get => (Vector3[])points.Clone();
			set => points = (Vector3[])value.Clone();
		}

		// Normals only matter to the renderer, which is not rebuilt here.
		public void RecalculateNormals() { }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	// Unity's axes: +x right, +y up, +z forward.
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized => ((N.Vector3)this).Length() > 1e-5f ? N.Vector3.Normalize(this) : new Vector3();
		public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			N.Vector3 toTarget = (N.Vector3)target - (N.Vector3)current;
			float distance = toTarget.Length();
			return distance <= maxDistanceDelta || distance == 0 ? target : (N.Vector3)current + toTarget / distance * maxDistanceDelta;
		}

		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion(N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => new Quaternion(lhs.q * rhs.q);
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.q);

		// Unity's order: z, then x, then y.
		internal static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));

		// Turns +z toward forward, keeping +y up; a zero forward gives no turn.
		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 z = forward.normalized;
			if (z == N.Vector3.Zero)
				return identity;
			N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z)), y = N.Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
		public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Sin(float f) => MathF.Sin(f);

		// Goes up from 0 to length and back down, over and over.
		public static float PingPong(float t, float length)
		{
			float cycle = t - MathF.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(cycle - length);
		}

		// Gradient noise: a pseudo-random slope at each whole point, blended smoothly between them.
		public static float PerlinNoise(float x, float y)
		{
			int x0 = (int)MathF.Floor(x), y0 = (int)MathF.Floor(y);
			float u = x - x0, v = y - y0;
			float bottom = Lerp(Slope(x0, y0, u, v), Slope(x0 + 1, y0, u - 1, v), Fade(u));
			float top = Lerp(Slope(x0, y0 + 1, u, v - 1), Slope(x0 + 1, y0 + 1, u - 1, v - 1), Fade(u));
			// The values differ from Unity's PerlinNoise for the same inputs, so anything built
			// from this noise will not match the engine's output.
			return Lerp(bottom, top, Fade(v)) * 0.7f + 0.5f;
		}

		static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);
		static float Lerp(float a, float b, float t) => a + (b - a) * t;

		static float Slope(int xi, int yi, float dx, float dy)
		{
			uint hash = (uint)(xi * 374761393 + yi * 668265263);
			hash = (hash ^ (hash >> 13)) * 1274126177;
			float angle = (hash >> 16) / 65536f * 2 * MathF.PI;
			return MathF.Cos(angle) * dx + MathF.Sin(angle) * dy;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static void InitState(int seed) => generator = new System.Random(seed);

		// The upper bound is excluded.
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		public static bool anyKeyDown { get; internal set; }
	}

	// Kept in memory, not on disk.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;
	}

	// The browser and the scene loader write a line each instead.
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void OpenURL(string url) => Engine.Print("browser opens " + url);

		/// <summary>
		/// The scene's objects stay loaded here and loadedLevel changes at once, while Unity
		/// replaces the scene's objects when the level loads.
		/// </summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Engine.Print("scene " + index + " loads");
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log: " + message);
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			// Each object is tested by its transform position alone, with inactive objects
			// included, while Unity tests collider shapes and skips inactive objects.
			return Engine.objects.Where(o => N.Vector3.Distance(o.transform.position, position) <= radius)
				.SelectMany(o => o.components.OfType<Collider>()).ToArray();
		}
	}

	// The editor's scene view: each shape is a console line.
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireSphere(Vector3 center, float radius) => Engine.Print($"gizmo: wire sphere at {center} radius {radius} in {color}");
		public static void DrawLine(Vector3 from, Vector3 to) => Engine.Print($"gizmo: line {from} to {to} in {color}");
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { }
}
