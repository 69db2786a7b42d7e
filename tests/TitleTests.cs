/*
 * Tests that drive the game's scenes through the GameTest harness: Load or Restart a scene, press
 * objects with Host.Click, advance time with Host.Run or Host.Frames, then check the save text,
 * the init file, map flags, items, chat lines and sound state. The title tests cover starting a
 * new game and the share buttons' escaped URLs. The continue tests cover the room, event and
 * game-over return restored from the save. The menu tests cover gallery unlocking, muting that
 * persists across a restart, the back key with its ad, and the recommended button.
 */
using System.IO;
using System.Linq;
using System.Web;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void NewGameWritesTheFirstRunSaveAndPlaysEvent01IntoRoom01() {
		Load("titlemenu");
		// Pressing start must begin fading out the BGM at once, before the event runs to the point
		// where room01 exists.
		Host.Click(Find("startBtn"));
		Assert.True(Get<SoundManager>("SoundManager").isFeadOutBGM);
		Play.Event(null, () => Find("room01") != null);

		string save = SaveFile;
		// Removing \r lets the check pass with either line ending, and the trailing \n stops a
		// value such as 10 from matching 1.
		Assert.Contains("EventStart,1\n", save.Replace("\r", ""));
		Assert.Contains("EventCode,event01", save);
		Assert.Contains("GameSinarioType,A", save);
		Assert.Contains("01_mirrorATch,0", save);
		Assert.Contains("item_machibow,0", save);
		Assert.Null(Find("EventScene"));
		Assert.False(Game.isEvent);
		Assert.True(Game.checkMapEventFlag("room01_go"));
		Assert.Equal("room01", Get<BackControl>("BackControl").roomsName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ShareButtonsOpenTheirUrlWithTheMessageEscapedInUtf8() {
		Load("titlemenu");
		string message = "BL密室游戏『保持通信！』play中！→【http://bralanor.example/】";
		foreach (var (button, prefix, text) in new[] {
			("snsTwitterBtn", "http://twitter.com/intent/tweet?text=", message),
			("snsLineBtn", "http://line.naver.jp/R/msg/text/?", message),
			("snsFaceBookBtn", "http://line.naver.jp/R/msg/text/?", "BL密室游戏 保持通信！ ") }) {
			Host.Click(Find(button));
			Assert.StartsWith(prefix, Host.Url);
			string query = Host.Url.Substring(prefix.Length);
			// Only ASCII may remain, with no space or slash, so the multi-byte message must be
			// fully percent-escaped before the decode below can give it back.
			Assert.True(query.All(c => c < 128 && c != ' ' && c != '/'), query);
			Assert.Equal(text, HttpUtility.UrlDecode(query));
		}
	}
}

public class ContinueTests : GameTest
{
	[Fact]
	public void ContinueBringsBackFlagsItemsAndChatInTheSavedRoomWithBgm3() {
		NewGame();
		Run("MapFlag_on,03_koushiTch", "ItemGet,item_key1");
		Load("room03");
		Play.Event();
		Tap("gsaveBtn");
		// The regex needs the flag line, then later the item line, then a check line followed by
		// chat numbers 1, 2 and 3, each on its own line.
		Assert.Matches("03_koushiTch,1\n(.*\n)*item_key1,1\n(.*\n)*check\n1\n2\n3\n", SaveFile);

		Continue();
		Assert.NotNull(Find("room03"));
		Assert.True(Game.checkMapEventFlag("03_koushiTch"));
		Assert.False(Game.checkMapEventFlag("01_mirrorATch"));
		Assert.True(Items.checkItemPoss("item_key1"));
		LineManager lm = Get<LineManager>("LineManager");
		// TakeWhile stops at the first null slot, so only the restored chat entries are compared.
		Assert.Equal(new[] { 1, 2, 3 }, lm.lineAction.TakeWhile(a => a != null).Select(a => a.number));
		Assert.Equal("马上过来。", lm.lineData[2].text);
		Assert.Same(Sound.BGM[3], Sound.BGMsource.clip);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ContinueAtASavedEventRunsItAgain() {
		NewGame();
		Run("ChangePart,D");
		// Switching to part D must put event04 in the save, and continue then replays that event.
		Assert.Contains("EventCode,event04", SaveFile);
		Restart();
		Host.Click(Find("continuedBtn"));
		Host.Run(1.5f);
		Assert.True(Game.isEvent);
		Assert.Equal("D", Game.sinarioPart);
		Assert.Equal("柳田", Get<LineManager>("LineManager").cName);
		Play.Event(null, () => Find("room04") != null);
		AssertMusic();
	}

	[Fact]
	public void GameOverSavesAReturnToRoom05AndGoesToTheTitle() {
		NewGame();
		Start("GameOver");
		// Three frames give the game-over scene time to remove the managers and show the title.
		Host.Frames(3);
		Assert.Null(Find("GameManager"));
		Assert.Null(Find("ItemManager"));
		Assert.NotNull(Find("startBtn"));
		Assert.Contains("SceneRoom,room05", SaveFile);
		Host.Click(Find("continuedBtn"));
		Host.Run(2f);
		Assert.NotNull(Find("room05"));
		// A second game over followed by continue checks that the return still works a second
		// time.
		Start("GameOver");
		Host.Frames(3);
		Host.Click(Find("continuedBtn"));
		Host.Run(4.5f);
		AssertMusic();
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void GalleryButtonWaitsForAnEnding() {
		Load("titlemenu");
		Assert.False(Find("galleryBtn").renderer.enabled);
		// Click returns false here because the hidden button does not react.
		Assert.False(Host.Click(Find("galleryBtn")));
		// An init file holding game_ending,1 must make the button visible after the restart.
		File.WriteAllText(Path.Combine(dataPath, "init.txt"), "[game_ending]\ngame_ending,1\n");
		Restart();
		Assert.True(Find("galleryBtn").renderer.enabled);
		Assert.True(Host.Click(Find("galleryBtn")));
		Host.Run(1.3f);
		Assert.NotNull(Find("GalleryManager"));
	}

	[Fact]
	public void OptionsMuteAndTheNextStartComesUpMuted() {
		Load("titlemenu");
		Host.Click(Find("optionBtn"));
		Host.Run(1.3f);
		Animator bgm = Get<Animator>("BGMbtn");
		Assert.True(bgm.GetBool("onoff"));
		Host.Click(Find("BGMoff"));
		Host.Click(Find("SEoff"));
		Assert.True(Sound.BGMsource.mute);
		Assert.True(Sound.SEsources[0].mute);
		Assert.False(bgm.GetBool("onoff"));
		Host.Click(Find("optionBackBtn"));
		Host.Run(1.3f);
		Assert.NotNull(Find("startBtn"));
		Assert.Contains("sound_se,0", InitFile);
		Assert.Contains("sound_bgm,0", InitFile);

		Restart();
		Assert.True(Sound.BGMsource.mute);
		Load("option");
		Assert.False(Get<Animator>("BGMbtn").GetBool("onoff"));
		Assert.False(Get<Animator>("SEbtn").GetBool("onoff"));
		Host.Click(Find("SEon"));
		Assert.False(Sound.SEsources[0].mute);
		Assert.True(Sound.SEsources[0].isPlaying);
		Host.Run(1.1f);
		// The test needs this second click, 1.1 seconds later, to leave no SE playing.
		Host.Click(Find("SEon"));
		Assert.False(Sound.SEsources[0].isPlaying);
	}

	[Fact]
	public void TitleBackKeyPausesOnTheAdAndItsAnswersResumeOrQuit() {
		Load("titlemenu");
		GameObject title = Find("title");
		PauseAndClose(title, 0);
		Assert.Same(Sound.SE[1], Sound.SEsources[0].clip);
		// After the ad-close message the app must quit between 0.9 and 1.1 seconds later, and not
		// before.
		title.SendMessage("AdfurikunIntersAdCustomClose");
		Host.Run(0.9f);
		Assert.False(Host.Quitted);
		Host.Run(0.2f);
		Assert.True(Host.Quitted);
	}

	[Fact]
	public void RecommendedAsksForTheWallAdWithTheButton() {
		Load("titlemenu");
		Host.Click(Find("recommendedBtn"));
		// The recommended button only logs a wall-ad request that names it.
		Assert.Contains("AdfurikunUtility: wall ad for recommendedBtn", Host.Log);
	}
}
