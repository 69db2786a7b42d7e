// Stand-in for the Unity 4 engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, written from what the scripts in src/ call. The engine itself is not here; Host.cs
// does the host's part around the scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objName = string.Empty;

		public virtual string name { get { return objName; } set { objName = value; } }

		internal virtual bool isDead { get { return destroyed; } }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) {
			if (obj) Host.ScheduleDestroy(obj, t);
		}

		/// <summary>
		/// Keeps the object's root, with its children, through LoadLevel.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate(Object original) {
			// Only a GameObject can be cloned here; a Component argument throws
			// InvalidCastException, while Unity clones the component's object and returns the
			// copied component.
			return ((GameObject)original).Clone(null);
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Host.Live()) {
				if (!go.activeInHierarchy || go.dying) continue;
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}

		// A destroyed object compares equal to null, as in the engine.
		private static bool IsNull(Object o) { return (object)o == null || o.isDead; }

		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept, prefab, awoken, dying;
		private bool active = true;
		private Transform trans;

		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			trans = new Transform();
			trans.gameObject = this;
			Host.objects.Add(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		/// <summary>
		/// Only the flag changes and no OnEnable or OnDisable runs, unlike Unity, which calls them
		/// when the active state flips.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return null;
		}

		/// <summary>
		/// Adds the component as a loaded scene holds it: the serializer stores no null string and
		/// no null array, so those public fields read "" and empty.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			foreach (var f in typeof(T).GetFields()) {
				if (f.IsStatic || f.IsInitOnly) continue;
				object v = f.GetValue(c);
				if (f.FieldType == typeof(string) && v == null) f.SetValue(c, string.Empty);
				else if (f.FieldType.IsArray && v == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (v is string[] a) for (int i = 0; i < a.Length; i++) a[i] = a[i] ?? string.Empty;
			}
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Calls the named method, public or not, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName) {
			// A script without the method is skipped silently, unlike Unity, whose default
			// SendMessage logs an error when nothing receives the message.
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) {
				mb.Call(methodName);
			}
		}

		/// <summary>
		/// Matches the whole name only, while Unity also reads a name with slashes as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return Host.Live().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.Live().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.active = active;
			copy.prefab = false;
			copy.transform.parent = parent;
			copy.transform.localPosition = trans.localPosition;
			copy.transform.localEulerAngles = trans.localEulerAngles;
			foreach (Component c in components) {
				// MemberwiseClone shares every array and reference field with the original,
				// whereas Unity's Instantiate gives the copy its own serialized arrays.
				Component cc = (Component)c.ShallowCopy();
				cc.gameObject = copy;
				if (cc is MonoBehaviour mb) mb.started = false;
				copy.components.Add(cc);
			}
			foreach (Transform child in trans.children) {
				child.gameObject.Clone(copy.transform).name = child.name;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool isDead { get { return destroyed || gameObject.destroyed; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		private static Dictionary<(Type, string), System.Reflection.MethodInfo> methods =
			new Dictionary<(Type, string), System.Reflection.MethodInfo>();

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }

		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }

		internal bool Has(string method) { return Find(GetType(), method) != null; }

		/// <summary>
		/// Calls a message method by name, private or not, as the engine does; an exception is
		/// logged and kept, and the frame goes on.
		/// </summary>
		internal void Call(string method, params object[] args) {
			var m = Find(GetType(), method);
			if (m == null) return;
			try {
				m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
			} catch (System.Reflection.TargetInvocationException e) {
				Host.errors.Add(e.InnerException);
				Debug.LogError(GetType().Name + "." + method + ": " + e.InnerException);
			}
		}

		private static System.Reflection.MethodInfo Find(Type t, string method) {
			if (methods.TryGetValue((t, method), out var found)) return found;
			var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
				| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
			for (Type s = t; s != null && s != typeof(MonoBehaviour); s = s.BaseType) {
				found = s.GetMethods(flags).FirstOrDefault(m => m.Name == method);
				if (found != null) break;
			}
			methods[(t, method)] = found;
			return found;
		}
	}

	public class Transform : Component
	{
		private Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				Vector3 e = eulerAngles;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				eulerAngles = e;
			}
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }

		/// <summary>
		/// World position: the parent's, plus the local offset turned by the parent's z angle.
		/// </summary>
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + Turn(localPosition, parentT.eulerAngles.z); }
			set { localPosition = parentT == null ? value : Turn(value - parentT.position, -parentT.eulerAngles.z); }
		}

		public Vector3 eulerAngles {
			// Angles are added and subtracted without wrapping, so values can leave the 0 to 360
			// range that Unity's eulerAngles always returns.
			get { return parentT == null ? localEulerAngles : parentT.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentT == null ? value : value - parentT.eulerAngles; }
		}

		public Quaternion rotation {
			get { return new Quaternion(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		/// <summary>
		/// Finds a direct child by name, active or not.
		/// </summary>
		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.name == name && !c.gameObject.destroyed);
		}

		private static Vector3 Turn(Vector3 v, float degrees) {
			double r = degrees * Math.PI / 180.0;
			return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
		}
	}
}
