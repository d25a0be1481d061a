// Stand-in for the Soomla store plug-in (in-app billing): the store's items. Currencies, goods and
// currency packs are declared by the game's IStoreAssets; each has a balance kept by StoreInfo.
using System;

namespace Soomla.Store
{
	/// <summary>Any item of the store, with its balance.</summary>
	public abstract class VirtualItem
	{
		public string Name { get; }
		public string Description { get; }
		public string ItemId { get; }

		protected VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}

		public int GetBalance()
		{
			return StoreInfo.GetBalance(ItemId);
		}

		public void Give(int amount)
		{
			ResetBalance(GetBalance() + amount);
		}

		/// <summary>Takes up to the whole balance; a balance never goes below 0.</summary>
		public void Take(int amount)
		{
			ResetBalance(GetBalance() - amount);
		}

		/// <summary>Sets the balance; a change raises the item's balance event.</summary>
		public void ResetBalance(int balance)
		{
			if (balance < 0)
				balance = 0;
			int old = GetBalance();
			if (balance == old)
				return;
			StoreInfo.SetBalance(ItemId, balance);
			BalanceChanged(balance, balance - old);
		}

		/// <summary>Raises the event of this kind of item, if it has one.</summary>
		internal virtual void BalanceChanged(int balance, int amountAdded)
		{
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId)
			: base(name, description, itemId)
		{
		}

		internal override void BalanceChanged(int balance, int amountAdded)
		{
			StoreEvents.CurrencyBalanceChanged(this, balance, amountAdded);
		}
	}

	/// <summary>An item that is bought, here always through the market.</summary>
	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType { get; }

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}

		internal override void BalanceChanged(int balance, int amountAdded)
		{
			StoreEvents.GoodBalanceChanged(this, balance, amountAdded);
		}
	}

	/// <summary>A good bought once and kept for good.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>
	/// A pack of an amount of one currency. The amount and the currency would matter only to a
	/// purchase, which the market never completes here, so they are not kept.
	/// </summary>
	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>A group of goods; the game declares none.</summary>
	public class VirtualCategory
	{
	}

	public class VirtualItemNotFoundException : Exception
	{
		internal VirtualItemNotFoundException(string lookupBy, string value)
			: base("Virtual item was not found when searching with " + lookupBy + "=" + value)
		{
		}
	}
}
