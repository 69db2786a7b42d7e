// Stand-in for the Unity 4 engine: the host's part, what the engine does around the scripts. Scenes
// are registered by name with the code that builds their objects; frames call the scripts' message
// methods in the engine's order; clicks, drags, GUI clicks and keys are fed in for the frames they
// last. Used by the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		private class Timed { public Object target; public string method; public float left; }

		/// <summary>One frame on the host's clock, in unscaled seconds.</summary>
		public const float frameTime = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(string name, bool additive)> loads = new List<(string, bool)>();
		internal static List<Exception> errors = new List<Exception>();
		internal static List<string> log = new List<string>();
		internal static List<string> texts = new List<string>();
		internal static string url;
		internal static bool quit, held;
		internal static Vector2? guiClick;

		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		private static List<Timed> invokes = new List<Timed>();
		private static List<Timed> destroys = new List<Timed>();
		private static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
		private static GameObject pressed, released;
		private static bool dragged;

		/// <summary>Exceptions that scripts threw; the engine logs them and goes on.</summary>
		public static IReadOnlyList<Exception> Errors { get { return errors; } }
		/// <summary>Every line Debug.Log wrote.</summary>
		public static IReadOnlyList<string> Log { get { return log; } }
		/// <summary>The texts GUI drew in the last frame.</summary>
		public static IReadOnlyList<string> Texts { get { return texts; } }
		/// <summary>The last URL OpenURL was given.</summary>
		public static string Url { get { return url; } }
		/// <summary>Whether Application.Quit was called.</summary>
		public static bool Quitted { get { return quit; } }

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		/// <summary>
		/// Takes the object, and its children, out of the scene: a prefab that Instantiate copies.
		/// </summary>
		public static GameObject Prefab(GameObject go) {
			go.prefab = true;
			return go;
		}

		internal static IEnumerable<GameObject> Live() {
			return objects.Where(go => !go.destroyed && !go.transform.root.gameObject.prefab);
		}

		/// <summary>
		/// Destroys every object and sets the clock, the input and the logs back to the start; the
		/// registered scenes stay.
		/// </summary>
		public static void Reset() {
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); loads.Clear(); errors.Clear(); log.Clear(); texts.Clear();
			invokes.Clear(); destroys.Clear(); overlapping.Clear();
			url = null; quit = held = dragged = false; guiClick = null; pressed = released = null;
			Time.realtimeSinceStartup = 0f; Time.deltaTime = 0f; Time.timeScale = 1f;
			Input.down = Input.up = false; Input.key = KeyCode.None; Input.mousePosition = new Vector3();
			GUI.skin = null;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time) {
			invokes.Add(new Timed { target = target, method = method, left = time });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method) {
			invokes.RemoveAll(t => (object)t.target == target && t.method == method);
		}

		internal static void ScheduleDestroy(Object obj, float time) {
			if (time <= 0f && obj is GameObject go) go.dying = true;
			destroys.Add(new Timed { target = obj, left = time });
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		/// <summary>Runs the frames that make up the given unscaled seconds.</summary>
		public static void Run(float seconds) { Frames((int)Math.Ceiling(seconds / frameTime - 0.001f)); }

		/// <summary>
		/// A tap: a frame with the button down (OnMouseDown), then one with it up (OnMouseUp,
		/// OnMouseUpAsButton). The object gets them only while active with an enabled collider;
		/// with none, or null, it is a tap on the screen. Returns whether the object got it.
		/// </summary>
		public static bool Click(GameObject go = null) {
			bool hit = Press(go);
			Release();
			return hit;
		}

		public static bool Press(GameObject go) {
			bool hit = go != null && go.activeInHierarchy && go.GetComponent<Collider2D>() != null && go.GetComponent<Collider2D>().enabled;
			Camera cam = Camera.main;
			if (hit && cam != null) Input.mousePosition = cam.WorldToScreenPoint(go.transform.position);
			pressed = hit ? go : null;
			dragged = false;
			Input.down = true;
			Frame();
			held = true;
			return hit;
		}

		/// <summary>Moves the held mouse to a screen point (bottom left origin) for one frame.</summary>
		public static void DragTo(Vector2 point) {
			Input.mousePosition = point;
			dragged = true;
			Frame();
		}

		public static void Release() {
			held = false;
			Input.up = true;
			released = pressed;
			pressed = null;
			Frame();
		}

		/// <summary>A click on the GUI at a point in GUI coordinates (top left origin).</summary>
		public static void ClickGUI(float x, float y) {
			guiClick = new Vector2(x, y);
			Frame();
		}

		public static void Key(KeyCode code) {
			Input.key = code;
			Frame();
		}

		/// <summary>
		/// One frame: pending scene loads, Awake, Start, FixedUpdate, the mouse, Update, OnGUI, the
		/// animators' clocks, due Invoke calls, OnBecameVisible, 2D triggers, then due destroys.
		/// </summary>
		public static void Frame() {
			Time.deltaTime = frameTime * Time.timeScale;
			Time.realtimeSinceStartup += frameTime;
			while (loads.Count > 0) {
				var load = loads[0];
				loads.RemoveAt(0);
				if (!load.additive) {
					foreach (GameObject go in Live().Where(g => !g.transform.root.gameObject.kept).ToList()) Kill(go);
				}
				if (scenes.TryGetValue(load.name, out Action build)) build();
				else Debug.LogError("no scene " + load.name);
			}
			List<GameObject> live = Live().ToList();
			foreach (GameObject go in live) {
				if (go.destroyed || go.awoken || !go.activeInHierarchy) continue;
				go.awoken = true;
				foreach (MonoBehaviour mb in Scripts(go)) mb.Call("Awake");
			}
			foreach (GameObject go in live) {
				if (!Alive(go)) continue;
				foreach (MonoBehaviour mb in Scripts(go)) {
					if (mb.enabled && !mb.started && Alive(go)) {
						mb.started = true;
						mb.Call("Start");
					}
				}
			}
			Each(live, "FixedUpdate");
			if (pressed != null && Input.down) Send(pressed, "OnMouseDown");
			if (pressed != null && held) Send(pressed, "OnMouseDrag");
			if (released != null) {
				Send(released, "OnMouseUp");
				if (!dragged) Send(released, "OnMouseUpAsButton");
				released = null;
			}
			Each(live, "Update");
			texts.Clear();
			Each(live, "OnGUI");
			guiClick = null;
			foreach (GameObject go in live) {
				if (Alive(go)) foreach (Animator a in go.components.OfType<Animator>()) a.Tick(Time.deltaTime);
			}
			foreach (Timed t in invokes.ToList()) {
				t.left -= Time.deltaTime;
				if (t.left > 0f) continue;
				invokes.Remove(t);
				if (t.target) ((MonoBehaviour)t.target).Call(t.method);
			}
			foreach (GameObject go in live) {
				if (go.destroyed || go.dying) continue;
				foreach (Renderer r in go.components.OfType<Renderer>()) {
					bool visible = r.enabled && go.activeInHierarchy;
					if (visible && !r.wasVisible) Send(go, "OnBecameVisible");
					r.wasVisible = visible;
				}
			}
			Triggers();
			foreach (Timed t in destroys.ToList()) {
				t.left -= Time.deltaTime;
				if (t.left > 0f) continue;
				destroys.Remove(t);
				if (t.target is GameObject go) Kill(go);
				else if (t.target != null) t.target.destroyed = true;
			}
			Input.down = Input.up = false;
			Input.key = KeyCode.None;
		}

		private static bool Alive(GameObject go) { return !go.destroyed && !go.dying && go.activeInHierarchy; }

		private static List<MonoBehaviour> Scripts(GameObject go) { return go.components.OfType<MonoBehaviour>().ToList(); }

		private static void Each(List<GameObject> live, string method) {
			foreach (GameObject go in live) {
				foreach (MonoBehaviour mb in Scripts(go)) {
					if (mb.enabled && mb.started && Alive(go)) mb.Call(method);
				}
			}
		}

		private static void Send(GameObject go, string method, params object[] args) {
			foreach (MonoBehaviour mb in Scripts(go)) {
				if (!go.destroyed) mb.Call(method, args);
			}
		}

		/// <summary>
		/// OnTriggerEnter2D / OnTriggerExit2D, on both objects, when the bounds of two enabled 2D
		/// colliders, one of them on an object whose scripts listen, start or stop overlapping. An
		/// object takes part once its scripts have started.
		/// </summary>
		private static void Triggers() {
			List<Collider2D> cols = Live().Where(go => Alive(go) && Scripts(go).All(mb => mb.started || !mb.enabled)).SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					if (cols[i].gameObject != cols[j].gameObject && (Listens(cols[i]) || Listens(cols[j])) && cols[i].Overlaps(cols[j])) {
						now.Add((cols[i], cols[j]));
					}
				}
			}
			foreach (var p in now.Where(p => !overlapping.Contains(p)).ToList()) {
				Send(p.Item1.gameObject, "OnTriggerEnter2D", p.Item2);
				Send(p.Item2.gameObject, "OnTriggerEnter2D", p.Item1);
			}
			foreach (var p in overlapping.Where(p => !now.Contains(p)).ToList()) {
				Send(p.Item1.gameObject, "OnTriggerExit2D", p.Item2);
				Send(p.Item2.gameObject, "OnTriggerExit2D", p.Item1);
			}
			overlapping = now;
		}

		private static bool Listens(Collider2D c) {
			return Scripts(c.gameObject).Any(mb => mb.Has("OnTriggerEnter2D") || mb.Has("OnTriggerExit2D"));
		}

		private static void Kill(GameObject go) {
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Kill(child.gameObject);
		}
	}
}
