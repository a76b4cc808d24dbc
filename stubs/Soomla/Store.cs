// Stand-in for the Soomla store plug-in's store and inventory: no billing service here, so no
// purchase ever completes, OnMarketPurchase is never raised by it and every balance stays at 0
// (only a test can write Balances).
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public static class StoreInfo {
		public static List<VirtualCurrency> Currencies = new List<VirtualCurrency>();
		public static List<VirtualGood> Goods = new List<VirtualGood>();
		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
	}

	public static class SoomlaStore {
		public static void Initialize(IStoreAssets storeAssets) {
			StoreInfo.Currencies = new List<VirtualCurrency>(storeAssets.GetCurrencies());
			StoreInfo.Goods = new List<VirtualGood>(storeAssets.GetGoods());
			StoreInfo.CurrencyPacks = new List<VirtualCurrencyPack>(storeAssets.GetCurrencyPacks());
		}

		// No billing service here: nothing to start or stop.
		public static void StartIabServiceInBg() {
		}

		public static void StopIabServiceInBg() {
		}
	}

	public static class StoreEvents {
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate {};
	}

	public static class StoreInventory {
		// Item id -> balance; starts empty (every balance 0). Nothing here ever credits it.
		public static Dictionary<string, int> Balances = new Dictionary<string, int>();

		public static void BuyItem(string itemId) {
			UnityEngine.Debug.Log("Soomla stand-in: no billing service, purchase of " + itemId + " not completed.");
		}

		public static int GetItemBalance(string itemId) {
			int balance;
			return Balances.TryGetValue(itemId, out balance) ? balance : 0;
		}
	}

	public static class VirtualCurrencyStorage {
		public static int GetBalance(VirtualItem item) {
			return StoreInventory.GetItemBalance(item.ItemId);
		}
	}
}
