/*
 * Exercises the puzzles of rooms 03, 06 and 07: the number locks, the exit dials and the
 * matchstick panels. Turn works a lock's wheels by taps and sends by hand the messages the wheel's
 * clip would send, so a value moves one step per tap. Drag presses an object, moves it to a world
 * point and releases it. Successes are checked through map flags, items, clip names and the
 * messages an event says.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	/// <summary>
	/// Looks the child up under its parent's transform, so the name only has to be unique under
	/// that parent.
	/// </summary>
	static GameObject Child(string parent, string name) { return Find(parent).transform.FindChild(name).gameObject; }

	/// <summary>
	/// Taps each wheel the given number of times; the host sends the clip's events.
	/// </summary>
	static void Turn(string code, string wheel = "lock", string numberEvent = "setNumber") {
		// Digit i of the code is the number of taps given to wheel i; for "5264", wheel0 gets 5,
		// wheel1 2, wheel2 6 and wheel3 4, and a '0' gives no tap.
		for (int i = 0; i < code.Length; i++) {
			for (int n = 0; n < code[i] - '0'; n++) {
				// Each tap must be accepted before the number message and setAnimeOff end that
				// turn.
				Assert.True(Host.Click(Find(wheel + i)));
				Find(wheel + i).SendMessage(numberEvent);
				Find(wheel + i).SendMessage("setAnimeOff");
			}
		}
	}

	[Fact]
	public void Room03LockOpensTheVentOnItsCode() {
		Enter("room03", "MapFlag_on,03_firstAtc", "MapFlag_on,03_koushiTch");
		Run("subroom_on,subA");
		Turn("5264");
		// The vent is still there 0.9 s after the last turn and gone by 1.1 s.
		Host.Run(0.9f);
		Assert.NotNull(Find("obj_tuukikou"));
		Host.Run(0.2f);
		Assert.Null(Find("obj_tuukikou"));
		var said = new List<string>();
		Play.Event(said.Add);
		Assert.Equal(new[] { "dialog: 锁开了，里面有一把剪刀。" }, said);
		Assert.True(Items.checkItemPoss("item_scissors"));
		Host.Run(1.1f);
		Assert.Null(Find("subA"));
	}

	[Fact]
	public void Room03LockWrapsAtNineRefusesAWrongCodeAndAWrongLastTurnCancels() {
		Enter("room03", "MapFlag_on,03_firstAtc");
		Run("subroom_on,subA");
		// One short on wheel3, so the vent stays and every wheel still takes taps.
		Turn("5263");
		Host.Run(1.1f);
		Assert.NotNull(Find("obj_tuukikou"));
		Assert.True(new[] { 0, 1, 2, 3 }.All(i => Find("lock" + i).collider2D.enabled));
		// Trace: wheel3 reaches 4 and the code reads 5264, but Turn("1") moves wheel0 to 6 before
		// any wait, so nothing opens.
		Turn("0001");
		Turn("1");
		Host.Run(1.1f);
		Assert.NotNull(Find("obj_tuukikou"));
		Assert.Equal(6, Get<act03_lock>("lock0").reNumber());
		// Nine taps from 6 wrap past 9: 6 + 9 = 15, giving 5, so the code is right again.
		Turn("9");
		Assert.Equal("digit5", Get<SpriteRenderer>("lock0").sprite.name);
		Host.Run(1.1f);
		Assert.Null(Find("obj_tuukikou"));
		// Opening through the wrap starts the event that sets 03_buttonClr.
		Assert.True(Game.isEvent);
		Play.Event();
		Assert.True(Game.checkMapEventFlag("03_buttonClr"));
	}

	[Fact]
	public void Room06LockOpensTheWallPanelOnItsCode() {
		Enter("room06");
		Run("subroom_on,subA");
		Turn("6475");
		Host.Run(1.1f);
		// The wall panel plays kabedoor and stops taking taps; the event sets 06_exitOpen.
		Assert.Equal("kabedoor", Get<Animator>("obj_kabepanel").stateName);
		Assert.False(Find("obj_kabepanel").collider2D.enabled);
		Play.Event();
		Assert.True(Game.checkMapEventFlag("06_exitOpen"));
		Assert.Null(Find("subA"));
	}

	[Fact]
	public void Room06HintTellsOfTheOpenPanelAfterAContinue() {
		Enter("room06");
		Run("subroom_on,subA");
		Turn("6475");
		Host.Run(1.1f);
		Play.Event();
		// Saving and continuing makes the hint read the restored flags rather than the state the
		// puzzle left behind.
		Tap("gsaveBtn");
		Continue();
		var shown = new HashSet<string>();
		// The hint of the room's state is shown by chance, about one time in two.
		for (int i = 0; i < 30 && !shown.Contains("出口已经打开了。"); i++) {
			Host.Click(Find("hintBtn"));
			Host.Frames(2);
			shown.Add(Get<GUIText>("hintText").text);
			Host.Click(Find("closeHintBtn"));
			Host.Run(1.1f);
		}
		Assert.Contains("出口已经打开了。", shown);
	}

	[Fact]
	public void Room07DialsOpenTheDoorsOnTheirCodeAndTurnOnlyOnceTheClipEnds() {
		Enter("room07");
		Run("subroom_on,subA");
		GameObject dial = Find("number0");
		Host.Click(dial);
		// A tap starts the dial's animator, and a second tap is refused until the clip's messages
		// end the turn.
		Assert.True(dial.GetComponent<Animator>().enabled);
		Assert.False(Host.Click(dial));
		dial.SendMessage("setNumberSprite");
		dial.SendMessage("setAnimeOff");
		// The earlier tap counts too, so number0 is turned seven times in all.
		Turn("6086", "number", "setNumberSprite");
		Host.Run(0.7f);
		// The event begins between 0.7 and 0.9 s after the last turn; the ending then writes
		// game_ending,1 to init.txt.
		Assert.False(Game.isEvent);
		Host.Run(0.2f);
		Assert.True(Game.isEvent);
		Assert.True(Child("room07", "obj_doors").GetComponent<Animator>().enabled);
		Play.Event();
		Assert.Contains("game_ending,1", InitFile);
	}

	static void Drag(GameObject go, Vector3 world) {
		Host.Press(go);
		Host.DragTo(Camera.main.WorldToScreenPoint(world));
		Host.Release();
	}

	[Fact]
	public void MatchPanelsSolveOnceWithinTheirPicksAndPanel3TakesAMatch() {
		Enter("room07", "ItemGet,item_machibow");
		Tap("panel0");
		GameObject bow = Child("subC", "bow0");
		// Dragging the roll child turns the match to 0°; dragging the match to its place then
		// solves the panel.
		Drag(bow.transform.FindChild("roll").gameObject, new Vector3(-1f, 2f, 0f));
		Assert.Equal(0f, bow.transform.eulerAngles.z, 3);
		Drag(bow, new Vector3(-2f, 1.2f, 0f));
		var said = new List<string>();
		Play.Event(said.Add);
		Assert.Equal(new[] { "message: 火柴拼对了！" }, said);
		Assert.True(Game.checkMapEventFlag("07_panel0Open"));
		Host.Run(1.1f);
		Assert.Null(Find("subC"));

		Run("subroom_on,subC");
		// A solved panel reopened starts no event; reset returns the match to (-1, 0, 0) at 90°.
		Assert.False(Game.isEvent);
		Host.Click(Child("subC", "reset"));
		Assert.Equal(new Vector3(-1f, 0f, 0f).ToString(), bow.transform.position.ToString());
		Assert.Equal(90f, bow.transform.eulerAngles.z, 3);
		Drag(bow, new Vector3(0f, 0f, 0f));
		Assert.Equal(0f, bow.transform.position.x, 3);
		Run("subroom_off,subC");
		Host.Run(1.1f);

		Run("subroom_on,subF");
		GameObject bowF = Child("subF", "bow0");
		Drag(bowF, new Vector3(0f, -3f, 0f));
		// A drop on subF lands on a fixed spot: a drag to (0, -3) leaves the match at x = -2.
		Assert.Equal(-2f, bowF.transform.position.x, 3);
		// Nine resets start nothing; the tenth shows the hint.
		for (int i = 0; i < 9; i++) Host.Click(Child("subF", "reset"));
		Assert.False(Game.isEvent);
		Host.Click(Child("subF", "reset"));
		Play.Event(said.Add);
		Assert.Equal("message: 提示：少一根火柴。", said.Last());

		Select("item_machibow");
		// Using the match at machiuse takes it from the items; anserbow appears between 1 and 2.6
		// s later.
		Tap("machiuse");
		Assert.False(Items.checkItemPoss("item_machibow"));
		Host.Run(1f);
		Assert.Null(Find("anserbow"));
		Host.Run(1.6f);
		Drag(Find("anserbow"), new Vector3(2f, 0f, 0f));
		said.Clear();
		Play.Event(said.Add);
		Assert.Equal(new[] { "message: 火柴拼对了！" }, said);
		Assert.True(Game.checkMapEventFlag("07_panel3Fin"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Panel3KeepsTheMatchsPickAfterAContinue() {
		// Saving after the match is placed and continuing must keep anserbow in subF, where it can
		// still solve panel3.
		Enter("room07", "ItemGet,item_machibow");
		Run("subroom_on,subF");
		Select("item_machibow");
		Tap("machiuse");
		Host.Run(2.6f);
		Tap("gsaveBtn");
		Continue();
		Run("subroom_on,subF");
		Drag(Find("anserbow"), new Vector3(2f, 0f, 0f));
		Play.Event();
		Assert.True(Game.checkMapEventFlag("07_panel3Fin"));
	}
}
