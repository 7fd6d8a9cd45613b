/*
 * Checks saved balances, stars, cities, counters and flags through GamePublic, including how the
 * selected profile keeps separate values.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest
{
	[Fact]
	public void CoinsAndGemsFollowTheProfileAndRefreshTheContainers()
	{
		// Each add refreshes these two labels on the BuyContainer-tagged object with the current
		// profile's totals.
		BuyContainerManager labels = new GameObject("BuyContainer") { tag = "BuyContainer" }.AddComponent<BuyContainerManager>();
		labels.coinLabel = WashingScene.Widget<UILabel>("Coins", labels.gameObject, 0, 0, 0);
		labels.gemLabel = WashingScene.Widget<UILabel>("Gems", labels.gameObject, 0, 0, 0);
		GamePublic.addCoins(30);
		GamePublic.addGems(4);
		Assert.Equal(new[] { "30", "4" }, new[] { labels.coinLabel.text, labels.gemLabel.text });
		GamePublic.selectProfile = "2";
		GamePublic.addCoins(7);
		GamePublic.addGems(-1);
		// Profile 2 starts empty, so 7 coins and -1 gems show as they are, while profile 0 keeps
		// 30 and 4. A negative gem total is stored as is.
		Assert.Equal(new[] { "7", "-1" }, new[] { labels.coinLabel.text, labels.gemLabel.text });
		Assert.Equal(new long[] { 30, 4, 7, -1 }, new[] { GamePublic.getCoinsByProfile(0), GamePublic.getGemsByProfile(0), GamePublic.getCoinsByProfile(2), GamePublic.getGemsByProfile(2) });
	}

	[Fact]
	public void StarsCitiesCountersAndFlags()
	{
		ES2.Save(2, GamePublic.sceneObjectFile + "?tag=totalStar10");
		ES2.Save(3, GamePublic.sceneObjectFile + "?tag=totalStar39");
		ES2.Save(3, GamePublic.sceneObjectFile + "?tag=totalStar40");
		// Stars from totalStar10 and totalStar39 add up to 5; totalStar40 is left out.
		Assert.Equal(5, GamePublic.getStarsByProfile(0));
		Assert.True(GamePublic.isActiveCity("1"));
		Assert.False(GamePublic.isActiveCity("3"));
		GamePublic.updateCityActive("3");
		Assert.True(GamePublic.isActiveCity("3"));
		Assert.Equal(0, GamePublic.getNumberCount("?tag=served"));
		GamePublic.addNumberCount("?tag=served", 2);
		GamePublic.addNumberCount("?tag=served", 2);
		Assert.Equal(4, GamePublic.getNumberCount("?tag=served"));
		Assert.False(GamePublic.isSaveSomething("?tag=tutorial"));
		GamePublic.saveSomething("?tag=tutorial");
		Assert.True(GamePublic.isSaveSomething("?tag=tutorial"));
		GamePublic.selectProfile = "2";
		WashingScene.StartRound().currentQuest = 35;
		WashingScene.RunOut();
		// A three-star round under profile 2 records its stars there and leaves profile 0 at 5.
		Assert.Equal(new long[] { 5, 3 }, new[] { GamePublic.getStarsByProfile(0), GamePublic.getStarsByProfile(2) });
	}
}
