using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a clean host, with the shared scene builders and its own
/// persistentDataPath.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest() {
		Host.Reset();
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		Scenes.Register();
	}

	public void Dispose() {
		Host.Reset();
		Directory.Delete(dataPath, true);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static GameManager Game { get { return Get<GameManager>("GameManager"); } }
	protected static ItemManager Items { get { return Get<ItemManager>("ItemManager"); } }
	protected string SaveFile { get { return File.ReadAllText(Path.Combine(dataPath, "saveData.txt")); } }

	protected static SoundManager Sound { get { return Get<SoundManager>("SoundManager"); } }
	protected string InitFile { get { return File.ReadAllText(Path.Combine(dataPath, "init.txt")); } }

	/// <summary>
	/// The application started again on the same saved files.
	/// </summary>
	protected static void Restart() {
		Host.Reset();
		Load("titlemenu");
	}

	/// <summary>
	/// The application started again, then the title's continue, to the saved room or event.
	/// </summary>
	protected static void Continue() {
		Restart();
		Host.Click(Find("continuedBtn"));
		Host.Run(2f);
	}

	/// <summary>
	/// A BGM clip plays at full volume, after its fade in.
	/// </summary>
	protected static void AssertMusic() {
		Assert.Equal(1f, Sound.BGMsource.volume);
		Assert.True(Sound.BGMsource.isPlaying);
	}

	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Host.Frames(2);
	}

	/// <summary>
	/// The title's new game: startBtn, then event01 played to room01.
	/// </summary>
	protected static void NewGame() {
		Load("titlemenu");
		Host.Click(Find("startBtn"));
		Play.Event(null, () => Find("room01") != null);
	}

	/// <summary>
	/// The managers with the game's data set as a new game sets it, then the room, with the lines
	/// of an event of the test's own run before it.
	/// </summary>
	protected static void Enter(string room, params string[] lines) {
		Load("titlemenu");
		Load("start");
		Get<init>("init").setGameDatas();
		if (lines.Length > 0) Run(lines);
		Load(room);
	}

	/// <summary>
	/// Runs an event of the test's own through GameManager and plays it to its end.
	/// </summary>
	protected static void Run(params string[] lines) {
		Start(lines);
		Play.Event();
	}

	protected static void Start(params string[] lines) {
		GameManager gm = Game;
		TextAsset events = gm.Event_dbase;
		gm.Event_dbase = new TextAsset("code\n[t]\n" + string.Join("\n", lines) + "\nEnd\n");
		gm.eventSetting("t");
		gm.Event_dbase = events;
	}

	/// <summary>
	/// Escape pauses with the menu's cover and the ad stand-in's interstitial; the ad's close
	/// resumes. Then Escape again, for the test to answer.
	/// </summary>
	protected static void PauseAndClose(GameObject menu, int spot) {
		Host.Key(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(menu.transform.FindChild("cover").gameObject.activeSelf);
		Assert.Contains("AdfurikunUtility: interstitial ad " + spot + " for " + menu.name, Host.Log);
		menu.SendMessage("AdfurikunIntersAdClose");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(menu.transform.FindChild("cover").gameObject.activeSelf);
		Host.Key(KeyCode.Escape);
	}

	/// <summary>
	/// Selects the item for use with a tap on its box.
	/// </summary>
	protected static void Select(string item) {
		for (int i = 0; i < 6; i++) {
			if (Items.reItenName("ItemBox" + i) == item) Host.Click(Find("ItemBox" + i));
		}
		Assert.True(Game.checkItemUsed(item));
	}

	/// <summary>
	/// Taps the object, then plays the event it starts to its end.
	/// </summary>
	protected static void Tap(string name) {
		Assert.True(Host.Click(Find(name)), name + " took no tap");
		Play.Event();
	}
}
