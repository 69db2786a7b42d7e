// Stand-in for the Unity 4 engine: the built-in components and assets that the scripts in src/ use.
// There is no renderer, physics or sound device: each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		internal bool wasVisible;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>
	/// A 2D collider whose bounds are a box of size around the object's position (host's part).
	/// </summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal bool Overlaps(Collider2D other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public class CircleCollider2D : Collider2D { }

	public class PolygonCollider2D : Collider2D { }

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	/// <summary>
	/// Keeps the state played last and its normalized time, which runs on with scaled time x speed
	/// while enabled (every clip one second long). The clips' events are the host's to send.
	/// </summary>
	public class Animator : Behaviour
	{
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();
		private Dictionary<string, int> ints = new Dictionary<string, int>();
		private float time;

		public float speed = 1f;

		/// <summary>
		/// The state played last (host's part: what a test reads).
		/// </summary>
		public string stateName { get; private set; } = string.Empty;

		public void Play(string stateName) {
			if (stateName != this.stateName) Play(stateName, 0, 0f);
		}

		public void Play(string stateName, int layer, float normalizedTime) {
			this.stateName = stateName;
			time = normalizedTime;
		}

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int i) ? i : 0; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) {
			return new AnimatorStateInfo { normalizedTime = time };
		}

		internal void Tick(float dt) { if (enabled) time += dt * speed; }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	/// <summary>
	/// No sound device: a playing source reports isPlaying until Stop, or until its clip's length
	/// has passed on the host's clock (unless it loops).
	/// </summary>
	public class AudioSource : Behaviour
	{
		private float playedAt = -1f;

		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;

		public bool isPlaying {
			get { return playedAt >= 0 && clip != null && (loop || Time.realtimeSinceStartup - playedAt < clip.length); }
		}

		public void Play() { playedAt = Time.realtimeSinceStartup; }
		public void Stop() { playedAt = -1f; }
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text) { this.text = text; }
	}

	/// <summary>
	/// A plain measure: each character one fontSize wide, each line fontSize x lineSpacing high,
	/// centred on the object's position given as a fraction of the screen.
	/// </summary>
	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public float lineSpacing = 1f;

		public Rect GetScreenRect() {
			string[] lines = text.Split('\n');
			float w = lines.Max(l => l.Length) * fontSize;
			float h = lines.Length * fontSize * lineSpacing;
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width - w / 2, p.y * Screen.height - h / 2, w, h);
		}
	}

	/// <summary>
	/// An orthographic camera: orthographicSize world units from the centre to the top of the
	/// screen, linear both ways.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 6.4f;

		public static Camera main {
			get {
				return Host.Live().Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
					.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			}
		}

		private float scale { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * scale + Screen.width / 2f, (p.y - c.y) * scale + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / scale + c.x, (p.y - Screen.height / 2f) / scale + c.y, p.z + c.z);
		}
	}
}
