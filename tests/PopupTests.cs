/*
 * Checks that the game's popup helpers instantiate their Prefab/ templates under the scene panel
 * and fill them, and that destroyPrefabByTag removes tagged objects.
 */
using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
	[Fact]
	public void ConfirmPopupShowsTitlePriceAndOneCurrency()
	{
		Panel();
		ConfirmPopupControler prefab = Prefab<ConfirmPopupControler>("ConfirmPopup");
		prefab.title = WashingScene.Widget<UILabel>("Title", prefab.gameObject, 0, 50, 0);
		prefab.price = WashingScene.Widget<UILabel>("Price", prefab.gameObject, 0, 0, 0);
		prefab.iconCoin = WashingScene.Child("IconCoin", prefab.gameObject, -50, 0);
		prefab.iconGem = WashingScene.Child("IconGem", prefab.gameObject, -50, 0);
		// Both currency flags are tried. The title and price are copied, only the icon for that
		// currency is active, and the icons read are the clone's own children rather than the
		// template's.
		foreach (bool isCoin in new[] { true, false }) {
			ConfirmPopupControler popup = GamePublic.showConfirmtionPopup("Freeze", "5", isCoin).GetComponent<ConfirmPopupControler>();
			Assert.Equal(new[] { "Freeze", "5" }, new[] { popup.title.text, popup.price.text });
			Assert.Equal(new[] { isCoin, !isCoin }, new[] { popup.iconCoin.activeSelf, popup.iconGem.activeSelf });
			Assert.Same(popup.transform, popup.iconCoin.transform.parent);
			Assert.Equal("Panel", popup.transform.parent.gameObject.name);
		}
	}

	[Fact]
	public void DoneTrainingTextAndPanelsOpenUnderTheirParents()
	{
		GameObject panel = Panel();
		GameObject training = new GameObject("DoneTrainingPopup");
		WashingScene.Widget<UILabel>("LableCoins", training, 0, 0, 0);
		Host.Prefab("Prefab/DoneTrainingPopup", training);
		GamePublic.showDoneTrainingPopup(250, 3);
		// The training popup's text is built from the coin and gem counts: 250 and 3 give the
		// sentence asserted here.
		Assert.Equal("You have:250 coins and 3 gems.", Found("UI Root/Camera/Panel/DoneTrainingPopup(Clone)").transform.Find("LableCoins").GetComponent<UILabel>().text);
		GamePublic.openCoinPanel();
		GamePublic.openGemPanel();
		GamePublic.LoadingPopup();
		// With a GameWrong clone present, the power and restaurant panels open under it instead of
		// directly under the panel.
		WashingScene.Child("GameWrong(Clone)", panel, 0, 0);
		GamePublic.openPowerPanel();
		GamePublic.openMyRestPanel();
		foreach (string path in new[] { "CoinPanel", "GemPanel", "LoadingPrefab", "GameWrong(Clone)/PowerPanel", "GameWrong(Clone)/MyRestaurantPanel" })
			Assert.True(Found("UI Root/Camera/Panel/" + path + "(Clone)"), path);
		// Of these two Offer objects, the test expects exactly one to remain after
		// destroyPrefabByTag and a frame.
		new GameObject("Offer1") { tag = "Offer" };
		new GameObject("Offer2") { tag = "Offer" };
		GamePublic.destroyPrefabByTag("Offer");
		Step();
		Assert.Single(GameObject.FindGameObjectsWithTag("Offer"));
	}
}
