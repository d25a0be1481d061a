// Stand-in for the Soomla store plug-in (in-app billing): the catalogue from the game's IStoreAssets
// and the balances, which Save writes to store.json under Application.persistentDataPath and
// SoomlaStore.Initialize reads back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Soomla.Store
{
	/// <summary>
	/// Keeps the catalogue in a map keyed by item id, plus a separate balance map. SetStoreAssets
	/// rebuilds both: a duplicate id keeps the last entry (packs over goods over currencies), and
	/// saved balances are kept only for catalogue ids. An unreadable file is logged and leaves the
	/// balances empty, and an absent balance reads as 0.
	/// </summary>
	public static class StoreInfo
	{
		public static List<VirtualCurrency> Currencies { get; private set; } = new List<VirtualCurrency>();
		public static List<VirtualGood> Goods { get; private set; } = new List<VirtualGood>();
		public static List<VirtualCurrencyPack> CurrencyPacks { get; private set; } = new List<VirtualCurrencyPack>();

		private static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
		private static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		/// <summary>Writes every balance to store.json.</summary>
		public static void Save()
		{
			string path = FilePath();
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(balances));
		}

		/// <summary>The good or pack sold as the market product productId.</summary>
		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
		{
			foreach (VirtualItem item in items.Values)
			{
				PurchasableVirtualItem pvi = item as PurchasableVirtualItem;
				if (pvi != null && pvi.PurchaseType is PurchaseWithMarket market && market.MarketItem.ProductId == productId)
					return pvi;
			}
			throw new VirtualItemNotFoundException("productId", productId);
		}

		/// <summary>Takes the catalogue from the assets and the balances from store.json.</summary>
		internal static void SetStoreAssets(IStoreAssets assets)
		{
			Currencies = new List<VirtualCurrency>(assets.GetCurrencies());
			Goods = new List<VirtualGood>(assets.GetGoods());
			CurrencyPacks = new List<VirtualCurrencyPack>(assets.GetCurrencyPacks());

			items.Clear();
			foreach (VirtualItem item in Currencies)
				items[item.ItemId] = item;
			foreach (VirtualItem item in Goods)
				items[item.ItemId] = item;
			foreach (VirtualItem item in CurrencyPacks)
				items[item.ItemId] = item;

			balances.Clear();
			string path = FilePath();
			if (!File.Exists(path))
				return;
			try
			{
				Dictionary<string, int> saved = JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(path))
					?? new Dictionary<string, int>();
				foreach (KeyValuePair<string, int> pair in saved)
				{
					if (items.ContainsKey(pair.Key))
						balances[pair.Key] = pair.Value;
				}
			}
			catch (Exception ex) when (ex is JsonException || ex is IOException || ex is UnauthorizedAccessException)
			{
				SoomlaUtils.LogError("SOOMLA StoreInfo", "could not read " + path + ": " + ex.Message);
			}
		}

		internal static VirtualItem GetItemByItemId(string itemId)
		{
			VirtualItem item;
			if (itemId == null || !items.TryGetValue(itemId, out item))
				throw new VirtualItemNotFoundException("itemId", itemId);
			return item;
		}

		internal static int GetBalance(string itemId)
		{
			int balance;
			return balances.TryGetValue(itemId, out balance) ? balance : 0;
		}

		internal static void SetBalance(string itemId, int balance)
		{
			balances[itemId] = balance;
		}

		private static string FilePath()
		{
			return Path.Combine(UnityEngine.Application.persistentDataPath, "store.json");
		}
	}
}
