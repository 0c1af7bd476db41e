// Stand-in for the game engine's host loop: scenes built by registered builders, the frame order,
// Instantiate's deep copy, Destroy, Invoke, coroutines and scene loading. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Pending { public MonoBehaviour target; public string method; public float due; public Object obj; }

		public const float FrameTime = 0.02f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Pending> destroys = new List<Pending>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		static int suspended, frame;
		internal static string pendingScene;

		/// <summary>Exceptions thrown by the game's scripts, logged and passed over as the engine does.</summary>
		public static readonly List<string> Errors = new List<string>();
		public static string LoadedScene { get; private set; }

		public static void RegisterScene(string name, Action builder) => builders[name] = builder;
		public static void AddResource(string path, GameObject asset) { MakeAsset(asset); resources[path] = asset; }

		/// <summary>Takes an object tree out of the scene: a prefab that only Instantiate copies.</summary>
		public static GameObject MakeAsset(GameObject root)
		{
			root.asset = true;
			objects.Remove(root);
			behaviours.RemoveAll(b => b.gameObject == root);
			foreach (Transform c in root.transform) MakeAsset(c.gameObject);
			return root;
		}

		internal static IEnumerable<GameObject> Scene() => objects.Where(g => !g.destroyed);

		internal static void Register(GameObject g) => objects.Add(g);

		internal static void Added(MonoBehaviour b)
		{
			behaviours.Add(b);
			if (suspended == 0 && b.gameObject.activeInHierarchy) Activate(new List<MonoBehaviour> { b });
		}

		internal static void Activate(List<MonoBehaviour> list)
		{
			if (suspended > 0) return;
			foreach (var b in list)
			{
				if (b.destroyed || b.gameObject.asset || !b.gameObject.activeInHierarchy) continue;
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
				if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
			}
		}

		static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && !b.gameObject.asset && b.gameObject.activeInHierarchy;

		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static MethodInfo[] Methods(Type t, string name)
		{
			if (!methodCache.TryGetValue((t, name), out var found))
			{
				var list = new List<MethodInfo>();
				for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
					list.AddRange(k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				methodCache[(t, name)] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls the named method, of any access, as the engine's messages do; returns false when there is none.</summary>
		internal static bool Send(MonoBehaviour b, string name, object arg = null, bool hasArg = false)
		{
			var ms = Methods(b.GetType(), name);
			var m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0))
				?? ms.FirstOrDefault(x => x.GetParameters().All(p => p.IsOptional) || x.GetParameters().Length == 1);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Select(p => hasArg ? Convert(arg, p.ParameterType) : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				string message = $"{e.InnerException?.GetType().Name} in {b.GetType().Name}.{name}: {e.InnerException?.Message}";
				Errors.Add(message);
				Console.WriteLine(message);
			}
			return true;
		}

		static object Convert(object v, Type t) =>
			v == null || t.IsInstanceOfType(v) ? v : v is IConvertible ? System.Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture) : v;

		// ---------------- Instantiate ----------------

		internal static T Clone<T>(T original, Action<GameObject> pose = null) where T : Object
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			var map = new Dictionary<Object, Object>();
			suspended++;
			GameObject root;
			try
			{
				root = CopyTree(src, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			finally { suspended--; }
			root.name = src.name + "(Clone)";
			pose?.Invoke(root);
			if (root.activeInHierarchy) Activate(root.Behaviours());
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, isStatic = src.isStatic };
			g.SetActive(src.activeSelf);
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) g.transform.parent = parent;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (var c in src.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(copy);
				if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
				map[c] = copy;
			}
			foreach (Transform child in src.transform) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static IEnumerable<FieldInfo> Serialized(Type t)
		{
			for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
				foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
						yield return f;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			foreach (var f in Serialized(src.GetType())) f.SetValue(dst, Map(f.GetValue(src), map));
		}

		/// <summary>
		/// Only engine objects, arrays and generic lists are copied or remapped here. Any other
		/// reference-type field, such as a [Serializable] class instance, stays shared between the
		/// original and the clone, whereas Unity's Instantiate copies such serialized values.
		/// </summary>
		static object Map(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Array a:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(Map(a.GetValue(i), map), i);
					return arr;
				case IList l when v.GetType().IsGenericType:
					var list = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in l) list.Add(Map(e, map));
					return list;
				default: return v;
			}
		}

		/// <summary>Gives null serialized strings, arrays and lists an empty value, as the engine's loading does.</summary>
		internal static void FillEmpty(Component c)
		{
			foreach (var f in Serialized(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		// ---------------- Destroy ----------------

		internal static void ScheduleDestroy(Object obj, float t) => destroys.Add(new Pending { obj = obj, due = Time.time + t });

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			// Destroying sends only OnDisable here. Unity also calls OnDestroy on each awoken
			// behaviour of the destroyed object or component.
			if (obj is GameObject g)
			{
				if (g.activeInHierarchy && !g.asset) foreach (var b in g.Behaviours()) if (b.enabled && b.awoken) Send(b, "OnDisable");
				g.transform.parent?.children.Remove(g.transform);
				Kill(g);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b && Live(b) && b.awoken) Send(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour m) behaviours.Remove(m);
			}
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (var c in g.components) { c.destroyed = true; if (c is MonoBehaviour m) behaviours.Remove(m); }
			foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
		}

		// ---------------- Scenes and frames ----------------

		/// <summary>Loads a scene at once: the old objects are disabled and destroyed, the builder makes the new ones, then Awake and OnEnable run.</summary>
		public static void Load(string name)
		{
			if (!builders.TryGetValue(name, out var builder)) { Console.WriteLine("No scene named " + name); return; }
			foreach (var b in behaviours.ToList()) if (Live(b) && b.awoken) Send(b, "OnDisable");
			ClearScene();
			LoadedScene = name;
			suspended++;
			try { builder(); } finally { suspended--; }
			Activate(behaviours.ToList());
		}

		// Destroys every scene object and drops the scene's pending work.
		static void ClearScene()
		{
			foreach (var g in objects.ToList()) Kill(g);
			objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); loads.Clear();
			pendingScene = null;
		}

		internal static AsyncOperation LoadAsync(string name)
		{
			var op = new AsyncOperation { scene = name };
			loads.Add(op);
			return op;
		}

		/// <summary>Clears the scene, time, input and pending work: a fresh start of the program.</summary>
		public static void Reset()
		{
			ClearScene();
			resources.Clear(); Errors.Clear();
			LoadedScene = null;
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
			Input.Clear();
		}

		/// <summary>Runs one frame in the engine's order.</summary>
		public static void Step()
		{
			frame++;
			if (pendingScene != null) Load(pendingScene);
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in behaviours.ToList()) if (Live(b) && !b.started) { b.started = true; Send(b, "Start"); }
			// FixedUpdate runs exactly once per Step here, and every Step advances time by the
			// fixed 0.02 s times timeScale. Unity's frame time varies, and it calls FixedUpdate
			// zero or more times per frame on its own fixed timestep.
			Each("FixedUpdate");
			Each("Update");
			RunCoroutines();
			RunInvokes();
			foreach (var op in loads.ToList())
			{
				if (op.isDone) continue;
				// Progress here rises by a fixed 0.1 per Step up to 0.9, whatever is loaded,
				// whereas Unity's progress follows the actual loading. With allowSceneActivation
				// set from the start, steps 1 to 9 give 0.1 to 0.9, step 10 marks the operation
				// done and sets pendingScene, and step 11 loads the scene.
				if (op.allowSceneActivation && op.progress >= 0.9f) { op.isDone = true; op.progress = 1; pendingScene = op.scene; }
				else op.progress = Math.Min(0.9f, (float)Math.Round(op.progress + 0.1f, 2));
			}
			Each("LateUpdate");
			foreach (var type in Input.GUIEvents()) { Event.current = new Event { type = type }; Each("OnGUI"); }
			foreach (var d in destroys.ToList()) if (d.due <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
		}

		/// <summary>Runs the frames of the given number of seconds.</summary>
		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < n; i++) Step();
		}

		static void Each(string message)
		{
			foreach (var b in behaviours.ToList()) if (b.started && Live(b) && Methods(b.GetType(), message).Length > 0) Send(b, message);
		}

		static void RunInvokes()
		{
			for (int guard = 0; guard < 10000; guard++)
			{
				var due = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault();
				if (due == null) return;
				invokes.Remove(due);
				if (Live(due.target)) Send(due.target, due.method);
			}
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				// Live also checks enabled, so a coroutine is dropped as soon as its owner is
				// merely disabled. In Unity, disabling a behaviour leaves its coroutines running,
				// and only deactivating or destroying its object stops them.
				if (!Live(c.owner)) { coroutines.Remove(c); continue; }
				// Any yielded value other than WaitForSeconds or AsyncOperation, a nested
				// Coroutine included, waits just one frame here. Unity waits for a yielded
				// coroutine to finish.
				bool ready = c.routine.Current is AsyncOperation op ? op.isDone : c.routine.Current is WaitForSeconds ? Time.time >= c.resumeAt : frame > c.resumeAt;
				if (ready && !Advance(c)) coroutines.Remove(c);
			}
		}

		internal static bool Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Errors.Add(e.Message); Console.WriteLine(e.GetType().Name + " in coroutine: " + e.Message); return false; }
			if (!more) return false;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : frame;
			return true;
		}

		// ---------------- Contacts from the host ----------------

		/// <summary>A contact between two objects: A's behaviours get B's collider and B's get A's.</summary>
		public static bool Contact(string message, GameObject a, GameObject b)
		{
			var ca = a.GetComponent<Collider>();
			var cb = b.GetComponent<Collider>();
			if (ca == null || cb == null) return false;
			foreach (var m in a.components.OfType<MonoBehaviour>().ToList()) if (!m.destroyed && a.activeInHierarchy) Send(m, message, cb, true);
			foreach (var m in b.components.OfType<MonoBehaviour>().ToList()) if (!m.destroyed && b.activeInHierarchy) Send(m, message, ca, true);
			return true;
		}

		/// <summary>Sends a message with an optional argument to the behaviours of an object, as a UI button does.</summary>
		public static bool Message(GameObject g, string method, object arg)
		{
			bool any = false;
			foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) any |= Send(m, method, arg, arg != null);
			return any;
		}

		/// <summary>Finds an active scene object by name, else by tag, else (where asked) the newest inactive one of that name.</summary>
		public static GameObject Lookup(string nameOrTag, bool orInactive = false) =>
			GameObject.Find(nameOrTag) ?? GameObject.FindGameObjectWithTag(nameOrTag) ?? (orInactive ? Scene().LastOrDefault(g => g.name == nameOrTag) : null);
	}
}
