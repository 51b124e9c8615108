// Stand-in for the Unity player loop (host-facing, not Unity API): it holds the world, loads the
// scenes that the host registers by name, runs frames, steps the plain physics and takes the
// host's input. Unity does not run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float frameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static bool building;
		internal static string pendingLoad;

		public static bool quit;
		// What the last frame drew, and every Debug.Log line and script error since the start.
		public static readonly List<string> labels = new List<string>(), buttons = new List<string>(), lines = new List<string>();
		public static readonly List<string> log = new List<string>(), errors = new List<string>();
		internal static readonly HashSet<string> clicks = new HashSet<string>();

		public static void Register(string name, Action builder) { scenes[name] = builder; }
		public static bool Registered(string name) { return scenes.ContainsKey(name); }

		// Starts afresh: time, gravity, input and randomness reset, then the scene loads.
		public static void Start(string scene, int seed = 0)
		{
			Time.time = 0; Time.timeScale = 1f; Physics.gravity = new Vector3(0, -9.81f, 0);
			Input.held.Clear(); Input.down.Clear(); Input.axes.Clear(); clicks.Clear();
			quit = false; log.Clear(); errors.Clear();
			Random.seed = seed;
			Load(scene);
		}

		// Fields are wired by the builder before Awake runs, as in a loaded scene.
		static void Load(string name)
		{
			pendingLoad = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(o);
			doomed.Clear();
			touching.Clear();
			Application.loadedLevelName = name;
			building = true;
			try { scenes[name](); } finally { building = false; }
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) AwakeTree(o);
		}

		// Marks a tree as a prefab asset: it gets no messages and is found by no search of the scene.
		public static GameObject Prefab(GameObject gameObject)
		{
			gameObject.asset = true;
			foreach (Transform child in gameObject.transform) Prefab(child.gameObject);
			return gameObject;
		}

		public static void Hold(string button) { Input.held.Add(button); Input.down.Add(button); }
		public static void Release(string button) { Input.held.Remove(button); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Key(KeyCode key) { Input.down.Add(key.ToString()); }
		public static void Click(string label) { clicks.Add(label); }

		public static void Frames(int count) { for (int i = 0; i < count && !quit; i++) Frame(); }

		public static void Frame()
		{
			labels.Clear(); buttons.Clear(); lines.Clear();
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Live()) Begin(m);
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour m in Live()) if (Begin(m)) Send(m, "FixedUpdate");
				Step();
			}
			foreach (MonoBehaviour m in Live()) if (Begin(m)) Send(m, "Update");
			foreach (MonoBehaviour m in Live()) if (Begin(m)) Send(m, "OnGUI");
			Input.down.Clear(); clicks.Clear();
			foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time + 1e-4f).ToList()) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingLoad != null) Load(pendingLoad);
		}

		static List<MonoBehaviour> Live() { return objects.Where(o => !o.asset).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }
		static bool Runs(MonoBehaviour m) { return !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy; }

		// A script that runs gets its Start before its first message, whenever in the frame it came
		// to life; true while it still runs.
		static bool Begin(MonoBehaviour m)
		{
			if (Runs(m) && !m.started) { m.started = true; Send(m, "Start"); }
			return Runs(m);
		}

		static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody r in Object.FindObjectsOfType(typeof(Rigidbody)))
			{
				if (!r.isKinematic)
				{
					r.velocity += (r.force / r.mass + (r.useGravity ? Physics.gravity : Vector3.zero)) * dt;
					r.angularVelocity += r.torque / r.mass * dt;
					r.transform.position += r.velocity * dt;
					r.transform.Rotate(r.angularVelocity * dt);
				}
				r.force = r.torque = Vector3.zero;
			}
			// Colliders that begin to overlap, one of them with a Rigidbody, are told once.
			Collider[] colliders = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.rigidbody, rb = b.rigidbody;
					if (ra == null && rb == null || !a.bounds.Intersects(b.bounds)) continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
					else if (ra != null && !ra.isKinematic || rb != null && !rb.isKinematic)
					{
						var contact = new[] { new ContactPoint { point = (a.transform.position + b.transform.position) / 2 } };
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = contact });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = contact });
					}
				}
			touching = now;
		}

		// Calls the named method, of any access, with the argument turned to its parameter's type.
		// A script's exception is printed and kept in errors, and the frame goes on, as in Unity.
		internal static void Send(MonoBehaviour m, string method, object value = null)
		{
			MethodInfo target = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
			if (target == null) return;
			ParameterInfo[] p = target.GetParameters();
			object[] args = p.Length == 0 ? null : new[] { value is IConvertible && !p[0].ParameterType.IsInstanceOfType(value) ? Convert.ChangeType(value, p[0].ParameterType) : value };
			try { target.Invoke(m, args); }
			catch (TargetInvocationException e)
			{
				errors.Add(m.GetType().Name + "." + method + ": " + e.InnerException.Message);
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static Component Add(GameObject gameObject, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = gameObject;
			gameObject.components.Add(c);
			AwakeTree(gameObject);
			return c;
		}

		// Awake runs once for each script of an active scene object, at once unless a scene is
		// being built.
		internal static void AwakeTree(GameObject gameObject)
		{
			if (building || gameObject.asset || !gameObject.activeInHierarchy) return;
			foreach (MonoBehaviour m in gameObject.components.OfType<MonoBehaviour>().ToList())
				if (!m.awoken && !m.destroyed) { m.awoken = true; Send(m, "Awake"); }
			foreach (Transform child in gameObject.transform) AwakeTree(child.gameObject);
		}

		internal static IEnumerable<Object> AllOfType(Type type)
		{
			return type == typeof(GameObject) ? objects.ToList<Object>() : objects.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToList<Object>();
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if (obj != null) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject g = obj as GameObject;
			if (g == null)
			{
				Component c = (Component)obj;
				if (c is Transform) return;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in g.transform) DestroyNow(child.gameObject);
			foreach (Component c in g.components) c.destroyed = true;
			g.destroyed = true;
			g.transform.SetParent(null);
			objects.Remove(g);
		}

		// Instantiate: a deep copy of the tree named "(Clone)"; references into the tree point at
		// the copies, others are kept.
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(original, map);
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is MonoBehaviour).ToList())
				foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.DeclaringType.IsSubclassOf(typeof(MonoBehaviour))))
					f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			root.name = original.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			AwakeTree(root);
			return root;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			map[original] = g;
			map[original.transform] = g.transform;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localRotation = original.transform.localRotation;
			g.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				MonoBehaviour m = c as MonoBehaviour;
				Component copy = m == null ? c.Copy() : (Component)Activator.CreateInstance(c.GetType(), true);
				if (m != null) ((MonoBehaviour)copy).enabled = m.enabled;
				copy.gameObject = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform) CloneTree(child.gameObject, map).transform.SetParent(g.transform);
			return g;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if ((object)o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list == null || !value.GetType().IsGenericType) return value;
			IList listCopy = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list) listCopy.Add(Remap(item, map));
			return listCopy;
		}
	}
}
