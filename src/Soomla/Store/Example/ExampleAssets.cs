namespace Soomla.Store.Example
{
    /// <summary>
    /// This class defines our game's economy, which includes virtual goods, virtual currencies, all of
    /// it's purchasable forms (with real money), and categories.
    /// </summary>
    public class ExampleAssets : IStoreAssets
    {
    	/// <summary>
    	/// Market product ids. The purchase definitions below repeat these as literal strings
    	/// (except the no-ads item), so a changed id must be changed in both places.
    	/// </summary>
    	public const string ITEM_50DIAMONTS_PRODUCT_ID = "comprar_50_diamantes";
    	public const string ITEM_100DIAMONTS_PRODUCT_ID = "comprar_100_diamantes";
    	public const string ITEM_150DIAMONTS_PRODUCT_ID = "comprar_150_diamantes";
        public const string ITEM_PERSONAJE_4_PRODUCT_ID = "comprar_personaje_4";
    	public const string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads";

        /** Virtual Currencies **/
    	public static VirtualCurrency DIAMONTS_CURRENCY = new VirtualCurrency(
			"Diamonds", 						// name
			"",									// description
			"Currency_Diamonds"					// item id
		);

    	/** Virtual Currency Packs **/

        /* 50 Diamonds for 50 cents */
        public static VirtualCurrencyPack ITEM_50DIAMONTS = new VirtualCurrencyPack (
			"comprar_50_diamantes", 					// name
			"50 Diamonds",			// description
			"comprar_50_diamantes_item_id", 					// item id
			50, 							// number of currencies in the pack
			"Currency_Diamonds", 				// the currency associated with this pack
			new PurchaseWithMarket("comprar_50_diamantes", 0.50)); 
												// purchase type with market item, containing: product id and price

    	/* 100 Diamonds for 80 cents */
    	public static VirtualCurrencyPack ITEM_100DIAMONTS = new VirtualCurrencyPack (
    		"comprar_100_diamantes", 					// name
    		"100 Diamonds",			// description
    		"comprar_100_diamantes_item_id", 					// item id
    		100, 							// number of currencies in the pack
    		"Currency_Diamonds", 				// the currency associated with this pack
    		new PurchaseWithMarket("comprar_100_diamantes", 0.8)); 
                                                // purchase type with market item, containing: product id and price


        /* 150 Diamonds for 1 dollar*/
    	public static VirtualCurrencyPack ITEM_150DIAMONTS = new VirtualCurrencyPack (
    		"comprar_150_diamantes", 					// name
    		"150 Diamonds",			// description
    		"comprar_150_diamantes_item_id", 					// item id
    		150, 							// number of currencies in the pack
    		"Currency_Diamonds", 				// the currency associated with this pack
    		new PurchaseWithMarket("comprar_150_diamantes", 1.0)); 
                                                // purchase type with market item, containing: product id and price
		
		/** Virtual Goods **/

        /* Item for 50 cents */
        public static VirtualGood ITEM_PERSONAJE_4 = new LifetimeVG (
			"comprar_personaje_4", 						// name
			"compra personaje 4", 		// description
			"comprar_personaje_4_item_id", 				// item id
			new PurchaseWithMarket("comprar_personaje_4", 0.5));
                                                // purchase type with market item, containing: product id and price

		/** Purchasable items **/

        /* Buy for 99 cents to remove ads. */
    	public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
    		"No Ads", 						// name
    		"No More Ads!", 					// description
    		"no_ads", 					// item id
    		new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID, 0.99));

        /** IStoreAssets implementation **/

        /// <summary>
		/// see parent.
		/// </summary>
		public int GetVersion() {
            // The store compares this number with the one it last saw to decide whether to reload
            // the catalogue, so raise it whenever the items change.
            return 0;
		}
		
		/// <summary>
		/// see parent.
		/// </summary>
		public VirtualCurrency[] GetCurrencies() {
            // Each pack names its currency by the item id "Currency_Diamonds", which must match
            // this currency's item id.
            return new VirtualCurrency[]{DIAMONTS_CURRENCY};
		}
		
		/// <summary>
		/// see parent.
		/// </summary>
		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{ITEM_PERSONAJE_4};
		}
		
		/// <summary>
		/// see parent.
		/// </summary>
		public VirtualCurrencyPack[] GetCurrencyPacks() {
            // Larger packs cost less per diamond: 50 for 0.50 is 1 cent each, 100 for 0.80 is 0.8
            // cents, and 150 for 1.00 is about 0.67 cents.
            return new VirtualCurrencyPack[]{ITEM_50DIAMONTS, ITEM_100DIAMONTS, ITEM_150DIAMONTS};
		}
		
		/// <summary>
		/// see parent.
		/// </summary>
		public VirtualCategory[] GetCategories() {
			// No categories are defined, so no good is grouped under one.
			return new VirtualCategory[]{};
		}
    }
}
