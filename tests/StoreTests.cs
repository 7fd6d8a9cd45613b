/*
 * Checks the store purchase handler that GamePublic sets up. With StoreInventory.paid false, a
 * purchase is logged as cancelled and grants nothing; with it true, each id grants its coins, gems
 * and ad removal.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	/// The game started twice (GamePublic's Start creates the store's handler once a launch), then the offer.
	static StartedPackController offer()
	{
		for (int i = 0; i < 2; i++) {
			new GameObject("GamePublic").AddComponent<GamePublic>();
			Step();
		}
		return new GameObject("StartedPack").AddComponent<StartedPackController>();
	}

	static long[] balance() { return new[] { GamePublic.getCoins(), GamePublic.getGems() }; }

	[Fact]
	public void UnpaidStarterPackGrantsNothing()
	{
		offer().BuyStarted();
		Assert.True(Asked("StoreInventory.BuyItem sbpack: cancelled"));
		Assert.Equal(new long[] { 0, 0 }, balance());
		Assert.False(GamePublic.isRemoveAds || GamePublic.isSaveSomething(GamePublic.REMOVE_ADS));
	}

	[Fact]
	public void PaidStarterPackGrantsOnceRemovesAdsAndClosesTheOffer()
	{
		GameObject popup = new GameObject("PopupOverCoin") { tag = "PopupOverCoin" };
		StartedPackController pack = offer();
		StoreInventory.paid = true;
		pack.BuyStarted();
		Step();
		// The balance is 500 coins and 10 gems, not 1000 and 20, so two launches still register
		// only one handler. The PopupOverCoin object is destroyed.
		Assert.Equal(new long[] { 500, 10 }, balance());
		Assert.True(GamePublic.isRemoveAds && GamePublic.isSaveSomething(GamePublic.REMOVE_ADS));
		Assert.True(ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=isRemoveAds"));
		Assert.False(popup);
	}

	/// <summary>
	/// sbpack2 grants nothing and keeps ads, unlike sbpack; no_ads only removes ads.
	/// </summary>
	[Theory]
	[InlineData("40_gems", 0, 40, true)]
	[InlineData("10000_coins", 10000, 0, true)]
	[InlineData("pack2", 100000, 500, true)]
	[InlineData("no_ads", 0, 0, true)]
	[InlineData("sbpack2", 0, 0, false)]
	public void OtherIdsGrantTheirAmounts(string id, long coins, long gems, bool removesAds)
	{
		offer();
		StoreInventory.paid = true;
		StoreInventory.BuyItem(id);
		Assert.Equal(new[] { coins, gems }, balance());
		Assert.Equal(removesAds, GamePublic.isSaveSomething(GamePublic.REMOVE_ADS));
	}
}
