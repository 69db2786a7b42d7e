/*
 * Checks the text databases against the script source. Every event code that the scripts in src/
 * pass to setObjEvent or eventSetting, or assign to evCode, must have a well-formed block in the
 * object or event database. Every jump and choice target must name an event block, every item
 * taken or dropped must have an entry in the item table, and each room must have its hint keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class DataTests : GameTest
{
	/// <summary>
	/// Walks up from the test output folder until it reaches the one holding src/GameManager.cs,
	/// then joins every .cs file in src into one text.
	/// </summary>
	static string Source() {
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "src", "GameManager.cs"))) dir = Path.GetDirectoryName(dir);
		return string.Join("\n", Directory.GetFiles(Path.Combine(dir, "src"), "*.cs").Select(File.ReadAllText));
	}

	static string[] Blocks(string text) {
		return text.Split('\n').Where(l => l.StartsWith("[")).Select(l => l.Trim('[', ']')).ToArray();
	}

	[Fact]
	public void EveryCodeTheScriptsStartHasItsBlockAndEveryNameItsEntry() {
		Enter("room01");
		string events = Game.Event_dbase.text, objects = Game.Mobj_dbase.text, src = Source();
		// All the splitting and matching below use \n alone, so a carriage return would keep block
		// headers from being found.
		Assert.DoesNotContain("\r", events + objects);
		// The codes come from three places: setObjEvent or eventSetting calls with a literal
		// argument, evCode assignments (taken as object events), and door5_01 to door5_09, built
		// here with two-digit numbers.
		var calls = Regex.Matches(src, "(setObjEvent|eventSetting) ?\\(\"([^\"]+)\"\\)").Select(m => (m.Groups[1].Value, m.Groups[2].Value))
			.Concat(Regex.Matches(src, "evCode = \"([^\"]+)\"").Select(m => ("setObjEvent", m.Groups[1].Value)))
			.Concat(Enumerable.Range(1, 9).Select(n => ("setObjEvent", "door5_" + n.ToString("00")))).ToList();
		Assert.True(calls.Count > 120);
		foreach (var (call, code) in calls) {
			string file = call == "eventSetting" ? events : objects;
			int at = file.IndexOf("\n[" + code + "]\n");
			Assert.True(at >= 0, code + " has no block");
			// A block runs from its header to the first End line, and every line in between must
			// have at least three characters and must not start with [. For example, header
			// [event01], then Wait,1, then End passes, while a blank line inside the block fails.
			Assert.Matches("^\n\\[[^\\]]+\\]\n([^\\[\n][^\n]{2,}\n)*?End\n", file.Substring(at));
		}
		var lines = (events + objects).Split('\n');
		// An EventGo line's second field and a sel line's fourth field must each name a block in
		// the event database.
		foreach (string target in lines.Where(l => l.StartsWith("EventGo,")).Select(l => l.Split(',')[1])
			.Concat(lines.Where(l => l.StartsWith("sel,")).Select(l => l.Split(',')[3]))) {
			Assert.Contains(target, Blocks(events));
		}
		foreach (string item in lines.Where(l => l.StartsWith("ItemGet,") || l.StartsWith("ItemDrop")).Select(l => l.Split(',')[1])) {
			Assert.True(Items.itemPoss.ContainsKey(item), item);
		}
		Assert.Equal(Scenes.itemNames.OrderBy(n => n), Items.itemPoss.Keys.OrderBy(n => n));

		string hints = Scenes.Text("Hint_dbase").text;
		var keys = new[] { ("room01", 3), ("room02", 1), ("room03", 3), ("room04", 2), ("room05", 10), ("room06", 2), ("room07", 1) }
			.SelectMany(r => Enumerable.Range(0, r.Item2).Select(i => "[" + r.Item1 + "_hint" + i + "]"));
		// A room with count 3, such as room01, needs room01_hint0 to room01_hint2, each followed
		// by a non-empty line that is not a header.
		foreach (string key in keys) Assert.Matches("\n" + Regex.Escape(key) + "\n[^\\[\n]+\n", hints);
	}
}
