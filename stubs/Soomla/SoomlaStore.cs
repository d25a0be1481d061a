// Stand-in for the Soomla store plug-in (in-app billing): starting the store. There is no market,
// so the billing service never comes up.
using System;

namespace Soomla.Store
{
	public static class SoomlaStore
	{
		/// <summary>Loads the catalogue and the saved balances, then raises OnSoomlaStoreInitialized.</summary>
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.SetStoreAssets(storeAssets);
			Console.WriteLine("[Store] initialized: " + StoreInfo.Currencies.Count + " currencies, " + StoreInfo.Goods.Count
				+ " goods, " + StoreInfo.CurrencyPacks.Count + " packs");
			StoreEvents.StoreInitialized();
		}

		public static void StartIabServiceInBg()
		{
			Console.WriteLine("[Store] billing service not available: no market");
		}
	}
}
