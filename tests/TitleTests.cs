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
		Host.Click(Find("startBtn"));
		Assert.True(Get<SoundManager>("SoundManager").isFeadOutBGM);
		Play.Event(null, () => Find("room01") != null);

		string save = SaveFile;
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
			Assert.True(query.All(c => c < 128 && c != ' ' && c != '/'), query);
			Assert.Equal(text, HttpUtility.UrlDecode(query));
		}
	}
}
