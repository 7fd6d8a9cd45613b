/*
 * Plays washing rounds through the pointer helpers and checks the game-over summary, stars, saved
 * values and ads. StartRound gives a round that accepts drags, RunOut ends it, and Saved reads
 * back a stored value or null. Load without StartRound leaves the help screens in front of the
 * drags.
 */
using UnityEngine;
using Xunit;

public class WashingTests : GameTest
{
	[Fact]
	public void FullRoundThroughThePointerWins()
	{
		WashingController washing = WashingScene.StartRound();
		Assert.True(Asked("InterstitialAd.LoadAd " + GamePublic.Admob_ID));
		for (int i = 0; i < 15; i++)
			WashingScene.WashDish();
		Assert.Equal("15", washing.counterLabel.text);
		// All 15 washed dishes are spread over the three containers, with voinuoc_normal shown and
		// voinuoc_wash hidden.
		Assert.Equal(15, washing.DiaContainer.transform.childCount + washing.BattoContainer.transform.childCount + washing.BatnhoContainer.transform.childCount);
		Assert.True(washing.voinuoc_normal.activeSelf && !washing.voinuoc_wash.activeSelf);
		WashingScene.RunOut();
		GameOverController over = Found("UI Root/Camera/Panel/GameOverPrefab(Clone)").GetComponent<GameOverController>();
		// 15 dishes earn 150 with no expenses, so profit, total and best profit are all 150 and
		// one star is lit.
		Assert.Equal(new[] { "150", "0", "150", "150", "150" }, new[] { over.moneyEarner.text, over.expenses.text, over.profit.text, over.totalMoney.text, over.bestProfit.text });
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(over.stars, s => s.activeSelf));
		Assert.Equal(150, GamePublic.getCoins());
		// The round saves bestProfit10, totalStar10 and lastDayUnlock11, and exactly one
		// interstitial plays.
		Assert.Equal(new[] { "150", "1", "True" }, new[] { WashingScene.Saved("bestProfit10"), WashingScene.Saved("totalStar10"), WashingScene.Saved("lastDayUnlock11") });
		Assert.True(Asked("AudioSource.Pause"));
		Assert.Equal(1, AskedCount("AppLovin.ShowInterstitial") + AskedCount("InterstitialAd.Show"));
	}

	[Theory]
	[InlineData(25, 2)]
	[InlineData(35, 3)]
	public void StarsFollowThresholdsAndBestProfitIsKept(int dishes, int stars)
	{
		// The stored best of 1000 outlasts the round's profit. The star count is overwritten (two
		// stars for 25 dishes, three for 35), and lastDayUnlock11 turns from false to true.
		ES2.Save(1000, GamePublic.sceneObjectFile + "?tag=bestProfit10");
		ES2.Save(1, GamePublic.sceneObjectFile + "?tag=totalStar10");
		ES2.Save(false, GamePublic.sceneObjectFile + "?tag=lastDayUnlock11");
		WashingController washing = WashingScene.StartRound();
		washing.currentQuest = dishes;
		WashingScene.RunOut();
		GameOverController over = Found("GameOverPrefab(Clone)").GetComponent<GameOverController>();
		Assert.Equal("1000", over.bestProfit.text);
		Assert.Equal(stars, System.Array.FindAll(over.stars, s => s.activeSelf).Length);
		Assert.Equal(new[] { "1000", stars + "", "True" }, new[] { WashingScene.Saved("bestProfit10"), WashingScene.Saved("totalStar10"), WashingScene.Saved("lastDayUnlock11") });
	}

	[Fact]
	public void ShortRoundShowsGameWrongAndSavesNothing()
	{
		WashingScene.StartRound();
		WashingScene.WashDish();
		// A single dish is too short a round: GameWrong appears instead of the summary, no coins
		// are paid and none of the three keys is saved.
		WashingScene.RunOut();
		Assert.True(Found("UI Root/Camera/Panel/GameWrong(Clone)"));
		Assert.False(Found("GameOverPrefab(Clone)"));
		Assert.Equal(0, GamePublic.getCoins());
		Assert.Null(WashingScene.Saved("bestProfit10") ?? WashingScene.Saved("totalStar10") ?? WashingScene.Saved("lastDayUnlock11"));
	}

	[Fact]
	public void DragsAreIgnoredBeforeBothHelpTaps()
	{
		WashingController washing = WashingScene.Load();
		Step();
		WashingScene.Drag(WashingScene.Pile, new Vector2(-290, 0), WashingScene.Sink);
		// The first nextHelp swaps help1 for help2. Drags stay ignored and the game stays paused
		// until the second tap, after which both screens are destroyed at the end of the frame.
		washing.nextHelp();
		Assert.True(washing.help2.activeSelf && !washing.help1.activeSelf);
		WashingScene.Drag(WashingScene.Pile, new Vector2(-290, 0), WashingScene.Sink);
		Assert.Equal(0, washing.containerWash.transform.childCount);
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		washing.nextHelp();
		Step();
		Assert.False(washing.help1 || washing.help2);
		WashingScene.Drag(WashingScene.Pile, new Vector2(-290, 0), WashingScene.Sink);
		Assert.Equal(1, washing.containerWash.transform.childCount);
		Assert.Equal(0, washing.panelSelect.transform.childCount);
	}

	[Fact]
	public void CleanDishDroppedOutsideTheRackGoesBackToTheSink()
	{
		WashingController washing = WashingScene.StartRound();
		WashingScene.Drag(WashingScene.Pile, new Vector2(-290, 0), WashingScene.Sink);
		// Scrubbing across the sink builds washDistance to 90. The next sink drag sets it back to
		// 0, and after that the dish can be lifted.
		WashingScene.Drag(WashingScene.Sink, new Vector2(30, -50), new Vector2(-30, -50));
		Assert.Equal(90, washing.washDistance);
		WashingScene.Drag(WashingScene.Sink, new Vector2(30, -50));
		Assert.Equal(0, washing.washDistance);
		WashingScene.Drag(WashingScene.Dish, new Vector2(0, 80), new Vector2(-300, 300));
		// Dropped away from the rack, the dish is not counted and returns to the wash container at
		// y 85. Dropped on the rack, it is counted and leaves the container.
		Assert.Equal("0", washing.counterLabel.text);
		Transform clean = washing.containerWash.transform;
		Assert.Equal(1, clean.childCount);
		foreach (Transform t in clean)
			Assert.Equal(85, t.localPosition.y);
		WashingScene.Drag(WashingScene.Dish, new Vector2(0, 80), WashingScene.Rack);
		Assert.Equal("1", washing.counterLabel.text);
		Assert.Equal(0, clean.childCount);
	}
}
