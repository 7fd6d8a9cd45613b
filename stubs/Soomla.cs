// Plain stand-in for the Soomla store, a billing service (not rebuilt). The billing answers unpaid:
// a purchase is cancelled and nothing is granted. Only a test's own call (StoreInventory.paid) makes
// it answer paid. Requests are kept and printed (ServiceLog).
using System;
using System.Collections.Generic;

namespace Soomla
{
	public static class SoomlaUtils
	{
		public static void LogError(string tag, string message) { ServiceLog.Add("SoomlaUtils.LogError " + tag + ": " + message); }
	}
}

namespace Soomla.Store
{
	public class PurchasableVirtualItem
	{
		public string ItemId;
	}

	public class VirtualGood : PurchasableVirtualItem { }

	public class EquippableVG : VirtualGood { }

	public class UpgradeVG : VirtualGood { }

	public class VirtualCurrency { }

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketRefund = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
		public static Action<EquippableVG> OnGoodEquipped = delegate { };
		public static Action<EquippableVG> OnGoodUnEquipped = delegate { };
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade = delegate { };
		public static Action OnBillingSupported = delegate { };
		public static Action OnBillingNotSupported = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted = delegate { };
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action OnRestoreTransactionsStarted = delegate { };
		public static Action<bool> OnRestoreTransactionsFinished = delegate { };
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<int> OnUnexpectedStoreError = delegate { };
		public static Action OnIabServiceStarted = delegate { };
		public static Action OnIabServiceStopped = delegate { };
	}

	public static class StoreInventory
	{
		/// Set by a test alone: the billing then answers paid.
		public static bool paid;

		/// <summary>
		/// Any item id is answered at once from paid, with no lookup and no billing flow; the real
		/// StoreInventory.BuyItem checks the id against the store's items and, for a market item,
		/// starts a purchase through the platform's billing.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = new PurchasableVirtualItem { ItemId = itemId };
			ServiceLog.Add("StoreInventory.BuyItem " + itemId + (paid ? ": paid" : ": cancelled"));
			if (paid)
				StoreEvents.OnItemPurchased(item, string.Empty);
			else
				StoreEvents.OnMarketPurchaseCancelled(item);
		}
	}
}
