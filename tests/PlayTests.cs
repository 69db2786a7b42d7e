/*
 * Drives the game through the shared GameTest harness. Each fact builds its starting point with
 * Enter or NewGame, acts through Host clicks, presses, key presses and timed runs, and then checks
 * GameManager, ItemManager and SoundManager state, scene objects, GUI texts and the saved files.
 * Flags and items are given by running MapFlag_on and ItemGet lines as a small event instead of
 * playing up to that point. Host.Run advances game time so that clips, fades and delayed destroys
 * finish before the next check.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	/// <summary>
	/// The Animator's stateName is what the tests compare to tell which clip a tap started.
	/// </summary>
	static Animator Anim(string name) { return Get<Animator>(name); }

	/// <summary>
	/// Scans boxes 0 to 5 in order and returns the first that ItemManager reports as holding the
	/// item; First throws when no box matches, so the item must be held.
	/// </summary>
	static GameObject Box(string item) {
		return Enumerable.Range(0, 6).Select(i => Find("ItemBox" + i)).First(b => Items.reItenName(b.name) == item);
	}

	/// <summary>
	/// Holding the press for 0.3 s of game time is what opens the item's view (ItemProperty) rather
	/// than selecting the item, as the item tests below show.
	/// </summary>
	static void LongPress(GameObject go) {
		Host.Press(go);
		Host.Run(0.3f);
		Host.Release();
	}

	[Fact]
	public void Room03RunsItsFirstEventOnceAndRoomsHideWhatTheFlagsTookAway() {
		// With no flags set, entering room03 starts its first event at once; the other room03
		// tests set 03_firstAtc to skip it.
		Enter("room03");
		Assert.True(Game.isEvent);
		Play.Event();
		// Reloading after the event has played shows it does not start a second time.
		Load("room03");
		Assert.False(Game.isEvent);
		// These flags mark items as taken and objects as removed or opened; on load each room then
		// destroys some of those objects and only hides others.
		Run("MapFlag_on,03_scissorsGet", "MapFlag_on,03_key1Get", "MapFlag_on,04_key2Get", "MapFlag_on,04_matchBGet", "MapFlag_on,06_danbo1Del",
			"MapFlag_on,06_danbo2Del", "MapFlag_on,06_syasinDel", "MapFlag_on,06_exitOpen", "MapFlag_on,photoA1", "MapFlag_on,photoA4");
		Load("room03");
		Assert.Null(Find("obj_tuukikou"));
		// paipu stays in the scene with its renderer off, while obj_tuukikou is gone entirely.
		Assert.False(Find("paipu").renderer.enabled);
		Load("room04");
		Assert.Null(Find("key2"));
		Assert.False(Find("matchbox").renderer.enabled);
		Load("room06");
		Assert.True(new[] { "danbo1", "danbo2", "syasin", "obj_kabepanel", "obj_photoA4" }.All(n => Find(n) == null));
		Load("room01");
		Assert.Null(Find("obj_photoA1"));
	}

	[Fact]
	public void ThePuddleGivesItsHiddenPhotoOnTheSixthLook() {
		// The flags skip room03's first event and the earlier puddle stages, so only the repeated
		// look is counted.
		Enter("room03", "MapFlag_on,03_firstAtc", "MapFlag_on,03_puddle", "MapFlag_on,03_photoCGet");
		// Five looks leave photoA3 unset; only the sixth sets it.
		for (int i = 0; i < 5; i++) Tap("puddle");
		Assert.False(Game.checkMapEventFlag("photoA3"));
		Tap("puddle");
		Assert.True(Game.checkMapEventFlag("photoA3"));
	}

	[Fact]
	public void ScrollArrowsMoveTheRoomViewAndTheArrowAtAnEdgeStaysHidden() {
		Enter("room01");
		// The view starts at CENTER. Each tuple is the arrow tapped, the clip it must start, the
		// position it must reach, and which arrows show once the clip is over.
		GameObject left = Find("scrollLeftBtn"), right = Find("scrollRightBtn");
		foreach (var (arrow, clip, pos, leftShown, rightShown) in new[] { (left, "roomBtoA", "LEFT", false, true),
			(right, "roomAtoB", "CENTER", true, true), (right, "roomBtoC", "RIGHT", true, false) }) {
			Host.Click(arrow);
			Assert.Equal(clip, Anim("room01").stateName);
			Assert.Equal(pos, Get<roomScrollControls>("room01").pos);
			// Both arrows are hidden while the scroll clip plays.
			Assert.False(left.renderer.enabled || right.renderer.enabled);
			Host.Run(1.1f);
			Assert.Equal(leftShown, left.renderer.enabled);
			Assert.Equal(rightShown, right.renderer.enabled);
		}
	}

	[Fact]
	public void TheEdgesArrowAfterTheRoomMenuLeavesTheRoomScrollable() {
		// mapSelect makes the room menu button usable.
		Enter("room01", "MapFlag_on,mapSelect");
		Host.Click(Find("scrollLeftBtn"));
		Host.Run(1.1f);
		// Opening and closing the room menu while at the left edge must not leave the cover on or
		// block the arrows; the tap on mirrorA proves objects still take taps.
		Host.Click(Find("selectRoomBtn"));
		Host.Click(Find("selectRoomBtn"));
		Host.Click(Find("scrollLeftBtn"));
		Host.Run(1.1f);
		Assert.False(Game.cover.activeSelf);
		Assert.True(Host.Click(Find("scrollRightBtn")));
		Host.Run(1.1f);
		Tap("mirrorA");
		Assert.True(Game.checkMapEventFlag("01_mirrorATch"));
	}

	[Fact]
	public void NoScrollingDuringEventsSubRoomsHintsOrTheItemView() {
		// item_key1 puts an item in ItemBox0, which the long press at the end needs.
		Enter("room03", "MapFlag_on,03_firstAtc", "ItemGet,item_key1");
		// Start leaves the event running instead of playing it, so the check runs while it is in
		// progress.
		Start("Text_on,看。");
		Host.Frames(2);
		Assert.Null(Find("scrollLeftBtn"));
		Play.Event();
		Run("subroom_on,subA");
		Assert.Null(Find("scrollLeftBtn"));
		Host.Click(Find("subClose"));
		Host.Run(1.1f);
		Assert.NotNull(Find("scrollLeftBtn"));
		Host.Click(Find("hintBtn"));
		Host.Frames(2);
		Assert.Null(Find("scrollLeftBtn"));
		Host.Click(Find("closeHintBtn"));
		Host.Run(1.1f);
		Assert.NotNull(Find("scrollLeftBtn"));
		LongPress(Find("ItemBox0"));
		Assert.Null(Find("scrollLeftBtn"));
		Host.Click(Find("ItemProperty").transform.FindChild("close").gameObject);
		Host.Run(1.3f);
		Assert.NotNull(Find("scrollLeftBtn"));
	}

	[Fact]
	public void RoomMenuListsTheOpenedRoomsAndLoadsThePick() {
		NewGame();
		// The room menu button stays hidden right after a new game.
		Assert.False(Find("selectRoomBtn").renderer.enabled);
		Run("MapFlag_on,01_photoDGet");
		// With 01_photoDGet set, fenceA starts the event after which the menu button takes a tap.
		Tap("fenceA");
		Assert.True(Host.Click(Find("selectRoomBtn")));
		Host.Frame();
		// Host.Texts holds the labels the menu draws; room02's name is listed and room03's is not
		// yet.
		Assert.Contains("民舍外观", Host.Texts);
		Assert.DoesNotContain("民舍(内院)", Host.Texts);
		Assert.Null(Find("selectOK"));
		// Taps 10 px inside the first row's rect; selectOK exists only after a row is picked.
		Host.ClickGUI(10, Get<BackControl>("BackControl").selectRect[0].y + 10);
		Host.Click(Find("selectOK"));
		Host.Run(1.2f);
		Assert.NotNull(Find("room02"));
	}

	[Fact]
	public void RoomMenuClosesOnASecondTapAndListsNothingInPartsCAndD() {
		// room01_go and room03_go open those rooms, so from room02 the menu lists their two names.
		Enter("room02", "MapFlag_on,mapSelect", "MapFlag_on,room01_go", "MapFlag_on,room03_go");
		Host.Click(Find("selectRoomBtn"));
		Assert.Equal(new[] { "小巷", "民舍(内院)" }, Host.Texts);
		Host.Click(Find("selectRoomBtn"));
		// A second tap on the button closes the menu, removing its labels and the roomSelect
		// object.
		Assert.Empty(Host.Texts);
		Assert.Null(Find("roomSelect"));
		// In part D the menu still opens but lists no room.
		Run("ChangePart,D");
		Host.Click(Find("selectRoomBtn"));
		Assert.NotNull(Find("roomSelect"));
		Assert.Empty(Host.Texts);
	}

	[Fact]
	public void SubRoomsOpenAndCloseWithTheirClipsAndSubBGoesBackToSubA() {
		Enter("room03", "MapFlag_on,03_firstAtc");
		Run("subroom_on,subA");
		Assert.Equal("subA_in", Anim("subA").stateName);
		Assert.True(Game.isSubRoom);
		// Opening subB over subA and closing it returns to subA, so isSubRoom stays true until
		// subA closes.
		Run("subroom_on,subB");
		Host.Click(Find("subClose"));
		Assert.Equal("subB_out", Anim("subB").stateName);
		Host.Run(1.2f);
		Assert.Null(Find("subB"));
		Assert.NotNull(Find("subA"));
		Assert.True(Game.isSubRoom);
		Host.Click(Find("subClose"));
		Assert.Equal("subA_out", Anim("subA").stateName);
		Host.Run(1.1f);
		Assert.Null(Find("subA"));
		Assert.False(Game.isSubRoom);
		// subroom_off inside an event closes the sub-room as the close button does.
		Run("subroom_on,subC", "subroom_off,subC");
		Host.Run(1.1f);
		Assert.Null(Find("subC"));
		Assert.False(Game.isSubRoom);
	}

	[Fact]
	public void ItemsFillTheBoxesSelectOpenTheirViewAndCombine() {
		Enter("room04", "ItemGet,item_penchi", "ItemGet,item_machiboxC", "ItemGet,item_machibow");
		// The boxes hold the three items in an order that is not the order the ItemGet lines gave
		// them; ItemBox3 does not exist while only three items are held.
		Assert.Equal(new[] { "item_machibow", "item_machiboxC", "item_penchi" }, new[] { 0, 1, 2 }.Select(i => Items.reItenName("ItemBox" + i)));
		Assert.Null(Find("ItemBox3"));
		// One tap selects the item and starts itemSelectAnime; a second tap clears the selection.
		Host.Click(Find("ItemBox2"));
		Assert.True(Game.checkItemUsed("item_penchi"));
		Assert.Equal("itemSelectAnime", Anim("ItemBox2").stateName);
		Host.Click(Find("ItemBox2"));
		Assert.False(Game.checkItemUsed("item_penchi"));
		LongPress(Find("ItemBox2"));
		Assert.Equal("一把钳子，可以剪断房间里的电\n线和铁丝。", Get<GUIText>("itemText").text);
		Assert.Equal("large9", Get<SpriteRenderer>("ItemIconLarge").sprite.name);
		Assert.Equal("plate9", Get<SpriteRenderer>("ItemName").sprite.name);
		// While the view is open, two objects carry the itemDrag tag; closing removes them at
		// once, and ItemProperty itself is gone after 1.3 s.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("itemDrag").Length);
		Host.Click(Find("ItemProperty").transform.FindChild("close").gameObject);
		Assert.Empty(GameObject.FindGameObjectsWithTag("itemDrag"));
		Host.Run(1.3f);
		Assert.Null(Find("ItemProperty"));

		LongPress(Find("ItemBox1"));
		// Tapping the closed matchbox's large icon starts an event that replaces item_machiboxC
		// with item_machiboxO and closes the view.
		Host.Click(Find("ItemIconLarge"));
		Host.Run(1.3f);
		Play.Event();
		Assert.True(Items.checkItemPoss("item_machiboxO"));
		Assert.False(Items.checkItemPoss("item_machiboxC"));
		Assert.Null(Find("ItemProperty"));

		LongPress(Box("item_machiboxO"));
		// Each box has a "_drag" object; dropping machibow's onto the open box's large icon
		// combines them, and the event sets 04_holeWatch.
		Host.Press(Find(Box("item_machibow").name + "_drag"));
		Host.DragTo(Camera.main.WorldToScreenPoint(Find("ItemIconLarge").transform.position));
		Host.Release();
		Host.Run(1.3f);
		Play.Event();
		Assert.True(Game.checkMapEventFlag("04_holeWatch"));

		// Four more items fill all six boxes.
		Run("ItemGet,item_photoD", "ItemGet,item_photoC", "ItemGet,item_memoO", "ItemGet,item_key1");
		Assert.Equal("item_machibow item_photoD item_photoC item_memoO item_key1 item_machiboxO",
			string.Join(" ", Enumerable.Range(0, 6).Select(i => Items.reItenName("ItemBox" + i))));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HintButtonShowsTheStageHintAndATapOnItOrItsButtonCloses() {
		Enter("room05");
		// One A press moves room05 to its food stage, whose hint text is checked.
		Host.Key(KeyCode.A);
		// The hint is closed once by a tap on its panel and once by its close button.
		foreach (string close in new[] { "HintManager", "closeHintBtn" }) {
			Host.Click(Find("hintBtn"));
			Host.Frames(2);
			Assert.True(Game.isHint && Game.cover.activeSelf);
			Assert.Equal("选对食物。", Get<GUIText>("hintText").text);
			Host.Click(Find("hintBtn"));
			Host.Frames(2);
			Host.Click(Find(close));
			Assert.Equal("activeOff", Anim("HintManager").stateName);
			Host.Run(1.1f);
			Assert.Null(Find("HintManager"));
			Assert.False(Game.isHint || Game.cover.activeSelf);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PhoneShowsTheChatOutsideEventsAndCloses() {
		NewGame();
		LineManager lm = Get<LineManager>("LineManager");
		// With an event running, the phone tap opens nothing.
		Start("Text_on,看。");
		Host.Click(Find("smahoBtn"));
		Host.Run(1.2f);
		Assert.False(lm.isLine);
		Play.Event();
		Host.Click(Find("smahoBtn"));
		// Outside events the phone plays SE[9] on the first SE source and shows the chat.
		Assert.Same(Sound.SE[9], Sound.SEsources[0].clip);
		Host.Run(1.2f);
		Assert.Equal(new[] { "在吗？", "我在。", "马上过来。" }, Host.Texts);
		// Each chat line's side is told by comparing its speaker with cName.
		Assert.Equal(new[] { true, false, true }, lm.lineData.Take(3).Select(d => d.who == lm.cName));
		// isHint is also true while the phone is open, and cleared when it closes.
		Assert.True(Game.isHint);
		Host.Click(Find("LINE").transform.FindChild("close").gameObject);
		Assert.Empty(Host.Texts);
		Host.Run(1.2f);
		Assert.Null(Find("LINE"));
		Assert.False(Game.isHint);
	}

	[Fact]
	public void SaveWritesTheRoomAndRefusesInRoom05() {
		NewGame();
		string save = Path.Combine(dataPath, "saveData.txt");
		// Deleting the file first shows that this tap is what writes it.
		File.Delete(save);
		Tap("gsaveBtn");
		Assert.Contains("SceneRoom,room01", SaveFile);
		Assert.Contains("EventStart,0", SaveFile);
		Load("room05");
		File.Delete(save);
		Host.Run(1f);
		// In room05 the save button still takes the tap but plays SE[3], shows its refusal and
		// writes no file.
		Assert.True(Host.Click(Find("gsaveBtn")));
		Assert.Same(Sound.SE[3], Sound.SEsources[0].clip);
		Play.Event(s => Assert.Equal("message: 这里不能保存。", s));
		Assert.False(File.Exists(save));
	}

	[Fact]
	public void HomeGoesToTheTitleAfterTheFadeWithoutTheManagers() {
		NewGame();
		Host.Click(Find("homeBtn"));
		// Home starts the BGM fade; the managers still exist 1.45 s later and are gone by 1.55 s,
		// with the title and BGM[0] in their place.
		Assert.True(Sound.isFeadOutBGM);
		Host.Run(1.45f);
		Assert.NotNull(Find("GameManager"));
		Host.Run(0.1f);
		Assert.True(new[] { "BackControl", "CharaManager", "GameManager", "ItemManager", "LineManager", "MessageManager" }.All(n => Find(n) == null));
		Assert.NotNull(Find("startBtn"));
		Assert.Same(Sound.BGM[0], Sound.BGMsource.clip);
	}

	[Fact]
	public void BackKeyInPlayPausesOnTheAdAndItsCustomCloseGoesToTheTitle() {
		NewGame();
		GameObject menu = Find("menuG");
		// PauseAndClose checks interstitial spot 1 on menuG and leaves a second Escape pressed.
		PauseAndClose(menu, 1);
		// The custom close, unlike the plain close, leaves play for the title.
		menu.SendMessage("AdfurikunIntersAdCustomClose");
		Host.Run(1.3f);
		Assert.Null(Find("GameManager"));
		Assert.NotNull(Find("startBtn"));
		Host.Click(Find("continuedBtn"));
		// Continue from the title brings the music back at full volume.
		Host.Run(4.5f);
		AssertMusic();
	}
}
