/*
 * Drives event scripts through the host and checks what each command leaves in the scene, the
 * sound, the save file and the GUI texts. Each test starts a game or enters a room, hands command
 * lines to Start or Run, then moves time on with Host.Run or Host.Frames and taps with Host.Click.
 * The waits and taps therefore have to follow the pauses the events make, and after Play.Event the
 * tests expect the event to be over.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests : GameTest
{
	static Animator Anim(string name) { return Get<Animator>(name); }
	static Sprite SpriteOf(string name) { return Get<SpriteRenderer>(name).sprite; }

	[Fact]
	public void AnEventRunsEachCommandThroughThePartsItCalls() {
		NewGame();
		// Uses each command once. NoSuchCommand,1 is not a real command, and the empty Host.Errors
		// at the end shows that it raised no exception.
		Start("EventStart", "Wait,0.1", "BGM_on,2", "SE,4", "Effect,1", "EventSpriteMain,2,B", "EventSpriteSub,-1",
			"BackGround,3,1", "BackGroundMove,left", "Chara_on,FUDO,震惊,1", "Talk_on,你好,FUDO,1",
			"Chara_off,FUDO,2", "Chara_on,MOBU,基本,1", "nText,蓝字,blue", "Dialog_on,拿到钥匙,item_key1",
			"ItemGet,item_key1", "ItemGet,item_photoD", "ItemDrop,item_key1", "ItemMenu_up,0.5", "namePreto_on,FUDO",
			"Key", "Begin", "ItemDrop2,item_photoD", "ItemMenu_stay", "namePreto_off,FUDO", "LINE_on", "LINE_number,10",
			"LINE_limit", "NoSuchCommand,1", "LINE_off", "BGM_FeadOut", "AutoSave,normal", "EventEnd", "Scene,room02");
		// By half a second, every command before the first Talk_on has taken effect, as the
		// asserts down to the cover check.
		Host.Run(0.5f);
		Assert.NotNull(Find("EventScene"));
		Assert.Same(Sound.BGM[2], Sound.BGMsource.clip);
		Assert.Same(Sound.SE[4], Sound.SEsources[0].clip);
		Assert.NotNull(Find("effect1(Clone)"));
		Assert.Equal("cg2", SpriteOf("EventCG").name);
		Assert.Equal("typeB", Anim("EventCG").stateName);
		Assert.Equal("cg2", SpriteOf("subCG").name);
		Assert.Equal("back3", SpriteOf("background").name);
		Assert.Equal("roomName1", SpriteOf("roomName").name);
		Assert.Equal("moveLeft", Anim("background").stateName);
		Assert.Equal(1, Anim("background").GetInteger("type"));
		Assert.Equal("act01", Anim("FUDO").stateName);
		Assert.Equal("odoroki_0", Anim("FUDO_face").stateName);
		Assert.Equal(180f, Find("TalkWindow").transform.eulerAngles.y);
		Assert.True(Game.isEvent && Game.cover.activeSelf);
		// Two taps get past the talk line: after the first, its text is on screen.
		Host.Click();
		Assert.Contains("你好", Host.Texts);
		Host.Click();
		Host.Frames(3);
		Assert.Equal("act02", Anim("FUDO").stateName);
		Assert.False(Anim("MOBU").enabled);
		Assert.Equal(Color.blue, Get<MessageManager>("MessageManager").messageGuiSkin.box.normal.textColor);
		Host.Run(1.6f);
		// The 1.6 seconds let Chara_off,FUDO,2 take FUDO out of the scene.
		Assert.Null(Find("FUDO"));
		Host.Click();
		Host.Click();
		Host.Frames(2);
		Assert.Contains("拿到钥匙", Host.Texts);
		Assert.Equal("item4", SpriteOf("getItemIcon").name);
		Assert.Equal("getItem", Anim("getItemIcon").stateName);
		// The dialog waits for its OK button, and the eight frames after the tap let it close and
		// the item commands after it run.
		Host.Click(Find("dialogOK"));
		Host.Frames(8);
		Assert.Null(Find("DialogWindow"));
		Assert.True(Find("ItemBox1").activeSelf);
		Assert.Equal("small1", Find("ItemBox0").transform.FindChild("ItemIcon").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("itemMenuUP", Anim("ItemManager").stateName);
		Assert.True(Get<Renderer>("nameFUDO").enabled);
		Assert.Equal("fudo_on", Anim("nameFUDO").stateName);
		// Key still holds the event a second later; the tap below lets ItemDrop2 run, after which
		// ItemBox0 is gone.
		Host.Run(1f);
		Assert.True(Game.isEvent);
		Host.Click();
		Host.Frames(3);
		Assert.Null(Find("ItemBox0"));
		Assert.False(Anim("ItemManager").enabled);
		Assert.Equal("fudo_off", Anim("nameFUDO").stateName);
		Host.Frames(10);
		Assert.Equal(10, Get<LineManager>("LineManager").lineAction[3].number);
		Assert.True(Sound.isFeadOutBGM);
		// AutoSave runs before Scene,room02, so the save still names room01.
		Assert.Contains("SceneRoom,room01", SaveFile);
		Assert.Null(Find("EventScene"));
		Assert.NotNull(Find("room02"));
		Assert.False(Game.isEvent);
		Assert.False(Game.cover.activeSelf);
		Host.Run(3f);
		Assert.Null(Find("nameFUDO"));
		Assert.Null(Find("LINE"));
		Assert.Null(Find("effect1(Clone)"));
		// Chara_on with -1 right after Chara_off of the same character must leave FUDO in the
		// scene two seconds later.
		Run("Chara_off,FUDO,2", "Chara_on,FUDO,基本,-1");
		Host.Run(2f);
		Assert.NotNull(Find("FUDO"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AChoiceRunsTheEventOfThePickedRowAndTheChatGoesOnFromItsNumber() {
		NewGame();
		// Each sel line gives a row's text, its chat number and the event it starts.
		Start("LINE_on", "LINE_number,1", "LINE_limit", "LINE_select,3", "sel,甲,3,test", "sel,乙,4,event01_1", "sel,丙,5,test");
		Host.Run(1.3f);
		Assert.Contains("乙", Host.Texts);
		LineManager lm = Get<LineManager>("LineManager");
		// The tap lands ten points inside the second row, so 乙 is picked, and the last two lines
		// said must come from event01_1.
		Host.ClickGUI(10, lm.selectRect[1].y + 10);
		Host.ClickGUI(300, 765);
		var said = new List<string>();
		Play.Event(said.Add);
		Assert.Equal(new[] { "bubble (风动): 我被关起来了。", "message: 先去小巷看看。" }, said.Skip(said.Count - 2));
	}

	[Fact]
	public void IfFlagLinesTakeTheBranchOfTheFlag() {
		Enter("room01");
		var said = new List<string>();
		// The same IfFlagMO line run twice must give two different messages, so the first run
		// changes what the second reads. The IfFlagEV line runs once with room01_go unset, then
		// again with the flag set and its two targets swapped, and both runs must print the same
		// message.
		foreach (string[] lines in new[] { new[] { "IfFlagMO,01_mirrorATch,mirrorA_1,mirrorA_0" }, new[] { "IfFlagMO,01_mirrorATch,mirrorA_1,mirrorA_0" },
			new[] { "IfFlagEV,room01_go,event07,test" }, new[] { "MapFlag_on,room01_go", "IfFlagEV,room01_go,test,event07" } }) {
			Start(lines);
			Play.Event(said.Add);
		}
		Assert.Equal(new[] { "message: 镜子里映着小巷。", "message: 镜子里没有别的东西了。", "message: 测试事件。", "message: 测试事件。" }, said);
	}

	[Fact]
	public void ATextLineTypesOnAndWaitsForTwoTaps() {
		Enter("room01");
		Start("Text_on,一二三四五六七八九十");
		// At 1.5 seconds nothing is shown yet; by 2 seconds a prefix of four to seven of the ten
		// characters appears.
		Host.Run(1.5f);
		Assert.Empty(Host.Texts);
		Host.Run(0.5f);
		Assert.Contains(Host.Texts, t => t.Length >= 4 && t.Length <= 7 && "一二三四五六七八九十".StartsWith(t));
		// The first tap shows the whole text, the event still waits a second later, and only the
		// second tap ends it.
		Host.Click();
		Assert.Contains("一二三四五六七八九十", Host.Texts);
		Host.Run(1f);
		Assert.True(Game.isEvent);
		Host.Click();
		Host.Frames(2);
		Assert.False(Game.isEvent);
	}

	[Fact]
	public void EndGivesBackTheCoverScrollingAndTheRoomMenu() {
		Enter("room01", "MapFlag_on,mapSelect");
		Start("Text_on,看。");
		// While the text is up, the cover is on, the left scroll arrow is gone and the room menu
		// button is hidden.
		Host.Frames(2);
		Assert.True(Game.cover.activeSelf);
		Assert.Null(Find("scrollLeftBtn"));
		Assert.False(Find("selectRoomBtn").renderer.enabled);
		Play.Event();
		Assert.False(Game.cover.activeSelf);
		Assert.True(Find("scrollLeftBtn").renderer.enabled);
		Assert.True(Find("selectRoomBtn").collider2D.enabled);
	}

	[Fact]
	public void PartsDAndCSwapTheItemsAndTheChatNameAndSave() {
		NewGame();
		// These items are held before ChangePart,D. After ChangePart,C below, all of them come
		// back except item_key1, and item_key2, taken during D, is not kept.
		Run("ItemGet,item_machibow", "ItemGet,item_photoC", "ItemGet,item_memoO", "ItemGet,item_key1", "ItemGet,item_scissors",
			"MapFlag_on,03_scissorsGet", "ChangePart,D");
		Assert.DoesNotContain(true, Items.itemPoss.Values);
		Assert.Equal("柳田", Get<LineManager>("LineManager").cName);
		Assert.NotNull(Find("LineNameFUDO"));
		Assert.Contains("EventCode,event04", SaveFile);
		Run("ItemGet,item_key2", "ChangePart,C");
		Assert.Equal(new[] { "item_machibow", "item_photoC", "item_memoO", "item_scissors" }, Items.itemPoss.Where(p => p.Value).Select(p => p.Key));
		LineManager lm = Get<LineManager>("LineManager");
		Assert.Equal("风动", lm.cName);
		Assert.Equal(Enumerable.Range(41, 8), lm.lineAction.TakeWhile(a => a != null).Select(a => a.number));
		// Sixty LINE_limit lines take the chat on to row 67 and leave event07 in the save.
		Run(Enumerable.Repeat("LINE_limit", 60).ToArray());
		Assert.NotNull(lm.lineAction[67]);
		Assert.Contains("EventCode,event07", SaveFile);
	}

	[Fact]
	public void SoundKeepsOneCopyFadesInTwoSecondsAndDropsWhatFindsNoSource() {
		Load("titlemenu");
		SoundManager sound = SoundManager.Instance;
		// Loading the title a second time leaves a single SoundManager, and Instance stays the
		// same.
		Load("titlemenu");
		Assert.Single(GameObject.FindGameObjectsWithTag("SoundManager"));
		Assert.Same(sound, SoundManager.Instance);
		Host.Run(1f);
		// The fade-in lasts two seconds, so at one second the volume is near half, and PlayBGM in
		// the middle does not restart it.
		Assert.InRange(sound.BGMsource.volume, 0.4f, 0.6f);
		sound.PlayBGM(0);
		Assert.InRange(sound.BGMsource.volume, 0.4f, 0.6f);
		Host.Run(1.1f);
		Assert.Equal(1f, sound.BGMsource.volume);
		sound.PlaySE(3);
		// The second sound finds no free source and is dropped, so source 0 still holds SE 3.
		sound.PlaySE(4);
		Assert.Same(sound.SE[3], sound.SEsources[0].clip);
		sound.feadOutBGM();
		Host.Run(1f);
		Assert.InRange(sound.BGMsource.volume, 0.4f, 0.6f);
		Host.Run(1.1f);
		Assert.Equal(0f, sound.BGMsource.volume);
		sound.feadInBGM();
		Host.Run(1f);
		Assert.InRange(sound.BGMsource.volume, 0.4f, 0.6f);
		Host.Run(1.1f);
		Assert.Equal(1f, sound.BGMsource.volume);
	}
}
