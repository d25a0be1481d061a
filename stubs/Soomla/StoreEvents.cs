// Stand-in for the Soomla store plug-in (in-app billing): the events the game subscribes to.
using System;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		/// <summary>A good's balance changed: the good, its new balance and the amount added.</summary>
		public static event Action<VirtualGood, int, int> OnGoodBalanceChanged;

		/// <summary>A currency's balance changed: the currency, its new balance and the amount added.</summary>
		public static event Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;

		public static event Action OnSoomlaStoreInitialized;

		// Raised only by a paid purchase, which the market here never completes.
#pragma warning disable 0067
		public static event Action<PurchasableVirtualItem, string> OnItemPurchased;
#pragma warning restore 0067

		internal static void GoodBalanceChanged(VirtualGood good, int balance, int amountAdded)
		{
			OnGoodBalanceChanged?.Invoke(good, balance, amountAdded);
		}

		internal static void CurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded)
		{
			OnCurrencyBalanceChanged?.Invoke(currency, balance, amountAdded);
		}

		internal static void StoreInitialized()
		{
			OnSoomlaStoreInitialized?.Invoke();
		}
	}
}
