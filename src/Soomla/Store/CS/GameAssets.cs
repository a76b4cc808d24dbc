using Soomla;
using Soomla.Store.CS;

namespace Soomla.Store.CS
{
	/// <summary>
	/// Defines the store catalogue for Soomla: one coin currency, three coin packs and a lifetime
	/// no-ads item.
	/// </summary>
	public class GameAssets : IStoreAssets {

		/// <summary>
		/// Packs below grant this currency by id, so it must match the currency's item id.
		/// </summary>
		public const string CURRENCY_ITEM_ID = "coins";
		/// <summary>
		/// Product ids must match the ids registered in the app stores.
		/// </summary>
		public const string TRENTAMILACOINS_PACK_PRODUCT_ID = "coins_30000";
		public const string SETTANTAMILACOINS_PACK_PRODUCT_ID = "coins_70000";
		public const string CENTOSESSANTAMILACOINS_PACK_PRODUCT_ID = "coins_160000";
		public const string NOADS_PRODUCT_ID = "no_ads";

		// Virtual Currency definition
		public static VirtualCurrency COINS_CURRENCY = new VirtualCurrency(
			"Coins",
			"",
			CURRENCY_ITEM_ID
			);

		// Virtual Currency Packs definition
		public static VirtualCurrencyPack TRENTAMILACOINS_PACK = new VirtualCurrencyPack(
			"30000 Coins",							// Name
			"Buy 30000 coins",						// Description
			TRENTAMILACOINS_PACK_PRODUCT_ID,				// Item id
			30000,									// Number of currencies in the pack
			CURRENCY_ITEM_ID,						// Currency_item_id
			new PurchaseWithMarket(TRENTAMILACOINS_PACK_PRODUCT_ID, 0.99)	// Purchasing Data
			);
		// Virtual Currency Packs definition
		public static VirtualCurrencyPack SETTANTAMILACOINS_PACK = new VirtualCurrencyPack(
			"70000 Coins",							// Name
			"Buy 70000 coins",						// Description
			SETTANTAMILACOINS_PACK_PRODUCT_ID,				// Item id
			70000,									// Number of currencies in the pack
			CURRENCY_ITEM_ID,						// Currency_item_id
			new PurchaseWithMarket(SETTANTAMILACOINS_PACK_PRODUCT_ID, 1.99)	// Purchasing Data
			);
		// Virtual Currency Packs definition
		public static VirtualCurrencyPack CENTOSESSANTAMILACOINS_PACK = new VirtualCurrencyPack(
			"160000 Coins",							// Name
			"Buy 160000 coins",						// Description
			CENTOSESSANTAMILACOINS_PACK_PRODUCT_ID,				// Item id
			160000,									// Number of currencies in the pack
			CURRENCY_ITEM_ID,						// Currency_item_id
			new PurchaseWithMarket(CENTOSESSANTAMILACOINS_PACK_PRODUCT_ID, 3.99)	// Purchasing Data
			);

		/// <summary>
		/// A lifetime item is bought once and kept for good.
		/// </summary>
		public static VirtualGood NO_ADS_GOOD = new LifetimeVG (
			"No_ads",							// Name
			"No more ads",						// Description
			NOADS_PRODUCT_ID,				// item id
			new PurchaseWithMarket(NOADS_PRODUCT_ID, 1.20)			// Purchasing Data
			);


		// DO NOT REMOVE THIS VERSION NUMBER!
		// version 5
		public int GetVersion() {
			// Soomla compares this number with the stored catalogue, so raise it whenever the
			// assets change.
			return 5;
		}

		/** IStoreAssets Implementation **/

		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{ COINS_CURRENCY };
		}

		public VirtualGood[] GetGoods() {
			return new VirtualGood[] {NO_ADS_GOOD};
		}

		// All of the packs must be stated here.
		public VirtualCurrencyPack[] GetCurrencyPacks(){
			// A pack left out of this array is never registered with the store.
			return new VirtualCurrencyPack[]{ TRENTAMILACOINS_PACK, SETTANTAMILACOINS_PACK, CENTOSESSANTAMILACOINS_PACK };
		}

		public VirtualCategory[] GetCategories(){
			return new VirtualCategory[]{};
		}
	}
}
