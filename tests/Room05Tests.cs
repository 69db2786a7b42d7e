/*
 * Tests room05, where ten doors open one after another, each behind its own small puzzle. Stage
 * enters the room and presses A once per door to jump to the door under test; solve holds, by
 * stage, the actions that open that door; Open reads room05_manager.reDoorOpen. Touch fails on any
 * tap the object does not take.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Room05Tests : GameTest
{
	static bool Open { get { return Get<room05_manager>("room05").reDoorOpen(); } }

	static void Touch(params string[] names) {
		foreach (string name in names) Assert.True(Host.Click(Find(name)), name);
	}

	static void Stage(int stage) {
		Enter("room05");
		for (int i = 0; i < stage; i++) Host.Key(KeyCode.A);
		Host.Frame();
	}

	static void Lamps() {
		// touchCnt is 0 only on the first use, which needs the longer path through obj_lamp2;
		// after either path the door stays shut until one more switch tap.
		string[] steps = Get<ev_act5switch>("switch").touchCnt == 0 ? new[] { "switch", "obj_lamp2", "switch", "obj_lamp0", "switch" } : new[] { "switch", "obj_lamp0", "switch" };
		Touch(steps);
		Assert.False(Open);
		Touch("switch");
	}

	/// <summary>
	/// The first tap on the cable only looks at it; the pliers come from the penchi event, and only
	/// with item_penchi selected does the last tap cut.
	/// </summary>
	static void Cut(string cable) {
		Touch(cable);
		Play.Event();
		Touch("penchi");
		Play.Event();
		Select("item_penchi");
		Touch(cable);
	}

	/// <summary>
	/// Entry n opens door n; entry 0 is empty because the first door opens on its first tap.
	/// </summary>
	static readonly System.Action[] solve = {
		() => { },
		() => Touch("foodA"),
		() => { Touch("keyB"); Find("keyB").SendMessage("setAnimeOff"); },
		Lamps,
		() => Touch("obj_panel0", "obj_panel1", "obj_panel2", "obj_panel2"),
		() => Touch("obj_kaiga3", "obj_kaiga0", "obj_kaiga5"),
		() => Touch("obj_kanji2", "obj_kanji1", "obj_kanji3"),
		() => Touch(new[] { 1, 1, 4, 5, 1, 0, 2, 3 }.Select(i => "obj_arrow" + i).ToArray()),
		() => Touch(new[] { 2, 1, 3, 4, 5, 0 }.Select(i => "obj_color" + i).ToArray()),
		() => { Cut("blue"); Play.Event(); Find("blue").SendMessage("setAnimeOff"); Host.Run(4.5f); },
	};

	[Fact]
	public void TheTenDoorsOpenStageByStageToTheExit() {
		Enter("room05");
		Touch("art");
		var said = new List<string>();
		for (int stage = 0; stage < 10; stage++) {
			// At each stage only the door of that stage exists, named door_a through door_j.
			for (int i = 0; i < 10; i++) Assert.Equal(i == stage, Find("door_" + (char)('a' + i)) != null);
			Host.Click(Find("doors"));
			Assert.Equal(stage == 0, Get<Animator>("doors").stateName == "doorOpen");
			solve[stage]();
			Assert.True(Open, "stage " + stage);
			Host.Click(Find("doors"));
			Assert.Equal("doorOpen", Get<Animator>("doors").stateName);
			Find("doors").SendMessage("setAnimeOff");
			Host.Click(Find("exit"));
			Host.Run(1.05f);
			// Each exit tap plays an event whose message is kept for the final check.
			Play.Event(said.Add);
		}
		string data = Scenes.Text("Mobj_dbase").text;
		// The expected messages are the Text_on lines under [door5_01] to [door5_09] and then
		// [exit_10] in Mobj_dbase; stage 0 expects the text under [door5_01].
		Assert.Equal(Enumerable.Range(1, 9).Select(n => "door5_0" + n).Append("exit_10")
			.Select(c => "message: " + Regex.Match(data, "\\[" + c + "\\]\nText_on,(.*)\n").Groups[1].Value), said);
		Assert.Null(Find("doors"));
		Assert.NotNull(Find("room06"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FoodsAndTheKeyOpenOrCloseTheDoor() {
		Stage(1);
		Host.Click(Find("doors"));
		// Before the foods are solved, a tap on the doors plays setdoor and SE[8].
		Assert.Equal("setdoor", Get<Animator>("doors").stateName);
		Assert.Same(Sound.SE[8], Sound.SEsources[0].clip);
		Touch("foodB");
		Find("foodB").SendMessage("setPhotoB2");
		Assert.True(Find("obj_photoB2").renderer.enabled);
		Touch("foodA");
		Assert.True(Open);
		// A wrong food shuts a door that was already open.
		Touch("foodC");
		Assert.False(Open);
		Host.Key(KeyCode.A);
		Host.Frame();
		// The key opens nothing until its clip ends.
		Touch("keyB");
		Assert.False(Open);
		Find("keyB").SendMessage("setAnimeOff");
		Assert.True(Open);
	}

	[Fact]
	public void LampsOpenWhenTheSwitchHasLitAllThree() {
		Stage(3);
		Lamps();
		Assert.True(Open);
		// A further switch tap after the lamps are lit shuts the door again.
		Touch("switch");
		Assert.False(Open);
	}

	[Fact]
	public void PanelsTurnTheirLinkedPanelsAndOpenAt012() {
		Stage(4);
		Touch("obj_panel0");
		// Touching panel0 also turns panel2.
		Assert.Equal("panel2 panel1 panel2", string.Join(" ", new[] { 0, 1, 2 }.Select(i => Get<SpriteRenderer>("obj_panel" + i).sprite.name)));
		Touch("obj_panel1", "obj_panel2");
		Assert.False(Open);
		Touch("obj_panel2");
		Assert.True(Open);
	}

	[Fact]
	public void PaintingsOpenOnlyInTheirOrderAndAWrongOrderUncoversThem() {
		Stage(5);
		Touch("obj_kaiga0", "obj_kaiga3", "obj_kaiga5");
		Assert.False(Open);
		// After a wrong order every painting is hidden again yet still takes taps.
		Assert.True(Enumerable.Range(0, 6).All(i => !Find("obj_kaiga" + i).renderer.enabled && Find("obj_kaiga" + i).collider2D.enabled));
		Touch("obj_kaiga3", "obj_kaiga0", "obj_kaiga5");
		Assert.True(Open);
		Assert.Equal("doorOpen", Get<Animator>("doors").stateName);
	}

	[Fact]
	public void SymbolsOpenAsASetAndTheOtherSetMovesTheShelf() {
		Stage(6);
		Touch("obj_kanji0", "obj_kanji4", "obj_kanji5");
		// The first set moves the shelf to obj_kanji5's x and removes the three symbols; only the
		// other set opens the door.
		Assert.Equal(Find("door_g").transform.FindChild("obj_kanji5").position.x, Find("obj_tana").transform.position.x);
		Assert.True(new[] { 0, 4, 5 }.All(i => Find("obj_kanji" + i) == null));
		Assert.False(Open);
		Touch("obj_kanji3", "obj_kanji1", "obj_kanji2");
		Assert.True(Open);
	}

	[Fact]
	public void ArrowsOpenAt716253WithTheMovesLeftCounted() {
		Stage(7);
		// The two counter sprites go from cnt3/cnt0 before solve[7] to cnt2/cnt2 after its eight
		// taps.
		Assert.Equal("cnt3 cnt0", Get<SpriteRenderer>("cnt1").sprite.name + " " + Get<SpriteRenderer>("cnt0").sprite.name);
		solve[7]();
		Assert.True(Open);
		Assert.Equal("cnt2 cnt2", Get<SpriteRenderer>("cnt1").sprite.name + " " + Get<SpriteRenderer>("cnt0").sprite.name);
		// One more arrow tap after the solution shuts the door.
		Touch("obj_arrow0");
		Assert.False(Open);
	}

	[Fact]
	public void ColoursOpenOnlyInTheirOrder() {
		Stage(8);
		Touch(new[] { 1, 2, 3, 4, 5, 0 }.Select(i => "obj_color" + i).ToArray());
		Assert.False(Open);
		// After a wrong order the first colour still takes taps, so the right order can follow.
		Assert.True(Find("obj_color1").collider2D.enabled);
		solve[8]();
		Assert.True(Open);
	}

	[Fact]
	public void CablesWantTheLookAndThePliersAndTheRedOneEndsTheGame() {
		Stage(9);
		var said = new List<string>();
		Touch("red");
		Play.Event(said.Add);
		Touch("red");
		Play.Event(said.Add);
		// The first tap only looks, and without the pliers the second refuses.
		Assert.Equal(new[] { "message: 红线和蓝线。", "message: 需要工具才能剪。" }, said);
		Touch("penchi");
		Play.Event();
		Select("item_penchi");
		Touch("red");
		Play.Event(said.Add);
		Assert.NotNull(Find("startBtn"));
		// Cutting red ends at the title with a save that points back to room05.
		Assert.Contains("SceneRoom,room05", SaveFile);
	}

	[Fact]
	public void AfterTheRedCablesGameOverAContinueCutsTheBlueOne() {
		Stage(9);
		Cut("red");
		Play.Event();
		Continue();
		// Continue comes back to room05 before the cable stage, so nine A presses return to it;
		// the pliers are still held.
		for (int i = 0; i < 9; i++) Host.Key(KeyCode.A);
		Host.Frame();
		Select("item_penchi");
		Touch("blue");
		Assert.True(Get<Animator>("blue").enabled);
		Play.Event();
		Find("blue").SendMessage("setAnimeOff");
		Host.Run(4.5f);
		Assert.Equal("doorOpen", Get<Animator>("doors").stateName);
	}
}
