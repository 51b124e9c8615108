// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, plain physics,
// audio, animation and immediate-mode GUI, with only the members that src/ calls. Unity does not
// run here; PlayerLoop holds the world and runs the frames. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, unlike Unity, which appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here: a component passed in throws an
			// InvalidCastException, while Unity clones that component's whole object and returns
			// the copied component.
			return PlayerLoop.Clone((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj, float t = 0f) { PlayerLoop.DestroyLater(obj, t); }
		public static void DestroyObject(Object obj, float t = 0f) { PlayerLoop.DestroyLater(obj, t); }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).FirstOrDefault() as T; }

		// Active objects of the scene only.
		public static Object[] FindObjectsOfType(Type type)
		{
			return PlayerLoop.AllOfType(type).Where(o =>
			{
				GameObject g = o as GameObject ?? ((Component)o).gameObject;
				return !g.asset && g.activeInHierarchy;
			}).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool asset;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) PlayerLoop.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)PlayerLoop.Add(this, typeof(T)); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.FirstOrDefault(o => o.name == name && !o.asset && o.activeInHierarchy);
		}

		// Calls a method of that name, of any access, on each MonoBehaviour of the object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) PlayerLoop.Send(m, methodName, value);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }

		// An engine component's copy for Instantiate; scripts are rebuilt from their public fields.
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		Quaternion localRotationValue = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = Quaternion.Fix(value); } }

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
				localScale = parentTransform == null ? s : new Vector3(s.x / parentTransform.lossyScale.x, s.y / parentTransform.lossyScale.y, s.z / parentTransform.lossyScale.z);
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value == null) return;
			value.children.Add(this);
			// A child of a prefab asset is part of the asset.
			if (value.gameObject.asset) PlayerLoop.Prefab(gameObject);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), s = parentTransform.lossyScale;
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Translate and Rotate work in local space.
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	public class Camera : Behaviour
	{
		// The object tagged MainCamera.
		public static Camera main { get { GameObject o = PlayerLoop.objects.FirstOrDefault(g => g.tag == "MainCamera" && !g.asset && g.activeInHierarchy); return o == null ? null : o.GetComponent<Camera>(); } }
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material;

		// A box of the object's scale at its position.
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public float startWidth, endWidth;

		public void SetVertexCount(int count) { positions = new Vector3[count]; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }

		internal override Component Copy() { LineRenderer l = (LineRenderer)base.Copy(); l.positions = (Vector3[])positions.Clone(); return l; }
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class AudioClip : Object
	{
		public float length;

		// A blank placeholder: a name and a length in seconds, no samples.
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		float playedAt = float.NaN;

		public void Play() { playedAt = Time.time; }
		public void Stop() { playedAt = float.NaN; }
		public bool isPlaying { get { return clip != null && !float.IsNaN(playedAt) && Time.time - playedAt < clip.length; } }
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public string state;
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		// No clips are played; the state and parameters are recorded.
		public void Play(string stateName) { state = stateName; }
		public void SetBool(string name, bool value) { bools[name] = value; }

		internal override Component Copy() { Animator a = (Animator)base.Copy(); a.bools = new Dictionary<string, bool>(bools); return a; }
	}

	// The legacy Animation: plays its one clip of the given length.
	public class Animation : Behaviour
	{
		public float length = 1f;
		float playedAt = float.NaN;

		public void Play() { playedAt = Time.time; }
		public bool isPlaying { get { return !float.IsNaN(playedAt) && Time.time - playedAt < length; } }
	}

	public enum ForceMode { Force, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;
		internal Vector3 force, torque;

		// Force acts over the next step and mass; VelocityChange at once.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.VelocityChange) velocity += force;
			else this.force += force;
		}

		public void AddTorque(Vector3 torque) { this.torque += torque; }
	}

	// A box of the object's scale at its position.
	public class Collider : Component
	{
		public bool isTrigger;

		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// True when the segment crosses a collider of the scene.
		public static bool Linecast(Vector3 start, Vector3 end)
		{
			// A box that already holds start counts as crossed, since t0 stays 0, unlike Unity,
			// whose casts miss colliders they start inside.
			return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Any(c => Crosses(c.bounds, start, end));
		}

		static bool Crosses(Bounds b, Vector3 a, Vector3 e)
		{
			float t0 = 0, t1 = 1;
			float[] s = { a.x, a.y, a.z }, d = { e.x - a.x, e.y - a.y, e.z - a.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (s[i] < lo[i] || s[i] > hi[i]) return false; continue; }
				float u = (lo[i] - s[i]) / d[i], v = (hi[i] - s[i]) / d[i];
				t0 = Math.Max(t0, Math.Min(u, v));
				t1 = Math.Min(t1, Math.Max(u, v));
			}
			return t0 <= t1;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	// Reads the state that the host sets through PlayerLoop.
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }

		public static void Quit() { PlayerLoop.quit = true; }
		public static void LoadLevel(string name) { PlayerLoop.pendingLoad = name; }
	}

	public static class Resources
	{
		// Every live object of the type, inactive ones and prefab assets included.
		public static Object[] FindObjectsOfTypeAll(Type type) { return PlayerLoop.AllOfType(type).ToArray(); }
	}

	public static class Shader
	{
		/// <summary>
		/// Empty, since nothing is rendered; in Unity this fully loads every shader.
		/// </summary>
		public static void WarmupAllShaders() { }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600 and writable, unlike Unity, where these are read-only and give the
		/// real window size.
		/// </summary>
		public static int width = 800, height = 600;
	}

	public class GUIStyle
	{
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.log.Add(message.ToString()); Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { PlayerLoop.lines.Add(start + " -> " + end); }
	}

	// Records what a frame drew; a button is true in the frame after the host clicks its label.
	public static class GUI
	{
		public static void Label(Rect position, string text) { PlayerLoop.labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { PlayerLoop.labels.Add(text); }
		public static bool Button(Rect position, string text) { PlayerLoop.buttons.Add(text); return PlayerLoop.clicks.Contains(text); }
	}

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// The limits are dropped, unlike Unity's attribute, which keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
