// The start: does the host's part that the engine does for the first scene. It loads "titlemenu",
// taps startBtn and plays event01 as a player would, printing each message, talk line, dialog,
// phone-chat bubble and choice as the stand-in's GUI draws it; then it taps mirrorA twice.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main() {
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "escape-example");
		if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
		Application.LoadLevel("titlemenu");
		Host.Frames(5);
		Tap("startBtn");
		Play.Event(Print, () => GameObject.Find("room01") != null);
		Tap("mirrorA");
		Play.Event(Print);
		Tap("mirrorA");
		Play.Event(Print);
	}

	static void Tap(string name) {
		Print("> tap " + name);
		Host.Click(GameObject.Find(name));
	}

	static void Print(string line) {
		Console.WriteLine("| " + line);
	}
}

/// <summary>
/// Plays the running event as a player would: taps on when a message has been typed out, closes
/// each dialog and takes the first choice of the phone chat, until the event has ended (or the
/// game has gone back to the title).
/// </summary>
public static class Play
{
	public static void Event(Action<string> say = null, Func<bool> done = null) {
		say = say ?? (s => { });
		int bubbles = 0;
		bool seen = false;
		for (int frame = 0; frame < 50000; frame++) {
			Host.Frame();
			GameObject game = GameObject.Find("GameManager");
			if (game == null && seen) {
				Host.Frame();
				return;
			}
			if (game == null) continue;
			seen = true;
			GameManager gm = game.GetComponent<GameManager>();
			MessageManager mm = GameObject.Find("MessageManager").GetComponent<MessageManager>();
			LineManager lm = GameObject.Find("LineManager").GetComponent<LineManager>();
			for (; lm.lineData[bubbles] != null && Host.Texts.Contains(lm.lineData[bubbles].text); bubbles++) {
				say("bubble (" + lm.lineData[bubbles].who + "): " + lm.lineData[bubbles].text);
			}
			if (!mm.messageEndCheck() && GameObject.Find("WindowArrow") != null) {
				say("message: " + Host.Texts.Last());
				Host.Click();
			} else if (!mm.dialogEndCheck()) {
				say("dialog: " + Host.Texts.Last());
				Host.Click(GameObject.Find("dialogOK"));
			} else if (lm.isLine && lm.selectStr.All(Host.Texts.Contains) && lm.selectNumber == -1) {
				say("choice: " + string.Join(" / ", lm.selectStr) + " -> " + lm.selectStr[0]);
				Host.ClickGUI(lm.selectRect[0].x + 10, lm.selectRect[0].y + 10);
				Host.ClickGUI(Screen.width * 300f / 720f, Screen.height * 765f / 1280f);
			} else if (!gm.isEvent && (done == null || done())) {
				return;
			}
		}
		throw new TimeoutException("the event did not end");
	}
}
