/*
 * Listens to Soomla store events and turns completed purchases into in-game rewards. The
 * constructor subscribes one handler to each static StoreEvents event. onItemPurchased is the only
 * handler with game effects: it matches the bought item id against fixed strings, adds gems and/or
 * coins through GamePublic, and turns off ads. The error handler logs the code, and the remaining
 * handlers are empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store.Example {

	/// <summary>
	/// Event handler class
	/// </summary>
	public class ExampleEventHandler {

		/// <summary>
		/// The events are static and multicast, so every instance constructed adds another full set
		/// of handlers, and a single purchase would then be rewarded once per instance.
		/// </summary>
		public ExampleEventHandler() {
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketRefund += onMarketRefund;
			StoreEvents.OnItemPurchased += onItemPurchased;
			StoreEvents.OnGoodEquipped += onGoodEquipped;
			StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
			StoreEvents.OnGoodUpgrade += onGoodUpgrade;
			StoreEvents.OnBillingSupported += onBillingSupported;
			StoreEvents.OnBillingNotSupported += onBillingNotSupported;
			StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
			StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
			StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
			StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
			StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
			StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
			StoreEvents.OnIabServiceStarted += onIabServiceStarted;
			StoreEvents.OnIabServiceStopped += onIabServiceStopped;
		}



		/// EVENTS
		/** Error Events **/

		public void onUnexpectedStoreError(int errorCode) {
			// This only logs; no game state changes on a store error.
			SoomlaUtils.LogError("ExampleEventHandler", ("error with code: " + errorCode));
		}
		
		/** Purchasing Events **/
		public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		}

		/// <summary>
		/// A refund takes back none of the currency or ad removal granted in onItemPurchased.
		/// </summary>
		public void onMarketRefund(PurchasableVirtualItem pvi)	{
		}
		
		/// <summary>
		/// Ids are compared by exact, case-sensitive string equality, and an id matching no branch
		/// grants nothing. Every matched branch also removes ads in three places: the ES2
		/// isRemoveAds entry, the in-memory flag and GamePublic.saveSomething.
		/// </summary>
		public void onItemPurchased(PurchasableVirtualItem pvi, string payload)	{
			// For gem packs, the number in the id is the gem count added; for example, 5_gems adds
			// 5.
			if(pvi.ItemId.Equals("5_gems"))	{
				FbDebug.Log ("Bao nhieu phat day..................");
				GamePublic.addGems(5);
				// The isRemoveAds tag lives in the same sceneObjectFile that holds the shop unlock
				// flags.
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}			
			else if(pvi.ItemId.Equals("20_gems")){
				GamePublic.addGems(20);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			
			else if (pvi.ItemId.Equals("40_gems")){
				GamePublic.addGems(40);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			
			else if (pvi.ItemId.Equals("100_gems")){
				GamePublic.addGems(100);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			
			else if(pvi.ItemId.Equals("500_coins"))	{
				// Coin packs follow the same rule: 500_coins adds 500 coins.
				GamePublic.addCoins(500);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			
			else if(pvi.ItemId.Equals("2000_coins")){
				GamePublic.addCoins(2000);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			
			else if (pvi.ItemId.Equals("4000_coins")){
				GamePublic.addCoins(4000);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			
			else if(pvi.ItemId.Equals("10000_coins")){
				GamePublic.addCoins(10000);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			else if(pvi.ItemId.Equals("pack1")){
				// Bundles add both currencies: pack1 gives 250 gems and 25000 coins, and pack2
				// gives 500 gems and 100000 coins.
				GamePublic.addGems(250); 
				GamePublic.addCoins(25000);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
				GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			else if(pvi.ItemId.Equals("pack2")){
				GamePublic.addGems(500); 
				GamePublic.addCoins(100000);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
				GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				Debug.Log("mua coin & gem thi dc noads");
			}
			
			
			else if(pvi.ItemId.Equals("sbpack")){
				GamePublic.addGems(10);
				GamePublic.addCoins(500);
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
					GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
				// Besides 10 gems and 500 coins, this pack also destroys objects tagged
				// PopupOverCoin through GamePublic.destroyPrefabByTag.
				GamePublic.destroyPrefabByTag("PopupOverCoin");
			}
			else if(pvi.ItemId.Equals("no_ads")){
				// This only removes ads; no currency is added.
				ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"isRemoveAds");
				GamePublic.isRemoveAds = true;
				GamePublic.saveSomething(GamePublic.REMOVE_ADS);
			}
		}

		/// <summary>
		/// This and the remaining handlers are subscribed but empty, so their events have no effect
		/// here.
		/// </summary>
		public void onGoodEquipped(EquippableVG good) {
		}
		
		public void onGoodUnequipped(EquippableVG good) {
		}
		
		public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade)	{
		}
		
		public void onBillingSupported() {
		}
		
		public void onBillingNotSupported() {
		}

		public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		}

		public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {
		}

		public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
		}

		public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
		}

		public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
		}
		
		public void onRestoreTransactionsStarted() {
		}
		
		public void onRestoreTransactionsFinished(bool success) {
		}
		
		public void onSoomlaStoreInitialized() {
		}
		
		public void onIabServiceStarted() {
		}
		
		public void onIabServiceStopped() {
		}
		
	}
}
