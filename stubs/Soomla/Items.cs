// Stand-in for the Soomla store plug-in's catalogue items: plain data holders built by
// GameAssets; a PurchasableVirtualItem's balance is the stand-in inventory's, which starts at 0.
namespace Soomla.Store
{
	public class VirtualItem {
		public string Name { get; private set; }
		public string Description { get; private set; }
		public string ItemId { get; private set; }

		public VirtualItem(string name, string description, string itemId) {
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem {
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) {
		}
	}

	public abstract class PurchaseType {
	}

	public class PurchaseWithMarket : PurchaseType {
		public string ProductId { get; private set; }
		public double Price { get; private set; }

		public PurchaseWithMarket(string productId, double price) {
			ProductId = productId;
			Price = price;
		}
	}

	public class PurchasableVirtualItem : VirtualItem {
		public PurchaseType PurchaseType { get; private set; }

		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) {
			PurchaseType = purchaseType;
		}

		public int GetBalance() {
			return StoreInventory.GetItemBalance(ItemId);
		}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		public int CurrencyAmount { get; private set; }
		public string CurrencyItemId { get; private set; }

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
		}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
		}
	}

	/// <summary>
	/// Empty in this stub, unlike the Soomla plug-in, whose category holds a name and its goods'
	/// item ids.
	/// </summary>
	public class VirtualCategory {
	}
}
