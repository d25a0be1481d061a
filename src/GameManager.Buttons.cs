/*
 * Runs once per call as the game's input and screen-state pump: it keeps the ad state in step with
 * network reachability, pushes each hero's lock and clock level into its life controller, and then
 * consumes at most one pending UI button press. Button presses arrive as a string in the
 * PlayerPrefs key "LastButtonPressed", which acts as a one-slot mailbox: each handler compares it,
 * acts, and writes string.Empty so later checks in the same call fall through. Screens are plain
 * strings in CurrentScreen, and most handlers save the old value in PreviousScreen so a later
 * button can return there. Purchases only open "CompraScreen" and start a coroutine after clearing
 * the Yes, No and confirmed flags.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;
using Facebook.MiniJSON;
using System.Linq;


public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Order matters below: ads and sync run every call, then the button handlers run in sequence,
	/// so a press that one handler leaves uncleared is still seen by every later check in the same
	/// call.
	/// </summary>
	private void UpdateButtons(){

        //Anuncios
        if ( m_Forze_Ads ){
            // In forced mode the ad banner is shown or hidden on every call, following
            // m_Enable_Ads_up_forzed, but only while the device is reachable and
            // isConnectedToInternet was already true.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (isConnectedToInternet)
                {
                    if (m_Enable_Ads_up_forzed)
                    {
                        AdvertisementHandler.ShowAds();
                    }
                    else
                    {
                        AdvertisementHandler.HideAds();
                    }
                }
            }
        }
        else {
            // Outside forced mode the ad state only changes on a change of reachability;
            // first_time_test_Conection forces one decision on the first call even if
            // isConnectedToInternet already matches.
            if (Application.internetReachability != NetworkReachability.NotReachable) //Conectado a nettwork.
            {
                if (!isConnectedToInternet || first_time_test_Conection)
                {
                    // Both flags are set before the m_MuestraPublicidad test, so if ads are not
                    // wanted at the moment the connection appears, EnableAds is not tried again
                    // until reachability drops and returns.
                    isConnectedToInternet = true; first_time_test_Conection = false;
                    if (m_MuestraPublicidad)
                    {
                        Debug.Log("[][][][][][]Hay conexion a Internet[][][][][][]");
                        AdvertisementHandler.EnableAds();
                    }
                }
            }
            else
            {
                // Mirrors the connected branch: DisableAds is called once per loss of
                // reachability, not every call.
                if (isConnectedToInternet || first_time_test_Conection)
                {
                    isConnectedToInternet = false;
                    Debug.Log("[][][][][][]No Hay conexion a Internet[][][][][][]");
                    first_time_test_Conection = false;
                    AdvertisementHandler.DisableAds();
                }
            }
        }
        // botones salir de la aplicacion
		if(Input.GetButtonDown("Exit")){
			// Reacts to the "Exit" input axis defined in the project's input settings, independent
			// of the PlayerPrefs mailbox.
			Debug.Log("Exit");
			Application.Quit();
		}
		
        //----------------------------------------------------------------------
        //Mira si hay datos nuevos para:
        //  m_PersonajeBloqueado
        int bloqueoEnContador;
        //Batpig
        bloqueoEnContador = m_ControlVidasBatpig.GetPersonajeBloqueado();
        // GameManager's m_PersonajeBloqueado is the source of truth: each controller is written
        // only when its value differs, so unchanged values cost one read per hero per call.
        if(bloqueoEnContador != m_PersonajeBloqueado[(int)ePersonajes.Batpig]) m_ControlVidasBatpig.SetPersonajeBloqueado(m_PersonajeBloqueado[(int)ePersonajes.Batpig]);
        //Saiyan
        bloqueoEnContador = m_ControlVidasSaiyanPig.GetPersonajeBloqueado();
        if(bloqueoEnContador != m_PersonajeBloqueado[(int)ePersonajes.SaiyanPig]) m_ControlVidasSaiyanPig.SetPersonajeBloqueado(m_PersonajeBloqueado[(int)ePersonajes.SaiyanPig]);
        //Fhor
        bloqueoEnContador = m_ControlVidasFhor.GetPersonajeBloqueado();
		if(bloqueoEnContador != m_PersonajeBloqueado[(int)ePersonajes.Fhor]) m_ControlVidasFhor.SetPersonajeBloqueado(m_PersonajeBloqueado[(int)ePersonajes.Fhor]);
		//Forch
        bloqueoEnContador = m_ControlVidasForch.GetPersonajeBloqueado();
		if(bloqueoEnContador != m_PersonajeBloqueado[(int)ePersonajes.Forch]) m_ControlVidasForch.SetPersonajeBloqueado(m_PersonajeBloqueado[(int)ePersonajes.Forch]);
		//Superpig
        bloqueoEnContador = m_ControlVidasSuperPig.GetPersonajeBloqueado();
		if(bloqueoEnContador != m_PersonajeBloqueado[(int)ePersonajes.SuperPig]) m_ControlVidasSuperPig.SetPersonajeBloqueado(m_PersonajeBloqueado[(int)ePersonajes.SuperPig]);
		
		// m_NivelRelojPersonaje
		//Batpig
		if(m_ControlVidasBatpig.GetNivelReloj() != m_NivelRelojPersonaje[(int)ePersonajes.Batpig - 1]) m_ControlVidasBatpig.SetNivelReloj(m_NivelRelojPersonaje[(int)ePersonajes.Batpig - 1]);
		//Saiyan
		if(m_ControlVidasSaiyanPig.GetNivelReloj() != m_NivelRelojPersonaje[(int)ePersonajes.SaiyanPig - 1]) m_ControlVidasSaiyanPig.SetNivelReloj(m_NivelRelojPersonaje[(int)ePersonajes.SaiyanPig - 1]);
		//Fhor
		if(m_ControlVidasFhor.GetNivelReloj() != m_NivelRelojPersonaje[(int)ePersonajes.Fhor - 1]) m_ControlVidasFhor.SetNivelReloj(m_NivelRelojPersonaje[(int)ePersonajes.Fhor - 1]);
		//Forch
		if(m_ControlVidasForch.GetNivelReloj() != m_NivelRelojPersonaje[(int)ePersonajes.Forch - 1]) m_ControlVidasForch.SetNivelReloj(m_NivelRelojPersonaje[(int)ePersonajes.Forch - 1]);
		//Superpig
		if(m_ControlVidasSuperPig.GetNivelReloj() != m_NivelRelojPersonaje[(int)ePersonajes.SuperPig - 1]) m_ControlVidasSuperPig.SetNivelReloj(m_NivelRelojPersonaje[(int)ePersonajes.SuperPig - 1]);
		
		
		//Mira por transicion de la pantalla de "playing" a la de "level"
		if(CurrentScreen == "PlayingScreen" && m_NivelActual != m_UltimoNivelEnseñado){
			// A level change seen while playing switches to LevelScreen and records the level, so
			// the label is shown once per new level rather than every call.
			timeEtiquetaNivel = 0f;
			m_UltimoNivelEnseñado = m_NivelActual;
			CurrentScreen = @"LevelScreen";
		}
		
		if(CurrentScreen == "LevelScreen"){
			// Time.deltaTime is scaled, so the 3 second label time stops while Time.timeScale is
			// 0; at 60 frames per second it lasts about 180 calls.
			timeEtiquetaNivel += Time.deltaTime;
			if(timeEtiquetaNivel >= 3f){
				CurrentScreen = "PlayingScreen";
				timeEtiquetaNivel = 0f;
			}
		}
		
		//Pone el mensaje del pig en su sitio
		if(m_PigMessage && _player){
			// Keeps the pig's message 2 units right of and 1 unit above the player, at the
			// player's depth; skipped when either object is missing.
			m_PigMessage.transform.position = new Vector3(_player.transform.position.x + 2, _player.transform.position.y + 1, _player.transform.position.z);
		}
		
		// Groups the four start and restart presses so the clear after them covers all four; while
		// none is pending, the else branch resets m_SpeedMultiplier to 1 on every call.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Start_Btn" || PlayerPrefs.GetString("LastButtonPressed") == "Restart_Btn_Pay" || PlayerPrefs.GetString("LastButtonPressed") == "Restart_Btn_No_Pay" || PlayerPrefs.GetString("LastButtonPressed") == "Restart_Btn"){
			
			if(PlayerPrefs.GetString("LastButtonPressed") == "Start_Btn"){
				// A fresh start resets the column count in all four places that hold it: the
				// player, m_contadorColum, the on-screen counter and the static
				// PlayerControlador.m_ColumTotales.
				RestoreScene();
				_player.SetColumnasTotales(0);
				m_contadorColum = 0;
				m_contadorColumnas.SetValue(0);
                PlayerControlador.m_ColumTotales = 0;
			}
			else if(PlayerPrefs.GetString("LastButtonPressed") == "Restart_Btn"){
				// With a positive record, restart first goes to Restore_RecordScreen, whose
				// buttons come back here as Restart_Btn_Pay or Restart_Btn_No_Pay; with no record
				// it resets like a fresh start.
				if(m_CurrentRecord > 0){
					CurrentScreen = "Restore_RecordScreen";
				}
				else{
					RestoreScene();
					_player.SetColumnasTotales(0);
					m_contadorColum = 0;
					m_contadorColumnas.SetValue(0);
                    PlayerControlador.m_ColumTotales = 0;
				}
			}
			else if(PlayerPrefs.GetString("LastButtonPressed") == "Restart_Btn_Pay"){
				// Paying takes the price from both the local counter and the first store currency,
				// then saves both before restoring; for example with 20 diamonds, a price of 5 and
				// a record of 37, the run restarts at 37 columns with 15 diamonds.
				m_contadorDiamonts -= m_RestoreScorePricePublic;
				StoreInfo.Currencies[0].Take(m_RestoreScorePricePublic);
				StoreInfo.Save();
				Save(true);
				RestoreScene();
				_player.SetColumnasTotales(m_CurrentRecord);
				m_contadorColum = m_CurrentRecord;
				m_contadorColumnas.SetValue(m_contadorColum);
                PlayerControlador.m_ColumTotales = m_contadorColum;
			}
			else if(PlayerPrefs.GetString("LastButtonPressed") == "Restart_Btn_No_Pay"){
				RestoreScene();
				_player.SetColumnasTotales(0);
				m_contadorColum = 0;
				m_contadorColumnas.SetValue(0);
                PlayerControlador.m_ColumTotales = 0;
			}
			// Cleared once for every branch, including Restart_Btn with a record, since the
			// restore screen sends its own button.
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		else{
			m_SpeedMultiplier = 1f;
		}

		// MainMenu_Btn has three cases: outside pause with m_finishCounterEffect unset it tears
		// the run down, from PauseScreen it also clears the level, and otherwise it just returns
		// to PreviousScreen.
		if(PlayerPrefs.GetString("LastButtonPressed") == "MainMenu_Btn" && !PlayerControlador.m_finishCounterEffect && CurrentScreen != "PauseScreen") {
			
			// The player clone is destroyed and the references dropped, so code that runs later
			// must treat _player as null until a new run creates it.
			DestroyObject(PlayerClone);
			_player = null;
			CabezaLaser = null;
			
			PreviousScreen = CurrentScreen;
			CurrentScreen = "MainScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			m_contadorColumnasMove.hide();
			m_contadorEstrellasMove.hide();
			m_contadorDiamantesMove.hide();
			
			m_audio.clip = m_musicIntro;
			m_audio.loop = true;
            if ( m_musicEnable ) {
				m_audio.Play();
			}
			
			m_MuestraTutorial = false;
			m_RachaEstrellaActiva = false;
			m_NumEstrellasActual = 0;
			m_MuestraItemBgrInicial = true;
			m_HayNuevoRecord = false;
			m_bNivelDeNoche = false;
			// Run state is reset to its menu values, with the current height set back to 10.
			m_AlturaActual = 10;
			
			//Fondo de noche
			if(m_fondo){
				// Resets the background tint to opaque white, undoing the night level colouring.
				m_fondo.renderer.material.color = new Color(1f,1f,1f,1f);
			}
		}
		else if(PlayerPrefs.GetString("LastButtonPressed") == "MainMenu_Btn" && CurrentScreen == "PauseScreen") {
			
			// The paused run is left mid-level, so the pig is restored and every cloned column
			// destroyed before the same teardown as the non-paused case.
			_player.RestorePig();
            m_TiempoUltimaColumna = 0.0f;
			
			// The count is read once because RemoveAt shrinks the list; removing index 0 nTam
			// times empties it, and an empty list runs no iterations.
			int nTam = ColumsCloned.Count;
			for(int i = 0; i < nTam; i++) {
				DestroyImmediate(ColumsCloned[0]);
				ColumsCloned.RemoveAt(0);
			}
			
			DestroyObject(PlayerClone);
			_player = null;
			CabezaLaser = null;
			
			PreviousScreen = CurrentScreen;
			CurrentScreen = "MainScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			m_contadorColumnasMove.hide();
			m_contadorEstrellasMove.hide();
			m_contadorDiamantesMove.hide();
			
			
			
			m_audio.clip = m_musicIntro;
			m_audio.loop = true;
			if ( m_musicEnable ) {
				m_audio.Play();
			}
			
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			// Pause set Time.timeScale to 0, so leaving through the menu must set it back to 1 or
			// everything driven by deltaTime would stay frozen.
			Time.timeScale = 1f;
			m_MuestraTutorial = false;
			m_RachaEstrellaActiva = false;
			m_NumEstrellasActual = 0;
			m_MuestraItemBgrInicial = true;
			m_HayNuevoRecord = false;
			m_bNivelDeNoche = false;
			m_AlturaActual = 10;
			
			//Fondo de noche
			if(m_fondo){
				m_fondo.renderer.material.color = new Color(1f,1f,1f,1f);
			}
		}
		else if(PlayerPrefs.GetString("LastButtonPressed") == "MainMenu_Btn"){
			// Reached when m_finishCounterEffect is set and the game is not paused: the press only
			// returns to the previous screen.
			CurrentScreen = PreviousScreen;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Friends_Btn"){
			// Friends opens only when logged in to Facebook and the friend list is ready;
			// otherwise the press is cleared and nothing changes.
			if(FB.IsLoggedIn && m_ListaAmigosReady){
				PreviousScreen = CurrentScreen;
				CurrentScreen = "FriendsScreen";
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Friends_Restart_Btn"){
			CurrentScreen = PreviousScreen;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Cfg_Btn"){
			PreviousScreen = CurrentScreen;
			CurrentScreen = "CfgScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Select_Btn"){
			PreviousScreen = CurrentScreen;
			CurrentScreen = "Select_PlayerScreen";
			// The character screen always opens on Floppy's page, with the index that the clock
			// and unlock handlers read.
			CurrentSecondScreen = "BuyFloppySreen";
			CurrentSecondScreenIdx = (int)ePersonajes.Floppy;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Help_Btn"){
			PreviousScreen = CurrentScreen;
			CurrentScreen = "HelpScreen1";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		// The help screens form a small graph: from HelpScreen1 up goes to 3, from 3 up goes to 2,
		// from 2 down goes to 3 and from 3 down goes to 1.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Ayuda_Up_Btn_1"){
			CurrentScreen = "HelpScreen3";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Ayuda_Up_Btn_3"){
			CurrentScreen = "HelpScreen2";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Ayuda_Down_Btn_2"){
			CurrentScreen = "HelpScreen3";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Ayuda_Down_Btn_3"){
			CurrentScreen = "HelpScreen1";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Ayuda_Up_Btn_2"){
			// This help button leaves the game screen unchanged and opens a web page in the system
			// browser.
			Application.OpenURL("http://studio.example/");
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "MainMenu_Btn"){
			CurrentScreen = "MainScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "SelectLevel_Btn"){
			CurrentScreen = "SelectLevelScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		// Level up steps through levels 1 to m_UltimoNivelAlcanzado and wraps past the last one to
		// 0 in random mode or to 1 otherwise; for example with 5 reached, 4 goes to 5 and 5 goes
		// to 0 or 1.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Level_Up_Btn" && CurrentScreen == "SelectLevelScreen"){
			if(m_NivelCargado + 1 <= m_UltimoNivelAlcanzado){
				m_NivelCargado++;
				m_NivelActual = m_NivelCargado;
			}
			else{
				if(m_ModoRandomEnable){
					m_NivelActual = 0;
					m_NivelCargado = 0;
				}
				else{
					m_NivelActual = 1;
					m_NivelCargado = 1;
				}
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		// Level down is the reverse: in random mode 1 goes to 0, levels of 2 or more step down,
		// and 0, or 1 without random mode, wraps to the last level reached.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Level_Down_Btn" && CurrentScreen == "SelectLevelScreen"){
			if(m_ModoRandomEnable && m_NivelCargado == 1){
				m_NivelActual = 0;
				m_NivelCargado = 0;
			}
			else if(m_NivelCargado - 1 >= 1){
				m_NivelCargado--;
				m_NivelActual = m_NivelCargado;
			}
			else{
				m_NivelActual = m_UltimoNivelAlcanzado;
				m_NivelCargado = m_UltimoNivelAlcanzado;
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Dev_Btn"){
			CurrentScreen = "DevScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "info_Btn"){
			CurrentScreen = "InfoScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Logros_Btn"){
			CurrentScreen = "LogrosScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			
			// Opening achievements zeroes the "since last time" counters, sets m_curPlayer to -1
			// and removes any player clone.
			m_BloquesRotosUltimaVez = 0;
			m_EstrellasRecogidasUltimaVez = 0; 
			m_EnemigosDerrotadosUltimaVez = 0;
			m_ColumnasUltimaVez = 0;
			
			m_curPlayer = -1;
			if( _player != null ) {
				DestroyObject(PlayerClone);
				_player = null;
			}
			
			// A second PlayerPrefs mailbox, "LastEventActualizaLogros", is set here for other code
			// to read.
			PlayerPrefs.SetString("LastEventActualizaLogros","ActualizaLogros");
			
		}
		// The three settings buttons only save while CfgScreen is shown; on any other screen the
		// press stays pending.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Snd_Btn" && CurrentScreen == "CfgScreen"){
			Save(true);
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Music_Btn" && CurrentScreen == "CfgScreen"){
			Save(true);
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Graphic_Btn" && CurrentScreen == "CfgScreen"){
			Save(true);
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "ForzarSave"){
			Save(true);
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "FloppyPlayer"){
			// Floppy needs no lives or lock check; ChangePlayer swaps the running hero only when a
			// clone exists and the selector was opened from play, otherwise the choice applies to
			// the next run.
			if(m_curPlayer != (int)ePersonajes.Floppy){
				m_curPlayer = (int)ePersonajes.Floppy;
			
				if(PlayerClone && PreviousScreen == "PlayingScreen"){
					ChangePlayer();
				}
			}
			
			CurrentScreen = PreviousScreen;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			Time.timeScale = 1f;
		}
		
		// Same as FloppyPlayer; the Change variant comes from the in-game selector.
		if(PlayerPrefs.GetString("LastButtonPressed") == "ChangeFloppyPlayer"){
			if(m_curPlayer != (int)ePersonajes.Floppy){
				m_curPlayer = (int)ePersonajes.Floppy;
				
				if(PlayerClone && PreviousScreen == "PlayingScreen"){
					ChangePlayer();
				}
			}
			
			CurrentScreen = PreviousScreen;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			Time.timeScale = 1f;
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Salir_diamant_btn"){
			CurrentScreen = PreviousScreen;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Salir_Personaje_btn"){
			// Backs out of a hero's detail page to the selector variant that matches where
			// selection began; any other PreviousScreen leaves CurrentScreen unchanged.
			if(PreviousScreen == "MainScreen") CurrentScreen = "Select_PlayerScreen";
			if(PreviousScreen == "PlayingScreen") CurrentScreen = "Select_PlayerScreen_Playing";
			m_AnimacionPresentacionSaiyan.Play("ScreenSayianStop");
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Change_Hero_Btn"){
			PreviousScreen = CurrentScreen;
			CurrentScreen = "Select_PlayerScreen_Playing";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			Time.timeScale = 1f;
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Playing_Btn"){
			CurrentScreen = PreviousScreen;
			// Returns to the saved screen and then sets PreviousScreen to MainScreen, so a later
			// "back" from there leads to the main menu.
			PreviousScreen = "MainScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			Time.timeScale = 1f;
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Si_Comprar_Btn"){
			// The Yes and No buttons only set flags for the running purchase coroutine to read.
			// m_RespuestaConfirmada marks that an answer was given.
			m_PresionaBotonYes = true;
			m_RespuestaConfirmada = true;
			CurrentScreen = PreviousScreen;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "No_Comprar_Btn"){
			m_PresionaBotonNo = true;
			m_RespuestaConfirmada = true;
			CurrentScreen = PreviousScreen;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		// The clock is checked like the heroes below: enough diamonds (PrecioReloj) and not yet at
		// its top level 5; otherwise the press is dropped.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Comprar_Reloj_Btn" && (m_contadorDiamonts < PrecioReloj() || m_NivelRelojPersonaje[CurrentSecondScreenIdx - 1] >= 5)){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		// Only presses that passed the check above remain here; the three answer flags are cleared
		// before the coroutine starts so it does not read an answer left from an earlier purchase.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Comprar_Reloj_Btn"){
			m_PresionaBotonYes = false;
			m_PresionaBotonNo = false;
			m_RespuestaConfirmada = false;
			PreviousScreen = CurrentScreen;
			CurrentScreen = "CompraScreen";
			StartCoroutine(ComprarReloj());
			Debug.Log("<---Quiere comprar reloj--->");
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		// Each unlock opens the confirm screen only if the hero's lock value is -1 and the counter
		// meets its threshold: Batpig 1, Fhor 15, Forch 10, SaiyanPig 80 and SuperPig 100;
		// otherwise the press is dropped.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Unlock_Batpig_Btn"){
			if(m_contadorDiamonts >= 1 && m_PersonajeBloqueado[(int)ePersonajes.Batpig] == -1){
				m_PresionaBotonYes = false;
				m_PresionaBotonNo = false;
				m_RespuestaConfirmada = false;
				PreviousScreen = CurrentScreen;
				CurrentScreen = "CompraScreen";
				StartCoroutine(ComprarBatPig());
				Debug.Log("<---Quiere comprar a batpig--->");
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Unlock_Saiyanpig_Btn"){
			if(m_contadorDiamonts >= 80 && m_PersonajeBloqueado[(int)ePersonajes.SaiyanPig] == -1){
				m_PresionaBotonYes = false;
				m_PresionaBotonNo = false;
				m_RespuestaConfirmada = false;
				PreviousScreen = CurrentScreen;
				CurrentScreen = "CompraScreen";
				StartCoroutine(ComprarSaiyanpig());
				Debug.Log("<---Quiere comprar a SaiyanPig--->");
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Unlock_Fhor_Btn"){
			if(m_contadorDiamonts >= 15 && m_PersonajeBloqueado[(int)ePersonajes.Fhor] == -1){
				m_PresionaBotonYes = false;
				m_PresionaBotonNo = false;
				m_RespuestaConfirmada = false;
				PreviousScreen = CurrentScreen;
				CurrentScreen = "CompraScreen";
				StartCoroutine(ComprarFhor());
				Debug.Log("<---Quiere comprar a Fhor--->");
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		// Forch is also gated on m_DePago being positive; when it is not, the press is left in
		// PlayerPrefs rather than cleared.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Unlock_Forch_Btn" && m_DePago > 0){
			if(m_contadorDiamonts >= 10 && m_PersonajeBloqueado[(int)ePersonajes.Forch] == -1){
				m_PresionaBotonYes = false;
				m_PresionaBotonNo = false;
				m_RespuestaConfirmada = false;
				PreviousScreen = CurrentScreen;
				CurrentScreen = "CompraScreen";
				StartCoroutine(ComprarForch());
				Debug.Log("<---Quiere comprar a Forch--->");
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Unlock_Superpig_Btn"){
			if(m_contadorDiamonts >= 100 && m_PersonajeBloqueado[(int)ePersonajes.SuperPig] == -1){
				m_PresionaBotonYes = false;
				m_PresionaBotonNo = false;
				m_RespuestaConfirmada = false;
				PreviousScreen = CurrentScreen;
				CurrentScreen = "CompraScreen";
				StartCoroutine(ComprarSuperPig());
				Debug.Log("<---Quiere comprar a SuperPig--->");
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "BatpigPlayer"){
			// A hero can be chosen only with lives left and a lock value of 0; otherwise
			// m_curPlayer falls back to Floppy and the screen stays as it is.
			if(m_ControlVidasBatpig.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.Batpig] == 0){
				if(m_curPlayer != (int)ePersonajes.Batpig){
					m_curPlayer = (int)ePersonajes.Batpig;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				CurrentScreen = PreviousScreen;
				Time.timeScale = 1f;
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "ChangeBatpigPlayer"){
			if(m_ControlVidasBatpig.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.Batpig] == 0){
				if(m_curPlayer != (int)ePersonajes.Batpig){
					m_curPlayer = (int)ePersonajes.Batpig;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				CurrentScreen = PreviousScreen;
				Time.timeScale = 1f;
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "SaiyanpigPlayer"){
			// Unlike the Batpig, Forch and SuperPig handlers, the SaiyanPig and Fhor handlers
			// leave Time.timeScale as it is.
			if(m_ControlVidasSaiyanPig.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.SaiyanPig] == 0){
				if(m_curPlayer != (int)ePersonajes.SaiyanPig){
					m_curPlayer = (int)ePersonajes.SaiyanPig;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				CurrentScreen = PreviousScreen;
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "ChangeSaiyanpigPlayer"){
			if(m_ControlVidasSaiyanPig.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.SaiyanPig] == 0){
				if(m_curPlayer != (int)ePersonajes.SaiyanPig){
					m_curPlayer = (int)ePersonajes.SaiyanPig;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				CurrentScreen = PreviousScreen;
			}
			else{ 
				m_curPlayer = (int)ePersonajes.Floppy;
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "FhorPlayer"){
			if(m_ControlVidasFhor.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.Fhor] == 0){
				if(m_curPlayer != (int)ePersonajes.Fhor){
					m_curPlayer = (int)ePersonajes.Fhor;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				CurrentScreen = PreviousScreen;
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Buy_Diamonts_btn"){
			//Muestra la pantalla de comprar diamantes
			PreviousScreen = CurrentScreen;
			// Saves the current screen so Salir_diamant_btn can return to it.
			CurrentScreen = "BuyDiamontsScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "ChangeFhorPlayer"){
			if(m_ControlVidasFhor.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.Fhor] == 0){
				if(m_curPlayer != (int)ePersonajes.Fhor){
					m_curPlayer = (int)ePersonajes.Fhor;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				CurrentScreen = PreviousScreen;
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "ForchPlayer"){
			if(m_ControlVidasForch.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.Forch] == 0){
				if(m_curPlayer != (int)ePersonajes.Forch){
					m_curPlayer = (int)ePersonajes.Forch;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				CurrentScreen = PreviousScreen;
				Time.timeScale = 1f;
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "ChangeForchPlayer"){
			if(m_ControlVidasForch.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.Forch] == 0){
				if(m_curPlayer != (int)ePersonajes.Forch){
					m_curPlayer = (int)ePersonajes.Forch;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				CurrentScreen = PreviousScreen;
				Time.timeScale = 1f;
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "SuperpigPlayer"){
			if(m_ControlVidasSuperPig.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.SuperPig] == 0){
				if(m_curPlayer != (int)ePersonajes.SuperPig){
					m_curPlayer = (int)ePersonajes.SuperPig;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				
				CurrentScreen = PreviousScreen;
				Time.timeScale = 1f;
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "ChangeSuperpigPlayer"){
			if(m_ControlVidasSuperPig.GetNumVidas() > 0 && m_PersonajeBloqueado[(int)ePersonajes.SuperPig] == 0){
				if(m_curPlayer != (int)ePersonajes.SuperPig){
					m_curPlayer = (int)ePersonajes.SuperPig;
				
					if(PlayerClone && PreviousScreen == "PlayingScreen"){
						ChangePlayer();
					}
				}
				
				CurrentScreen = PreviousScreen;
				Time.timeScale = 1f;
				
			}
			else{ m_curPlayer = (int)ePersonajes.Floppy; }
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		// SaveReset is called straight away, with no confirm screen.
		if(PlayerPrefs.GetString("LastButtonPressed") == "Reset_Btn"){
			Debug.Log("--<Hard reset by button>--");
			SaveReset();
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Ads_up_btn"){
			// Once pressed, forced ad mode stays on for the rest of the session, since nothing
			// here sets m_Forze_Ads back to false; each press toggles whether ads show.
			m_Forze_Ads = true;
			m_Enable_Ads_up_forzed = !m_Enable_Ads_up_forzed;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			Debug.Log ("Ads up: "+m_Enable_Ads_up_forzed);
		}
        
		if(PlayerPrefs.GetString("LastButtonPressed") == "SaveNow_btn"){
			Save(true);
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}

		if(PlayerPrefs.GetString("LastButtonPressed") == "Pause_Btn")
		{
			Debug.Log("--------------Pausa Game---------------");
			PreviousScreen = CurrentScreen;
			CurrentScreen = "PauseScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			// Setting Time.timeScale to 0 freezes everything driven by deltaTime, including the
			// level label timer, until a resume, restart or menu button sets it back to 1.
			Time.timeScale = 0f;
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Pause_pause_Btn")
		{
			Debug.Log("--------------Resume Game---------------");
			// Resuming always returns to PlayingScreen rather than PreviousScreen.
			CurrentScreen = "PlayingScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			Time.timeScale = 1f;
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Restart_Pause_Btn")
		{
			Debug.Log("--------------Exit Game---------------");
			CurrentScreen = "ReadyScreen";
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			// Restarting from pause restores the pig, unfreezes time and resets the run flags,
			// then waits on ReadyScreen; the column clones are left in place.
			_player.RestorePig();
			Time.timeScale = 1f;
			m_MuestraTutorial = false;
			m_RachaEstrellaActiva = false;
			m_NumEstrellasActual = 0;
			m_HayNuevoRecord = false;
			m_bNivelDeNoche = false;
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Next_Player_Btn"){
			// The hero pages form a carousel in the order Floppy, Batpig, Fhor, Forch, SaiyanPig,
			// SuperPig, which is not the enum order; on the last page nothing matches, so it does
			// not wrap.
			switch(CurrentSecondScreen){
				case "BuyFloppySreen" :
					CurrentSecondScreen = "BuyBatpigSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.Batpig; //1;
				break;
				case "BuyBatpigSreen" :
					CurrentSecondScreen = "BuyFhlorSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.Fhor; //3;
				break;
				case "BuyFhlorSreen" :
					CurrentSecondScreen = "BuyForchSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.Forch; //4;
				break;
				case "BuyForchSreen" :
					CurrentSecondScreen = "BuySayianSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.SaiyanPig; //2;
				break;
				case "BuySayianSreen" :
					CurrentSecondScreen = "BuySuperpigSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.SuperPig; //5;
				break;
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		if(PlayerPrefs.GetString("LastButtonPressed") == "Prev_Player_Btn"){
			// Walks the same order backwards and stops at Floppy, whose page has no case.
			switch(CurrentSecondScreen){
				case "BuySuperpigSreen" :
					CurrentSecondScreen = "BuySayianSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.SaiyanPig; // 2;
				break;
				case "BuySayianSreen" :
					CurrentSecondScreen = "BuyForchSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.Forch; //4;
				break;
				case "BuyForchSreen" :
					CurrentSecondScreen = "BuyFhlorSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.Fhor; //3;
				break;
				case "BuyFhlorSreen" :
					CurrentSecondScreen = "BuyBatpigSreen";
					CurrentSecondScreenIdx = (int)ePersonajes.Batpig; //1;
				break;
				case "BuyBatpigSreen" :
					CurrentSecondScreen = "BuyFloppySreen";
					CurrentSecondScreenIdx = (int)ePersonajes.Floppy; //0;
				break;
				
			}
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
		}
		
		
		// A separate "GameEvent" mailbox lets other code ask for a loose star at the player's
		// position; the event is cleared after one star is made.
		if(PlayerPrefs.GetString("GameEvent") == "CreateEstrellaSuelta"){
			CreateEstrellaSuelta(_player.transform.position, 0.0f);
			PlayerPrefs.SetString("GameEvent",string.Empty);
		}
		
	}
}
