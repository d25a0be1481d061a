// Stand-in for the Soomla store plug-in (in-app billing): how an item is bought. Only the market
// (real money) is used by the game, and no market is reachable here, so a purchase is never paid.
using System;
using System.Globalization;

namespace Soomla.Store
{
	public abstract class PurchaseType
	{
		internal abstract void Buy(PurchasableVirtualItem item);
	}

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem { get; }

		public PurchaseWithMarket(string productId, double price)
		{
			MarketItem = new MarketItem(productId, price);
		}

		/// <summary>Answers unpaid: no balance changes and no purchase event is raised.</summary>
		internal override void Buy(PurchasableVirtualItem item)
		{
			Console.WriteLine("[Store] market not available: " + item.ItemId + " (product " + MarketItem.ProductId
				+ ", " + MarketItem.Price.ToString("0.00", CultureInfo.InvariantCulture) + ") not bought");
		}
	}

	/// <summary>A product of the market; its details carry the price the game's assets declare, in dollars.</summary>
	public class MarketItem
	{
		internal string ProductId { get; }
		internal double Price { get; }

		public string MarketPriceAndCurrency { get; }

		internal MarketItem(string productId, double price)
		{
			ProductId = productId;
			Price = price;
			MarketPriceAndCurrency = "$" + price.ToString("0.00", CultureInfo.InvariantCulture);
		}
	}
}
