/*
 * Checks the gallery. Clearing the game writes the unlocked icons to init.txt and resets the save;
 * the gallery scene then enables only the unlocked icons and steps through their pictures on taps.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GalleryTests : GameTest
{
	[Fact]
	public void GameClearUnlocksTheGalleryAndResetsTheSave() {
		NewGame();
		string firstRun = SaveFile;
		Run("MapFlag_on,photoA1", "MapFlag_on,photoB2", "MapFlag_on,03_scissorsGet", "MapFlag_on,07_panel0Fin");
		Start("GameClear");
		Host.Frames(3);
		// photoA1 and photoB2 appear as g4icon1_1 and g4icon2_2 while g4icon1_2 stays 0, and
		// ending icons 3 and 4 are both set.
		Assert.Matches("game_ending,1\n(.*\n)*g4icon1_1,1\ng4icon1_2,0\n(.*\n)*g4icon2_2,1\n(.*\n)*enicon3,1\nenicon4,1\n", InitFile);
		// After the clear, the save equals a new game's save without its check lines.
		Assert.Equal(firstRun.Replace("check\n", ""), SaveFile);
		Assert.True(Find("galleryBtn").renderer.enabled);

		Host.Click(Find("galleryBtn"));
		Host.Run(1.3f);
		Assert.True(Find("g4icon1_1").collider2D.enabled);
		Assert.Equal("g4icon2_2", Find("g4icon2_2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Find("g4icon1_2").collider2D.enabled);
		Assert.True(Find("enicon4").collider2D.enabled);
		// With one photo of the first set unlocked, its check opens the notice dialog; with all
		// four, as in the last test, it opens the view.
		Host.Click(Find("y1ViewCheck"));
		Assert.NotNull(Find("dialog_bg"));
		Assert.Contains("游戏中\n有4张隐藏照片\n敬请期待。\n       ", Host.Texts);
		Host.Click(Find("dialog_bg"));
		Assert.Null(Find("dialog_bg"));
		Host.Click(Find("GalleryBack"));
		Host.Run(1.3f);
		Assert.NotNull(Find("startBtn"));
	}

	[Fact]
	public void TheWallPhotoIsTheSecondSetsFirstHiddenPhoto() {
		Enter("room06", "ItemGet,item_photoC", "MapFlag_on,photoB2", "MapFlag_on,photoB3", "MapFlag_on,photoB4");
		Select("item_photoC");
		Tap("syasin");
		Start("GameClear");
		Host.Frames(3);
		Host.Click(Find("galleryBtn"));
		Host.Run(1.3f);
		Host.Click(Find("y2ViewCheck"));
		// Setting photo C on the wall, with photoB2 to photoB4 set, makes the second set's view
		// show yCG[4].
		Assert.Same(Get<GalleryViews>("view").yCG[4], Get<SpriteRenderer>("view").sprite);
	}

	[Fact]
	public void EachEndingIconOpensItsPairPagesOnceAndCloses() {
		File.WriteAllText(Path.Combine(dataPath, "init.txt"), "[game_ending]\ngame_ending,1\n\n[gallery]\n" +
			"g4icon1_1,1\ng4icon1_2,1\ng4icon1_3,1\ng4icon1_4,1\ng4icon2_1,1\nenicon1,1\nenicon2,1\nenicon3,1\nenicon4,1\n");
		Load("titlemenu");
		Load("gallery");
		GameObject view = Find("view");
		GalleryViews views = view.GetComponent<GalleryViews>();
		for (int pair = 0; pair < 4; pair++) {
			// Ending icon n shows eCG[2n-2]; one tap turns to eCG[2n-1], and the next closes the
			// view and hides its cover.
			Host.Click(Find("enicon" + (pair + 1)));
			Assert.True(view.transform.FindChild("cover").gameObject.activeSelf);
			Assert.Same(views.eCG[pair * 2], view.GetComponent<SpriteRenderer>().sprite);
			Host.Run(1f);
			Host.Click(view);
			Host.Run(1f);
			Assert.Same(views.eCG[pair * 2 + 1], view.GetComponent<SpriteRenderer>().sprite);
			Host.Click(view);
			Host.Run(1f);
			Assert.False(view.collider2D.enabled);
			Assert.False(view.transform.FindChild("cover").gameObject.activeSelf);
		}
		Assert.Empty(Host.Errors);

		// Only g4icon2_1 of the second set is unlocked, so its check gives the notice.
		Host.Click(Find("y2ViewCheck"));
		Assert.NotNull(Find("dialog_bg"));
		Host.Click(Find("dialog_bg"));
		Host.Click(Find("y1ViewCheck"));
		Assert.Same(views.yCG[0], view.GetComponent<SpriteRenderer>().sprite);
		// The first set's four photos follow one tap apart, and the tap after the last closes the
		// view.
		for (int i = 1; i < 4; i++) {
			Host.Run(1f);
			Host.Click(view);
			Host.Run(1f);
			Assert.Same(views.yCG[i], view.GetComponent<SpriteRenderer>().sprite);
		}
		Host.Click(view);
		Host.Run(1f);
		Assert.False(view.collider2D.enabled);
	}
}
