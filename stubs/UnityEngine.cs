// Plain stand-in for the Unity engine: only the members that src/ and the start call. Engine runs the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
	public static Vector3 operator -(Vector3 a) => a * -1;
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	internal Num.Vector3 N => new Num.Vector3(x, y, z);
	internal static Vector3 Of(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.N * b.N);
	public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.Of(Num.Vector3.Transform(v.N, q.N));
	public static Quaternion Inverse(Quaternion q) => Of(Num.Quaternion.Inverse(q.N));
	// Unity's order: z, then x, then y.
	public static Quaternion Euler(Vector3 e) => Of(Num.Quaternion.CreateFromYawPitchRoll(e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180));
	public Vector3 eulerAngles {
		get {
			float sinX = 2 * (w * x - y * z);
			if (Math.Abs(sinX) > 0.9999f)
				return Degrees(Math.Sign(sinX) * Math.PI / 2, Math.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z)), 0);
			return Degrees(Math.Asin(sinX), Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)), Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)));
		}
	}
	static Vector3 Degrees(double x, double y, double z) => new Vector3(Wrap(x), Wrap(y), Wrap(z));
	/// <summary>
	/// Angles are rounded to four decimals here, which Unity does not do.
	/// </summary>
	static float Wrap(double radians) => (float)((Math.Round(radians * 180 / Math.PI, 4) % 360 + 360) % 360);
	Num.Quaternion N => new Num.Quaternion(x, y, z, w);
	static Quaternion Of(Num.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public class GameObject {
	internal readonly List<Component> components = new List<Component>();
	public string name, tag = "Untagged";
	public Transform transform;
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.scene.Add(this); }
	public GameObject gameObject => this;
	public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		Engine.Call(component, "Awake");
		return component;
	}
}

public class Component {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public Component GetComponent(Type type) => gameObject.components.Find(type.IsInstanceOfType);
	public Component GetComponent(string type) => gameObject.components.Find(c => c.GetType().Name == type);
}

public class Transform : Component {
	Transform up;
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Transform parent {
		get => up;
		set { var p = position; var r = rotation; up = value; position = p; rotation = r; }
	}
	public Vector3 position {
		get => up == null ? localPosition : up.position + up.rotation * localPosition;
		set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
	}
	public Quaternion rotation {
		get => up == null ? localRotation : up.rotation * localRotation;
		set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
	public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	public void Translate(Vector3 translation) => position += rotation * translation;
	internal bool IsUnder(Transform other) => this == other || up != null && up.IsUnder(other);
}

public class MonoBehaviour : Component {
	internal bool started;
	public static void print(object message) => Console.WriteLine(message);
	/// <summary>
	/// Removes the object and everything under it at once, whereas Unity waits until the end of the
	/// frame.
	/// </summary>
	public static void Destroy(GameObject obj) => Engine.scene.RemoveAll(g => g.transform.IsUnder(obj.transform));
}

// A sphere of the given radius, for triggers and rays.
public class Collider : Component {
	public float radius = 0.5f;
}

// Stands on the ground plane y = 0.
public class CharacterController : Component {
	public bool isGrounded;
	/// <summary>
	/// Passes through every collider, unlike Unity's controller, which is stopped by them.
	/// </summary>
	public void Move(Vector3 motion)
	{
		var p = transform.position + motion;
		isGrounded = p.y <= 0;
		if (isGrounded)
			p.y = 0;
		transform.position = p;
	}
}

public enum PlayMode { StopAll }

public class Animation : Component {
	public string clip;
	public void Play(string animation, PlayMode mode) => clip = animation;
}

public class Gyroscope {
	public bool enabled;
	public Quaternion attitude = Quaternion.identity;
}

// The phone, as the start sets it before each frame.
public static class Input {
	public static Gyroscope gyro = new Gyroscope();
	public static Vector3 acceleration;
	public static readonly HashSet<string> buttons = new HashSet<string>();
	public static Vector3? tap;
	public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
	/// <summary>
	/// An axis that was never set gives 0 here; Unity throws for an axis that is not set up in its
	/// input settings.
	/// </summary>
	public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public enum ScreenOrientation { Portrait, LandscapeLeft }

public static class Screen {
	public static ScreenOrientation orientation;
	public static int sleepTimeout;
}

public static class SleepTimeout {
	public const int NeverSleep = -1;
}

public static class SystemInfo {
	public static bool supportsGyroscope;
}

public static class Time {
	/// <summary>
	/// Fixed at 0.02 seconds, whereas Unity's value varies with the frame.
	/// </summary>
	public static readonly float deltaTime = 0.02f;
}

public static class Mathf {
	public static float Abs(float f) => Math.Abs(f);
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class GUI {
	/// <summary>
	/// Counts as pressed on any frame whose tap lies in the rectangle, edges included, and draws
	/// nothing, unlike Unity.
	/// </summary>
	public static bool Button(Rect position, string text) => Input.tap is Vector3 t
		&& t.x >= position.x && t.x <= position.x + position.width && t.y >= position.y && t.y <= position.y + position.height;
}

public static class Physics {
	public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
	{
		var d = Num.Vector3.Normalize(direction.N);
		foreach (var c in Engine.Live<Collider>())
		{
			var o = c.transform.position.N - origin.N;
			float along = Num.Vector3.Dot(o, d), gap = o.LengthSquared() - along * along, r = c.radius * c.radius;
			if (o.LengthSquared() >= r && along >= 0 && gap <= r && along - MathF.Sqrt(r - gap) <= maxDistance)
				return true;
		}
		return false;
	}
}

// The engine's frame, in Unity's order; scripts' methods are called by name.
public static class Engine {
	public static readonly List<GameObject> scene = new List<GameObject>();
	static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	internal static List<T> Live<T>() => scene.SelectMany(g => g.components).OfType<T>().ToList();

	internal static void Call(Component c, string method, params object[] args) =>
		c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

	static void Each(string method)
	{
		foreach (var b in Live<MonoBehaviour>())
			if (scene.Contains(b.gameObject))
				Call(b, method);
	}

	public static void Frame()
	{
		foreach (var b in Live<MonoBehaviour>().Where(b => !b.started))
		{
			b.started = true;
			Call(b, "Start");
		}
		Each("FixedUpdate");
		var colliders = Live<Collider>();
		foreach (var a in colliders)
			foreach (var b in colliders.Where(b => b != a))
			{
				// Any two overlapping spheres count here, with no Rigidbody or trigger flag needed
				// as in Unity. OnTriggerEnter is never called: the first frame of contact already
				// sends OnTriggerStay.
				bool near = (a.transform.position - b.transform.position).N.Length() < a.radius + b.radius;
				if (near)
					touching.Add((a, b));
				else if (!touching.Remove((a, b)))
					continue;
				foreach (var m in a.gameObject.components.OfType<MonoBehaviour>())
					Call(m, near ? "OnTriggerStay" : "OnTriggerExit", b);
			}
		Each("Update");
		Each("LateUpdate");
		Each("OnGUI");
	}
}
}
