/*
 * Checks the free coin and gem popups. show opens one, expects the game to be paused, and returns
 * the clone's component for the test to close.
 */
using UnityEngine;
using Xunit;

public class RewardTests : GameTest
{
	static PopUpCoinGemFree show(bool coins)
	{
		GamePublic.showYouEarnPrefab(coins);
		Step();
		Assert.Equal(GamePublic.GameState.GamePause, GamePublic.currentState);
		return Found("UI Root/Camera/Panel/" + (coins ? "PopUp100Coins(Clone)" : "PopUp1Gem(Clone)")).GetComponent<PopUpCoinGemFree>();
	}

	[Fact]
	public void CoinAndGemPopupsGrantAndResumeSorryGrantsNothing()
	{
		Panel();
		Prefab<PopUpCoinGemFree>("PopUp100Coins");
		Prefab<PopUpCoinGemFree>("PopUp1Gem");
		show(true).Closed();
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		Assert.Equal(new long[] { 100, 0 }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
		// Each Step lets the closed clone be destroyed, so the next lookup by name cannot find the
		// old one.
		Step();
		show(false).Closed();
		Assert.Equal(GamePublic.GameState.GameRunning, GamePublic.currentState);
		Assert.Equal(new long[] { 100, 1 }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
		Step();
		// The sorry close leaves the balance at 100 coins and 1 gem and removes the popup.
		show(true).ClosedSorryPopup();
		Step();
		Assert.Equal(new long[] { 100, 1 }, new[] { GamePublic.getCoins(), GamePublic.getGems() });
		Assert.False(Found("PopUp100Coins(Clone)"));
	}
}
