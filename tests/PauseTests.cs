/*
 * Checks the pause menu in the washing scene. Dragging a dish from the pile to the sink probes
 * whether play is paused, because dragToSink returns how many dishes reached the wash container.
 * Other tests cover the ads shown on each opening and the menu buttons' scene loads, rewards and
 * saved rating flags.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	static int dragToSink(WashingController washing)
	{
		WashingScene.Drag(WashingScene.Pile, new Vector2(-290, 0), WashingScene.Sink);
		return washing.containerWash.transform.childCount;
	}

	[Fact]
	public void ClosingThePauseMenuResumesDrags()
	{
		WashingController washing = WashingScene.StartRound();
		washing.showPauseMenu();
		Step();
		float timeLeft = washing.timeLeft;
		// While paused, the drag is dropped and the timer does not move.
		Assert.Equal(0, dragToSink(washing));
		Assert.Equal(timeLeft, washing.timeLeft);
		Found("UI Root/Camera/Panel/Pause(Clone)").GetComponent<PauseMenuController>().CloseMenuItem();
		// The menu's Destroy completes at the end of the frame, so a Step is needed before it is
		// gone.
		Step();
		Assert.False(Found("Pause(Clone)"));
		Assert.False(PauseMenuController.isPause);
		Assert.Equal(1, dragToSink(washing));
		Assert.True(washing.timeLeft < timeLeft);
	}

	[Fact]
	public void RestartFromThePauseMenuLeavesDragsWorking()
	{
		WashingScene.StartRound().showPauseMenu();
		Step();
		Found("Pause(Clone)").GetComponent<PauseMenuController>().onRestartWS();
		Assert.True(Asked("Application.LoadLevel Washing"));
		Assert.Equal(1, dragToSink(WashingScene.StartRound()));
	}

	[Fact]
	public void OpeningCountsAndAdsAlternateUnlessRemoved()
	{
		WashingController washing = WashingScene.Load();
		GamePublic.preloadAd();
		ServiceLog.entries.Clear();
		// Openings alternate between networks: the first shows AppLovin, and the second shows
		// AdMob and then loads Menu. With ads removed, the third opening shows no ad but still
		// counts as the third pause.
		washing.showPauseMenu();
		Assert.Equal(new[] { "AppLovin.ShowInterstitial" }, ServiceLog.entries);
		ServiceLog.entries.Clear();
		washing.showPauseMenu();
		Assert.Equal(new[] { "InterstitialAd.Show " + GamePublic.Admob_ID, "Application.LoadLevel Menu" }, ServiceLog.entries);
		GamePublic.saveSomething(GamePublic.REMOVE_ADS);
		ServiceLog.entries.Clear();
		washing.showPauseMenu();
		Step();
		Assert.Equal(3, GamePublic.getNumberCount(GamePublic.NUMBER_GAME_PAUSE));
		Assert.Equal(0, AskedCount("AppLovin.ShowInterstitial") + AskedCount("InterstitialAd.Show"));
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
	}

	[Fact]
	public void MenuButtonsGoAndGrantWhatTheySay()
	{
		new GameObject("GamePublic").AddComponent<GamePublic>();
		PauseMenuController menu = WashingScene.Child("Pause", Panel(), 0, 0).AddComponent<PauseMenuController>();
		GamePublic.current_level = 5;
		menu.onRestart();
		GamePublic.current_level = 4;
		menu.onRestart();
		menu.gotoGameMenu1();
		// onRestart loads Washing at level 5 and GamePlay at level 4, and gotoGameMenu1 loads
		// WorldScene.
		Assert.Equal(new[] { "Application.LoadLevel Washing", "Application.LoadLevel GamePlay", "Application.LoadLevel WorldScene" }, ServiceLog.entries);
		Assert.Equal(new long[] { 2000, 10 }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
		menu.gotoURLRatingDoneTraining();
		Assert.Equal(new long[] { 4000, 20 }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
		menu.gotoURLRating123();
		Assert.True(Asked("IOSSocialManager.FacebookPost Check out this Awesome Game - " + GamePublic.gameurl));
		GamePublic.currentState = GamePublic.GameState.GamePause;
		menu.CloseMenuItem123();
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		// The balance goes from 4000 coins and 20 gems to 14000 and 70 across the Facebook share
		// and its close.
		Assert.Equal(new long[] { 14000, 70 }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
		menu.gotoURLRating();
		Assert.True(Asked("Application.OpenURL " + GamePublic.gameurl));
		foreach (string flag in new[] { "isRatingDoneTraining", "isRating1", "isRating" })
			Assert.True(ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=" + flag));
		Step();
		Assert.False(menu);
	}
}
