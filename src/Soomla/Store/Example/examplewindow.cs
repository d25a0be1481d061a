using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

namespace Soomla.Store.Example {
/// <summary>
/// Drives the store screen from Soomla events and from the "LastButtonPressed" string in
/// PlayerPrefs, which other scripts set and this one clears once handled.
/// </summary>
public class examplewindow : MonoBehaviour {
        /// <summary>
        /// The goods.
        /// </summary>
        public static List<VirtualGood> Goods;

   	public TextMesh m_Titulo;
   	public TextMesh m_Descripcion;
   	public TextMesh m_prize_Forch;
   	
   	private int m_LastItemToBuy = -1;
   	private int m_CurItemToBuy = 0;

   	public Transform cube;
   	public float totTime;
   	public float secTime = 4f;
   	public static bool m_SoomlaReady;

	// Use this for initialization
	void Start () {
        // Handlers are attached before Initialize so the initialized event raised during startup
        // is not missed.
        StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged; 
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;	
        StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;

		SoomlaStore.Initialize(new ExampleAssets());
	}
	
	public void  onGoodBalanceChanged (VirtualGood good, int balance, int amountAdded)
	{
        Debug.Log("[Soomla] Event onGoodBalanceChanged: " + good.Name + " balance: " + balance + " amountAdded: " + amountAdded);
                   
        Debug.Log("Personaje Florch desbloqueado con dinero!!!");
		// Index 4 of m_PersonajeBloqueado is the Forch character; 0 means unlocked. This runs on
		// any good's balance change, not only that purchase.
		GameManager.m_PersonajeBloqueado[(int)GameManager.ePersonajes.Forch] = 0;					
					
		if(FB.IsLoggedIn)
		{
			PlayerPrefs.SetString("LastButtonPressed", "Share_Unlock_forch_btn");
		}
		else
		{
			PlayerPrefs.SetString("LastButtonPressed", "SaveNow_btn");
		}
    }
        
    public void  onItemPurchased (PurchasableVirtualItem pvi, string payload){
        Debug.Log("[Soomla] Event onItemPurchased " + payload);
    }                   
    
    // Se ejecuta cada vez que compras Diamantes con Soomla
     public void onCurrencyBalanceChanged(VirtualItem item, int balance, int amountAdded) {
        
        Debug.Log("[Soomla] Event BalanceChanged actual balance: " + balance + " added: " + amountAdded); 
        
        // Purchased amount is the store balance minus the game's own counter; e.g. balance 75 with
        // counter 65 gives 10.
        int cantidad_diamantes_comprados = balance - (int) GameManager.m_contadorDiamonts;
        // Only applies when the difference equals amountAdded, so a stale or lower store balance
        // (e.g. balance 4 vs counter 65, added 0) never rolls the counter back.
        if( cantidad_diamantes_comprados > 0 && amountAdded == cantidad_diamantes_comprados ) // Para evitar resetear m_contadorDiamonds a valores de antes...podria pasar q amountAdded = 0, balance = 4, y m_contadorDiamonds = 65
        {
           Debug.Log("[Soomla] Updated in BalanceChanged - m_contadorDiamonts + "+amountAdded);
           GameManager.m_contadorDiamonts += cantidad_diamantes_comprados;
           GameManager.m_contadorDiamontsTotales += cantidad_diamantes_comprados;
           GameManager.m_NumDiamantesComprados += cantidad_diamantes_comprados;
           
            // Persist right after crediting, and request a save through the button channel.
            StoreInfo.Save();    //...SAVE DATA
            PlayerPrefs.SetString("LastButtonPressed","SaveNow_btn");
		} else 
            Debug.Log("[Soomla] do not need Update m_contadorDiamonds !");
    }
    
// Soomla inicializado recoger datos iniciales y configuraciones
	public void onSoomlaStoreInitialized () {
		if (StoreInfo.Currencies.Count > 0) 
		{
			try 
			{
				// Giving 0 touches the first currency so its balance exists; a missing item is
				// only logged.
				StoreInventory.GiveItem (StoreInfo.Currencies [0].ItemId, 0);
				SoomlaUtils.LogDebug ("SOOMLA ExampleEventHandler", "Currency balance:" + 
				                      StoreInventory.GetItemBalance (StoreInfo.Currencies [0].ItemId));
			} catch (VirtualItemNotFoundException ex) 
			{
				SoomlaUtils.LogError ("SOOMLA ExampleEventHandler", ex.Message);
			}
	   	
		}
			
        // Populate lists
        CurrencyPacks = StoreInfo.CurrencyPacks;
		Goods = StoreInfo.Goods;
			

        //Actualizar Currency correctamente al iniciar
        if( GameManager.m_contadorDiamonts != StoreInfo.Currencies[0].GetBalance() )
        {
           Debug.Log("[Soomla] Reseting currency balance to " + GameManager.m_contadorDiamonts);          
           StoreInfo.Currencies[0].ResetBalance( (int) GameManager.m_contadorDiamonts);
		}

       // Iniciar Soomla
       SoomlaStore.StartIabServiceInBg();
       // Update indexes CurrencyPacks, so it depends on this event having run first.
       m_SoomlaReady = true;
            
       if( m_prize_Forch )
       {
       		// Versión gratis precio 0.5
	   		if( GameManager.m_DePago == 0)
			{
				// Precio personaje de compra principal
		        PurchasableVirtualItem purchasableItem = StoreInfo.GetPurchasableItemWithProductId( Goods[0].Name );
		        // Cast assumes the first good is sold through the market; another purchase type
		        // throws here.
		        MarketItem market_item = ((PurchaseWithMarket)purchasableItem.PurchaseType).MarketItem;
		            
		        // Before market details arrive the price string is empty, so a fixed fallback
		        // price is shown.
		        if( market_item.MarketPriceAndCurrency == string.Empty )
		        	m_prize_Forch.text = "0.50";
		        else 
					m_prize_Forch.text = market_item.MarketPriceAndCurrency;
			}
			else	// PER si no paga
			{
				m_prize_Forch.text = "10";
			}
		}
	}

		

// Actualizaciones de cambios en pantallas
 	private void Update()
   	{
   		// Pulsar la flecha de compra de diamantes derecha
   		if( PlayerPrefs.GetString("LastButtonPressed") == "Next_Buy_Btn" )
        {
            // Each handled button is cleared first so it acts once, not every frame.
            PlayerPrefs.SetString("LastButtonPressed",string.Empty);
            m_CurItemToBuy ++;
            // Clamps to the last pack; with an empty list this leaves -1.
            if ( CurrencyPacks.Count <= m_CurItemToBuy )
               m_CurItemToBuy = CurrencyPacks.Count - 1;	               	  
        }
            
   		// Pulsar la flecha de compra de diamantes izquierda
        if( PlayerPrefs.GetString("LastButtonPressed") == "Prev_Buy_Btn" )
        {
            PlayerPrefs.SetString("LastButtonPressed",string.Empty);
            m_CurItemToBuy --;
            
            if ( m_CurItemToBuy < 0 )
               m_CurItemToBuy = 0;	               	  
        }
       		
       	// Pulsada la compra de diamantes  
       	if( PlayerPrefs.GetString("LastButtonPressed") == "buy_diamonts_now_btn" )
        {
            PlayerPrefs.SetString("LastButtonPressed",string.Empty);
            
            // Comprar cantidades de diamantes
            try 
            {
                 // Uses m_LastItemToBuy, the pack whose price is on screen, not the arrow
                 // selection; while it is still -1 the index throws and is only logged.
                 StoreInventory.BuyItem (CurrencyPacks[m_LastItemToBuy].ItemId);
             }
             catch (System.Exception ex ) 
             {
             	Debug.Log("ERROR SOOMLA/UNITY" + ex.Message);
             }
		}
			
		// Pulsar sección de comprar personaje Forch
		if( PlayerPrefs.GetString("LastButtonPressed") == "Unlock_Forch_Btn" && GameManager.m_DePago == 0 )
		{
		    PlayerPrefs.SetString("LastButtonPressed",string.Empty);
               
		    // Forzar a resetear si es necesario
		    if( GameManager.m_PersonajeBloqueado[(int)GameManager.ePersonajes.Forch] != 0 )
            {
        	   StoreInfo.Goods[0].ResetBalance(0);
        	}
               
               // Soomla intento de compra personaje
            try 
            {
                 StoreInventory.BuyItem (Goods[0].ItemId);
            }
            catch (System.Exception ex )
            {
                 Debug.Log("ERROR SOOMLA/UNITY" + ex.Message);
            }
		}
			
		
			// Pantalla de compra de diamantes 
			if( GameManager.CurrentScreen == "BuyDiamontsScreen" && ( m_LastItemToBuy != m_CurItemToBuy ) )
			{
		        m_LastItemToBuy = m_CurItemToBuy;		                    			

		        // Precios de la info del producto
                PurchasableVirtualItem purchasableItem = StoreInfo.GetPurchasableItemWithProductId( CurrencyPacks[m_LastItemToBuy].Name );
                MarketItem market_item = ((PurchaseWithMarket)purchasableItem.PurchaseType).MarketItem;
			
			    // Muestro nuevo precio y titulo
	            m_Descripcion.text = "Buy " + CurrencyPacks[m_LastItemToBuy].Description + "  - Price: " + market_item.MarketPriceAndCurrency;
	            m_Titulo.text = CurrencyPacks[m_LastItemToBuy].Description;
			}

			if( Time.timeSinceLevelLoad > totTime) 
			{
				totTime = Time.timeSinceLevelLoad + secTime;
			}
			

			// Colour checks run in order, so the 100-gem flag wins over the 50-gem ones.
			if( PlayerPrefs.GetInt("comprar_50_diamantes") == 0 && cube )
			   cube.transform.renderer.material.color = Color.red;
			if( PlayerPrefs.GetInt("comprar_50_diamantes") == 1 && cube)
			   cube.transform.renderer.material.color = Color.green;
			if( PlayerPrefs.GetInt("comprar_100_diamantes") == 1 && cube)
			   cube.transform.renderer.material.color = Color.blue;
		}
		
	private void CheckIAP_PurchaseStatus()
	{
		foreach (VirtualCurrencyPack pvi in CurrencyPacks)
		{
			// Marks each pack owned in PlayerPrefs under its item id once its balance is at least
			// 1.
			if( StoreInventory.GetItemBalance(pvi.ItemId) >= 1 )
				PlayerPrefs.SetInt(pvi.ItemId.ToString(), 1);
		}
	}
	
	void OnGUI()
	{
		if (GameManager.CurrentScreen != "BuyDiamontsScreen")
			return;
	}
	
    
	// Ajusta el texto a un ancho de línea
    private string ResolveTextSize(string input, int lineLength) {
        var words = input.Split(" "[0]);
        string result = string.Empty;
        string tempLine = string.Empty;

        foreach (var s in words) {
            string lineWithWord = tempLine + " " + s;             //  Ańade la palabra actual a la línea
            
            if (lineWithWord.Length > lineLength) {				// Si pasa del máximo actual
                result += tempLine + "\n";                      // Ańado a resultado la anterior
                tempLine = s;                                   // Pongo nueva palabra temporal
            }
            else
                tempLine = lineWithWord;						    // En caso de no pasarse del actual

        }

        result += tempLine;                                     // Ańade la última línea 

         // Every line built from an empty start begins with a space; dropping the first character
         // removes the leading one. An empty input leaves only " " before this.
         return result.Substring(1, result.Length - 1);         // Elimina 1 character
    }

    static new public List<VirtualCurrencyPack> CurrencyPacks = null;
}
}
