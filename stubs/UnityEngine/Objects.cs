// Stand-in for the game engine's object model: Object, GameObject, components, behaviours and transforms,
// with the engine's lifecycle bookkeeping (see Host.cs for the frame loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class Object
	{
		string _name = "";
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }

		static bool Dead(Object o) => o is null || o.destroyed;
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object b ? this == b : o is null && Dead(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => Host.Clone(original);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Host.Clone(original, c => { c.transform.position = position; c.transform.rotation = rotation; });
			return copy;
		}
		public static void Destroy(Object obj, float t = 0) => Host.ScheduleDestroy(obj, t);
		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		bool active = true;
		public string tag = "Untagged";
		public bool isStatic;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.Register(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool CompareTag(string t) => tag == t;

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			var before = was ? Behaviours() : null;
			active = value;
			if (!was && activeInHierarchy) Host.Activate(Behaviours());
			if (was && !activeInHierarchy) foreach (var b in before) if (b.enabled && b.awoken) Host.Send(b, "OnDisable");
		}

		// The live behaviours of this object and its active children.
		internal List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			void Walk(GameObject g)
			{
				if (!g.active || g.destroyed) return;
				list.AddRange(g.components.OfType<MonoBehaviour>());
				foreach (var c in g.transform.children) Walk(c.gameObject);
			}
			Walk(this);
			return list;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Host.FillEmpty(c);
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Host.Added(b);
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();
		/// <summary>
		/// This search also returns components on inactive objects and children, unlike Unity,
		/// which by default finds them only on active objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(x => x != null);

		/// <summary>
		/// A message that no method takes is ignored silently here, while Unity's SendMessage by
		/// default logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Host.Send(b, methodName, value, value != null);
		}

		/// <summary>
		/// This matches the exact name only, while Unity's Find also accepts a slash-separated
		/// path.
		/// </summary>
		public static GameObject Find(string name) => Host.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws for a tag that is
		/// not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Scene().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour b && gameObject != null && !gameObject.asset && gameObject.activeInHierarchy && b.awoken)
					Host.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Time.time + time });
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		public bool IsInvoking(string methodName) => Host.invokes.Any(i => i.target == this && i.method == methodName);
		/// <summary>
		/// The coroutine starts even on an inactive object here, whereas Unity logs an error and
		/// does not start it there.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			if (Host.Advance(c)) Host.coroutines.Add(c);
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation;
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => _parent;
			set
			{
				Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = p; rotation = r;
				Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}

		public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition);
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Only direct children with the exact name match here, while Unity's lookup also accepts a
		/// slash-separated path.
		/// </summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
