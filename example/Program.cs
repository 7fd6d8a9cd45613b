// The start: Unity can't run here, so this does the engine's part. It loads the Washing scene and
// plays one round through the pointer: the help screen tapped twice, then the given number of
// dishes (default 15, city 1's target) washed and racked, then the minute runs out.
using System;
using UnityEngine;

int dishes = args.Length > 0 ? int.Parse(args[0]) : 15;
WashingController washing = WashingScene.StartRound();
for (int i = 0; i < dishes; i++)
	WashingScene.WashDish();
WashingScene.RunOut();

Console.WriteLine("Dishes counted: " + washing.counterLabel.text);
GameObject won = GameObject.Find("UI Root/Camera/Panel/GameOverPrefab(Clone)");
Console.WriteLine("Game over panel: " + (won ? "GameOverPrefab (won)" : GameObject.Find("UI Root/Camera/Panel/GameWrong(Clone)") ? "GameWrong (lost)" : "none"));
if (won) {
	GameOverController over = won.GetComponent<GameOverController>();
	Console.WriteLine("Shown: money earned " + over.moneyEarner.text + ", expenses " + over.expenses.text + ", profit " + over.profit.text
		+ ", total money " + over.totalMoney.text + ", best profit " + over.bestProfit.text + ", stars " + Array.FindAll(over.stars, s => s.activeInHierarchy).Length);
}
int day = GamePublic.current_level + 10 * GamePublic.current_city;
Func<string, string> saved = tag => WashingScene.Saved(tag) ?? "nothing";
Console.WriteLine("Saved: coins " + GamePublic.getCoins() + ", best profit " + saved("bestProfit" + day) + ", stars " + saved("totalStar" + day)
	+ ", next day unlocked " + saved("lastDayUnlock" + (day + 1)));
