/*
 * Checks the shop items. item builds a PowerPanelItem-tagged object with a texture widget, normal
 * and select children, and two distinct textures so that Assert.Same can tell which texture is
 * applied. City 2 stays inactive until updateCityActive.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	static ShopItemManager item(string cityID, string typeID)
	{
		GameObject go = new GameObject("Item" + cityID + typeID) { tag = "PowerPanelItem" };
		WashingScene.Widget<UITexture>("Texture", go, 0, 0, 50);
		ShopItemManager shop = go.AddComponent<ShopItemManager>();
		shop.cityID = cityID;
		shop.typeID = typeID;
		shop.tg_normal = WashingScene.Child("normal", go, 0, 0);
		shop.tg_select = WashingScene.Child("select", go, 0, 0);
		shop.enableTexture = new Texture();
		shop.disableTexture = new Texture();
		return shop;
	}

	[Fact]
	public void ShopPanelOpensUnderPanel()
	{
		Panel();
		new GameObject("Shop").AddComponent<ShopButtonManager>().openShopPanel();
		Assert.Equal(-45f, Found("UI Root/Camera/Panel/PowerPanel(Clone)").transform.localPosition.y);
	}

	[Fact]
	public void OnlyOneLockedItemOfAnActiveCityIsSelected()
	{
		ShopItemManager a = item("1", "1"), b = item("1", "2"), bought = item("1", "3"), locked = item("2", "1");
		bought.buyItem();
		Step();
		// Selecting b clears a. A bought item and an item of the inactive city 2 stay unselected,
		// and only b's select child shows.
		a.toggleSelect();
		b.toggleSelect();
		bought.toggleSelect();
		locked.toggleSelect();
		Assert.Equal(new[] { false, true, false, false }, new[] { a.isSelectItem, b.isSelectItem, bought.isSelectItem, locked.isSelectItem });
		Assert.Equal(new[] { false, true }, new[] { a.tg_select.activeSelf, b.tg_select.activeSelf });
		b.toggleSelect();
		Assert.False(b.isSelectItem);
	}

	[Fact]
	public void BuyItemSavesAndCanBuyAndTextureFollow()
	{
		ShopItemManager a = item("1", "1"), locked = item("2", "1");
		Step();
		UITexture texture = a.transform.Find("Texture").GetComponent<UITexture>();
		// canBuy reports false and the disabled texture shows until buyItem. The city 2 item
		// counts as bought but stays disabled until its city is activated and checkEnable runs
		// again.
		Assert.False(a.canBuy());
		Assert.Same(a.disableTexture, texture.mainTexture);
		a.buyItem();
		Assert.True(a.canBuy() && a.isEnable);
		Assert.Same(a.enableTexture, texture.mainTexture);
		locked.buyItem();
		Assert.True(locked.canBuy());
		Assert.False(locked.isEnable);
		GamePublic.updateCityActive("2");
		locked.checkEnable();
		Assert.True(locked.isEnable);
	}
}
