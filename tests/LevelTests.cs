/*
 * Checks GamePublic's pure level helpers, its random food and drink picks, and the scene that
 * nextDay loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void GoalsFoodCodesAndTimeText()
	{
		Assert.Equal(20, GamePublic.getGoalInlevel());
		GamePublic.current_level = 1;
		Assert.Equal(80, GamePublic.getGoalInlevel());
		Assert.Equal(new[] { 102, 102, -1 }, new[] { "Meat", "Meat1", "Buns" }.Select(GamePublic.getDeptOfFoodTag));
		// Seconds are truncated, not rounded: 59.6 shows as 00:59, and 125 shows as 02:05.
		Assert.Equal(new[] { "02:05", "00:59" }, new[] { 125f, 59.6f }.Select(GamePublic.convertTimeToHumanReading));
	}

	[Fact]
	public void FoodAndDrinkPicksComeFromTheCityLists()
	{
		GamePublic.current_city = 2;
		string[] foods = GamePublic.getBunsInLevel(0).Concat(GamePublic.getSoupInLevel(0)).Concat(GamePublic.getSaladInLevel(0)).ToArray();
		string[] drinks = { "Coffe(Clone)", "Bottle(Clone)", "Cocacola(Clone)", "Milk(Clone)" };
		int none = 0;
		for (int i = 0; i < 200; i++) {
			Assert.Contains(GamePublic.getFood().name, foods);
			GameObject drink = GamePublic.getDrink();
			if (drink == null)
				none++;
			else
				Assert.Contains(drink.name, drinks);
		}
		// Over 200 picks, both a missing drink and a real one must occur; city 0 yields none.
		Assert.InRange(none, 1, 199);
		GamePublic.current_city = 0;
		Assert.Null(GamePublic.getDrink());
	}

	[Fact]
	public void NextDayOpensWashingAfterDayFourAndWorldSceneAfterNine()
	{
		foreach (int level in new[] { 4, 5, 9 }) {
			GamePublic.current_level = level;
			GamePublic.nextDay();
		}
		// Levels 4, 5 and 9 load Washing, GamePlay and WorldScene in turn, and the call at level 9
		// leaves the level at 9.
		Assert.Equal(new[] { "Application.LoadLevel Washing", "Application.LoadLevel GamePlay", "Application.LoadLevel WorldScene" }, ServiceLog.entries);
		Assert.Equal(9, GamePublic.current_level);
	}
}
