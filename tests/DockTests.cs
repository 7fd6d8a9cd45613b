/*
 * Builds a dock of four drink widgets under the panel, each tagged with a drink name that has a
 * matching Drink-tagged prefab, and drives it through the pointer. tap presses and releases on an
 * item over two frames and counts Drink-tagged objects, so a served drink raises the count by one.
 */
using UnityEngine;
using Xunit;

public class DockTests : GameTest
{
	PanelItemController dock;
	GameObject[] items = new GameObject[4];
	PlayGameController play;

	public DockTests()
	{
		GameObject panel = Panel();
		play = WashingScene.Child("PlayGameController", panel, 0, 0).AddComponent<PlayGameController>();
		GameObject dockObject = WashingScene.Child("Dock", panel, 0, -628);
		string[] drinks = { "Coffe", "Bottle", "Cocacola", "Milk" };
		for (int i = 0; i < 4; i++) {
			items[i] = WashingScene.Widget<UITexture>("DockItem" + i, dockObject, -300 + 200 * i, 0, 100).gameObject;
			items[i].tag = drinks[i];
			items[i].AddComponent<ItemManager>();
			Host.Prefab("Prefab/" + drinks[i], new GameObject(drinks[i]) { tag = "Drink" });
		}
		dock = dockObject.AddComponent<PanelItemController>();
		dock.thisPanel = dockObject;
		dock.DockItem = items;
		Step();
	}

	int tap(int item)
	{
		Vector3 p = items[item].transform.position;
		WashingScene.Frame(p, true);
		WashingScene.Frame(p, false);
		return GameObject.FindGameObjectsWithTag("Drink").Length;
	}

	[Fact]
	public void ItemsServeOnlyWhileExpandedAndInTheCityAndGameOverCollapses()
	{
		// Collapsed, the dock serves nothing. Expanded over five frames, it sits at -269.4 and
		// serves every item except Milk (item 3) in city 1.
		Assert.Equal(0, tap(0));
		dock.toggleDialog();
		Step(5);
		Assert.Equal(-269.4f, dock.transform.localPosition.y, 3);
		Assert.Equal(1, tap(0));
		Assert.Equal(1, tap(3));
		Assert.Equal(2, tap(2));
		Assert.True(Found("Cocacola(Clone)") && !Found("Milk(Clone)"));
		GamePublic.currentState = GamePublic.GameState.GameOver;
		Step(60);
		Assert.False(dock.isExpand);
		Assert.Equal(-628f, dock.transform.localPosition.y, 2);
	}

	[Fact]
	public void TutorialServesOnlyItemTwoAndAdvancesSteps()
	{
		// At tutorial step 9 the toggle is ignored. At step 10 it expands and advances to 11, and
		// only item 2 serves, advancing to 12 just once.
		PlayGameController.isHelp = true;
		play.helpb = 9;
		dock.toggleDialog();
		Assert.False(dock.isExpand);
		play.helpb = 10;
		dock.toggleDialog();
		Step(5);
		Assert.Equal(11, play.helpb);
		Assert.False(items[0].GetComponent<ItemManager>().enabled);
		Assert.Equal(0, tap(0));
		Assert.Equal(1, tap(2));
		Assert.Equal(12, play.helpb);
		Assert.Equal(2, tap(2));
		Assert.Equal(12, play.helpb);
		dock.hiddenDialog2();
		Assert.True(dock.isExpand);
		PlayGameController.isHelp = false;
		dock.hiddenDialog2();
		Assert.False(dock.isExpand);
	}
}
