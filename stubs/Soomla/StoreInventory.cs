// Stand-in for the Soomla store plug-in (in-app billing): balances and purchases by item id.
namespace Soomla.Store
{
	public static class StoreInventory
	{
		public static void GiveItem(string itemId, int amount)
		{
			StoreInfo.GetItemByItemId(itemId).Give(amount);
		}

		public static int GetItemBalance(string itemId)
		{
			return StoreInfo.GetItemByItemId(itemId).GetBalance();
		}

		/// <summary>Buys through the item's purchase type; the market answers unpaid.</summary>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = StoreInfo.GetItemByItemId(itemId) as PurchasableVirtualItem;
			if (item == null)
				throw new VirtualItemNotFoundException("itemId", itemId);
			item.PurchaseType.Buy(item);
		}
	}
}
