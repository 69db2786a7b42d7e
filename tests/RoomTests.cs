/*
 * Checks that each examinable object starts the event its flags and selected item should pick.
 * Said taps an object, plays the event and returns its first line. examine lists, per row, the
 * room, the object, the event label and the flags or items to set; the expected line is read from
 * the event databases by label, so the checks follow the data and not hard-coded text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RoomTests : GameTest
{
	/// <summary>
	/// Returns null when the event says nothing, which the callers meet with ?.
	/// </summary>
	static string Said(string name) {
		var said = new List<string>();
		Assert.True(Host.Click(Find(name)), name + " took no tap");
		Play.Event(said.Add);
		return said.FirstOrDefault();
	}

	[Fact]
	public void ExaminingPicksTheNextEventAsTheEventsSetTheFlags() {
		NewGame();
		Assert.Equal("dialog: 水沟里有一根火柴。", Said("mizo"));
		Assert.True(Items.checkItemPoss("item_machibow"));
		// mirrorA is tapped while mizo's second event is running, so that tap does nothing and
		// 01_mirrorATch stays unset.
		Host.Click(Find("mizo"));
		Host.Click(Find("mirrorA"));
		Play.Event();
		Assert.False(Game.checkMapEventFlag("01_mirrorATch"));
		Assert.True(Items.checkItemPoss("item_photoD"));
		Assert.Equal("message: 水沟里没有别的了。", Said("mizo"));
		Assert.Equal("item_photoD", Items.reItenName("ItemBox1"));
		Assert.Empty(Host.Errors);
	}

	// room | object | the event it starts | the flags set before, and item_* selected
	static readonly string[] examine = {
		"room01|mirrorB|mirrorB_0|", "room01|roadlabel|roadlabel_1|01_roadTch", "room01|fenceA|fenceA_00|",
		"room01|fenceA|fenceA_0|01_photoDGet", "room01|fenceA|fenceA_1|01_fenceATch 01_photoDGet", "room01|fenceB|fenceB_0|",
		"room01|fenceB|fenceB_1|01_fenceATch", "room01|obj_photoA1|photoA1_0|",
		"room02|door|door_0|", "room02|door|door_1|02_doorTch", "room02|door|event03|02_doorTch item_key1",
		"room02|garage|garage_1|02_garageTch", "room02|garage|garage_2|item_key1", "room02|uraguti|uraguti_0|",
		"room02|uraguti|uraguti_1|02_window1Tch", "room02|uraguti|uraguti_2|02_window1Tch 02_uragutiTch",
		"room02|window1f|window1f_0|", "room02|obj_photoA2|photoA2_0|", "room02|obj_photoA2|photoA2_1|photoA2",
		"room03|eacon|eacon_1|03_eaconTch", "room03|puddle|puddle_0|", "room03|puddle|puddle_1|item_photoD",
		"room03|puddle|puddle_2|item_photoD item_photoC", "room03|button|button_0|", "room03|button|button_1|03_koushiTch",
		"room03|button|button_2|03_buttonTch", "room03|button|button_3|03_buttonTch 03_buttonClr", "room03|paipu|paipu_0|",
		"room03|paipu|paipu_1|03_key1Get", "room03|shoesafter|shoesafter_0|", "room03|obj_tuukikou|tuukikou_0|",
		"room03|obj_tuukikou|tuukikou_1|03_buttonTch", "room03|obj_tuukikou|tuukikou_2|03_koushiTch",
		"room03|obj_tuukikou|tuukikou_3|03_koushiTch 03_buttonTch",
		"room04|bowl|bowl_0|", "room04|doorAB|fakedoorAB_0|", "room04|doorAB|fakedoorAB_1|item_key2", "room04|doorC|fakedoorC_0|",
		"room04|floor|breakfloor_1|04_floorTch", "room04|hitdoor|hitdoor_0|", "room04|hitdoor|hitdoor_1|item_key2",
		"room04|plant|plant_0|", "room04|key2|matchboxhole_0|", "room04|matchbox|bowlmatch_0|",
		"room04|matchbox|bowlmatch_1|04_matchBGet", "room04|matchbox|bowlmatch_2|04_matchBGet 04_holeWatch",
		"room06|danbo0|danbo0_0|", "room06|danbo0|danbo0_1|06_danbo1Del", "room06|danbo1|danbo1_0|",
		"room06|danbo1|danbo1_1|06_danbo2Del", "room06|danbo1|danbo1_2|06_danbo2Del 06_danbo1Tch", "room06|danbo2|danbo2_0|",
		"room06|danbo2|danbo2_1|06_danbo2Tch", "room06|exit|exitwall_0|", "room06|exit|exitwall_1|06_exitOpen",
		"room06|heya|heya_1|06_roomTch", "room06|kanji|room06subA_0|", "room06|obj_kabepanel|kabepanel_0|",
		"room06|syasin|syasin_0|", "room06|syasin|syasin_1|item_photoC", "room06|obj_photoA4|photoA4_0|06_danbo1Del 06_danbo2Del",
		"room07|lastdoor|lastdoor_00|", "room07|lastdoor|lastdoor_0|tutoFlag",
		"room07|lastdoor|lastdoor_1|07_panel0Open 07_panel1Open 07_panel2Open 07_panel3Fin",
		"room07|lastdoor|lastdoor_2|07_panel0Open 07_panel1Open 07_panel2Open 07_panel3Fin 07_lastdoorTch",
		"room07|panel0|panel0_0|", "room07|panel1|panel1_1|07_panel1Open", "room07|panel2|panel2_0|", "room07|panel3|panel3_1|07_panel3Open",
	};

	[Fact]
	public void EachObjectStartsTheEventThatItsFlagsAndTheSelectedItemPick() {
		// Both databases are joined so a label is found in either one.
		string data = Scenes.Text("Mobj_dbase").text + Scenes.Text("Event_dbase").text;
		foreach (string row in examine) {
			string[] f = row.Split('|');
			string[] set = f[3].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Each row starts on a clean host, because one fact runs every row.
			Host.Reset();
			// 03_firstAtc is always set so room03's first event does not take the tap; item_*
			// entries become ItemGet lines and everything else becomes MapFlag_on lines.
			Enter(f[0], set.Select(s => (s.StartsWith("item_") ? "ItemGet," : "MapFlag_on,") + s).Append("MapFlag_on,03_firstAtc").ToArray());
			foreach (string item in set.Where(s => s.StartsWith("item_"))) Select(item);
			// Finds the label's line, skips lines lazily up to the first Text_on, Dialog_on or
			// Talk_on, and takes its text up to the next comma or line end; for fenceA_0 that is
			// the first such line under [fenceA_0].
			string text = Regex.Match(data, "\n\\[" + f[2] + "\\]\n(.*\n)*?(Text_on|Dialog_on|Talk_on),([^,\n]*)").Groups[3].Value;
			// Said's line starts with the line's kind, so only the part after ": " is compared.
			Assert.True(Said(f[1])?.EndsWith(": " + text), row);
			Assert.True(Host.Errors.Count == 0, row + string.Join("\n", Host.Errors));
		}
	}
}
