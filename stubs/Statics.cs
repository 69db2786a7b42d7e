// Stand-in for the Unity 4 engine: Time, Input, Screen, Application, Debug, GUI and its skins, and
// WWW.EscapeURL. Their state is set by the host (Host.cs); GUI draws nothing and keeps the texts.
using System;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode code) { return code == key; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public static class Application
	{
		public static string persistentDataPath { get; set; } = ".";

		public static void LoadLevel(string name) { Host.loads.Add((name, false)); }
		public static void LoadLevelAdditive(string name) { Host.loads.Add((name, true)); }

		/// <summary>
		/// No browser here: the URL is logged and kept (Host.url).
		/// </summary>
		public static void OpenURL(string url) {
			Host.url = url;
			Debug.Log("OpenURL " + url);
		}

		public static void Quit() {
			Host.quit = true;
			Debug.Log("Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) {
			Host.log.Add(message + string.Empty);
			Console.WriteLine(message);
		}

		public static void LogError(object message) { Log("Error: " + message); }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
		public RectOffset padding = new RectOffset();
		public RectOffset border = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle { name = "box" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		/// <summary>
		/// Looks in customStyles; null when the skin lacks the style, as the engine does.
		/// </summary>
		public GUIStyle FindStyle(string styleName) {
			return customStyles.FirstOrDefault(s => s.name == styleName);
		}
	}

	/// <summary>
	/// No renderer: what Box and Button draw in a frame is kept as a list of texts (Host.texts). A
	/// Button is pressed in the frame in which the host clicks a point inside its Rect, a
	/// RepeatButton while the mouse is held inside it. Points are in GUI coordinates (top left).
	/// </summary>
	public static class GUI
	{
		private static GUISkin defaultSkin;

		public static GUISkin skin {
			get { return defaultSkin ?? (defaultSkin = new GUISkin()); }
			set { defaultSkin = value; }
		}

		public static void Box(Rect position, string text) { Box(position, text, null); }

		public static void Box(Rect position, string text, GUIStyle style) {
			if (text != string.Empty) Host.texts.Add(text);
		}

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style) {
			Box(position, text, style);
			return Host.guiClick.HasValue && position.Contains(Host.guiClick.Value);
		}

		public static bool RepeatButton(Rect position, string text) {
			Box(position, text, null);
			return Host.held && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }

		public static void EndScrollView() { }
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }

		public static string EscapeURL(string s, Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}
}
