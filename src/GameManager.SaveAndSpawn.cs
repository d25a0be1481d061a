/*
 * Saves the manager's progress to a binary file under the persistent data path and to PlayerPrefs,
 * keeps the first Soomla currency and good in line with it, and spawns gameplay objects. SaveReset
 * builds a default PlayerData and writes the same defaults into the manager fields and the five
 * ControlVidas components. Save copies the current fields into a fresh PlayerData and writes it
 * only when forced or when the PlayerPrefs snapshot shows a change. Load reads the file back into
 * fields and components, and falls back to SaveReset on the web player, on a missing file or on
 * any exception. The "Record" and "Diamantes" keys are rewritten whenever a reset, save or load
 * finishes, so Save's change test compares against the last values written. The Create methods
 * instantiate prefabs and either add the clones to the manager's lists or hold them in
 * single-instance fields that stop a second copy from spawning.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Facebook.MiniJSON;
using Soomla.Store;
using Soomla.Store.Example;

public partial class GameManager : MonoBehaviour {

    /// <summary>
    /// Sets every persisted setting back to its starting value, writing each default both into the
    /// manager field and into the new PlayerData so memory and file agree afterwards. It does not
    /// touch the m_TimeControl_* fields, so IniciarContadoresVidas, which follows it in the reset
    /// paths, starts the clocks from those fields rather than from the Now stamps written into data
    /// here.
    /// </summary>
    public void SaveReset()
    {
        Debug.Log("[][][][][][]     Hard Reset    [][][][][][]");

        // Alpha 0 makes m_fondo's material fully transparent while keeping its RGB white.
        m_fondo.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        GameManager.PlayerData data = new GameManager.PlayerData(); //for all

        // The chained assignment sets all three to 0; m_contadorColum is not stored in data, but
        // clearing it means Save's record test starts again from zero.
        data.Score = m_CurrentRecord = m_contadorColum = 0;
		data.Sound = m_soundEnable = true;
		data.Music = m_musicEnable = true;
		data.LastFbUser = m_LastFbUser = string.Empty;
        data.Diamonts = m_contadorDiamonts = 0;
		m_contadorDiamantes.SetValue(0);

        // The store is only touched when m_SoomlaReady is set; otherwise the Soomla balances keep
        // their old values until a later Save or Load with the store ready resets the currency to
        // m_contadorDiamonts.
        if (examplewindow.m_SoomlaReady)
        {
            StoreInfo.Currencies[0].ResetBalance(0);
            StoreInfo.Goods[0].ResetBalance(0);
            StoreInfo.Save();
        }

		data.DiamontsTotales = m_contadorDiamontsTotales = 0;
        data.graphics = m_graphicsEnable = true;
		data.ModoRandomEnable= m_ModoRandomEnable = false;
        data.language = m_Language = "english";

		// All twelve stamps get the current time, but only slots 1 to 5 are later handed to
		// ControlVidas components by Load.
		data.TimeControl_1 = System.DateTime.Now;
		data.TimeControl_2 = System.DateTime.Now;
		data.TimeControl_3 = System.DateTime.Now;
		data.TimeControl_4 = System.DateTime.Now;
		data.TimeControl_5 = System.DateTime.Now;
		data.TimeControl_6 = System.DateTime.Now;
		data.TimeControl_7 = System.DateTime.Now;
		data.TimeControl_8 = System.DateTime.Now;
		data.TimeControl_9 = System.DateTime.Now;
		data.TimeControl_10 = System.DateTime.Now;
		data.TimeControl_11 = System.DateTime.Now;
		data.TimeControl_12 = System.DateTime.Now;

        // Only five ControlVidas components are driven here, while PlayerData has twelve slots;
        // slots 6 to 12 are written to the file but passed to no component in this file.
        m_ControlVidasBatpig.SetNivelReloj(1);
		m_ControlVidasFhor.SetNivelReloj(1);
		m_ControlVidasSaiyanPig.SetNivelReloj(1);
		m_ControlVidasForch.SetNivelReloj(1);
		m_ControlVidasSuperPig.SetNivelReloj(1);

		m_ControlVidasBatpig.SetPersonajeBloqueado(-1);
		m_ControlVidasFhor.SetPersonajeBloqueado(-1);
		m_ControlVidasSaiyanPig.SetPersonajeBloqueado(-1);
		m_ControlVidasForch.SetPersonajeBloqueado(-1);
		m_ControlVidasSuperPig.SetPersonajeBloqueado(-1);

		m_ControlVidasBatpig.SetNumVidas(5);
		m_ControlVidasFhor.SetNumVidas(5);
		m_ControlVidasSaiyanPig.SetNumVidas(5);
		m_ControlVidasForch.SetNumVidas(5);
		m_ControlVidasSuperPig.SetNumVidas(5);

		data.VidasPersonaje1 = 5;
		data.VidasPersonaje2 = 5;
		data.VidasPersonaje3 = 5;
		data.VidasPersonaje4 = 5;
		data.VidasPersonaje5 = 5;
		data.VidasPersonaje6 = 5;
		data.VidasPersonaje7 = 5;
		data.VidasPersonaje8 = 5;
		data.VidasPersonaje9 = 5;
		data.VidasPersonaje10 = 5;
		data.VidasPersonaje11 = 5;
		data.VidasPersonaje12 = 5;

        // m_PersonajeBloqueado is indexed 1 to 12, so it needs at least 13 entries and index 0 is
        // not used here, while m_NivelRelojPersonaje below is indexed 0 to 11.
        data.PersonajeBloqueado1 = m_PersonajeBloqueado[1] = -1;

        data.PersonajeBloqueado2 = m_PersonajeBloqueado[2] = -1;

        data.PersonajeBloqueado3 = m_PersonajeBloqueado[3] = -1;

        data.PersonajeBloqueado4 = m_PersonajeBloqueado[4] = -1;

        data.PersonajeBloqueado5 = m_PersonajeBloqueado[5] = -1;

        data.PersonajeBloqueado6 = m_PersonajeBloqueado[6] = -1;

        data.PersonajeBloqueado7 = m_PersonajeBloqueado[7] = -1;

        data.PersonajeBloqueado8 = m_PersonajeBloqueado[8] = -1;

        data.PersonajeBloqueado9 = m_PersonajeBloqueado[9] = -1;

        data.PersonajeBloqueado10 = m_PersonajeBloqueado[10] = -1;

        data.PersonajeBloqueado11 = m_PersonajeBloqueado[11] = -1;

        data.PersonajeBloqueado12 = m_PersonajeBloqueado[12] = -1;


        data.NivelRelojPersonaje1 = m_NivelRelojPersonaje[0] = 1;
        data.NivelRelojPersonaje2 = m_NivelRelojPersonaje[1] = 1;
        data.NivelRelojPersonaje3 = m_NivelRelojPersonaje[2] = 1;
        data.NivelRelojPersonaje4 = m_NivelRelojPersonaje[3] = 1;
        data.NivelRelojPersonaje5 = m_NivelRelojPersonaje[4] = 1;
        data.NivelRelojPersonaje6 = m_NivelRelojPersonaje[5] = 1;
        data.NivelRelojPersonaje7 = m_NivelRelojPersonaje[6] = 1;
        data.NivelRelojPersonaje8 = m_NivelRelojPersonaje[7] = 1;
        data.NivelRelojPersonaje9 = m_NivelRelojPersonaje[8] = 1;
        data.NivelRelojPersonaje10 = m_NivelRelojPersonaje[9] = 1;
        data.NivelRelojPersonaje11 = m_NivelRelojPersonaje[10] = 1;
        data.NivelRelojPersonaje12 = m_NivelRelojPersonaje[11] = 1;

        data.CurrentPlayer = m_curPlayer = 0;
        data.TrucoDelTiempo = m_TrucoDelTiempo = false;
		data.MuestraPublicidad = m_MuestraPublicidad = true;
        data.TiempoJugadoMin = m_TiempoJugadoMin = 0;
        data.NumDiamantesComprados = m_NumDiamantesComprados = 0;
        // data.TipoReloj is written as 1 while m_TipoReloj is left as it is, and only
        // m_UltimoNivelAlcanzado and m_NivelActual take the level 1 that nivel is given.
        data.TipoReloj = 1;
        data.estado = "Ready";
		data.nivel = 1;
        m_UltimoNivelAlcanzado = 1;
        m_NivelActual = 1;

        data.reserva1 = 0;
        data.reserva2 = 0;
        data.reserva3 = 0;
        data.reserva4 = 0;
        data.reserva5 = 0;
        data.reserva6 = 0;
        data.reserva7 = 0;
        data.reserva8 = 0;
        data.reserva9 = 0;
        data.reserva10 = 0;
        data.reserva11 = 0;
        data.reserva12 = 0;
        
        // These two keys are the snapshot Save compares against, so after a reset Save writes
        // again only when forced, when the diamond total moves off 0, or when a column count above
        // 0 is reached on the restart screen.
        PlayerPrefs.SetFloat("Record", m_CurrentRecord); //Parche para lista de amigos,ya que siempre pillaba el record de un anhd amigo.

        PlayerPrefs.SetInt("Diamantes", (int)m_contadorDiamontsTotales);

        // On the web player nothing goes to disk; the reset state lives only in fields,
        // components, PlayerPrefs and the store.
        if (!Application.isWebPlayer)
        {
            BinaryFormatter bf = new BinaryFormatter();
            // File.Create truncates an existing pig.dat, so the whole PlayerData replaces the old
            // file each time.
            FileStream file = File.Create(Application.persistentDataPath + "/pig.dat");
            bf.Serialize(file, data);
            file.Close();
        }

        Debug.Log("Saving reset process finished");

    }//SaveReset
    
    /// <summary>
    /// Writes only when force is true, when m_contadorDiamontsTotales differs from the stored
    /// Diamantes key, or when m_contadorColum beats the stored Record while CurrentScreen is
    /// "RestartScreen". Example: stored Record 20 and Diamantes 7; a run ending on the restart
    /// screen with 25 columns and 7 total diamonds passes the third test, lifts m_CurrentRecord to
    /// 25 and rewrites both keys, so a second call with the same values writes nothing.
    /// </summary>
    public void Save(bool force)
    {
		if(force || m_contadorDiamontsTotales != PlayerPrefs.GetInt("Diamantes") || (m_contadorColum > PlayerPrefs.GetFloat("Record") && CurrentScreen == "RestartScreen"))
        {
            int score = m_contadorColum;

            // A record is flagged only when the count strictly exceeds the current record; a tie
            // leaves m_CurrentRecord and m_HayNuevoRecord unchanged.
            if (score > m_CurrentRecord)
            {
                m_CurrentRecord = score;                
                m_HayNuevoRecord = true;                
            }

			// SaveProfile runs before the data is built, on every platform and whether or not the
			// store is ready.
			m_MainMenu.SaveProfile();
			// A fresh PlayerData is filled on every save, so fields not assigned below, such as
			// the reserva slots, hold whatever a new PlayerData holds, not the values saved
			// before.
			GameManager.PlayerData data = new GameManager.PlayerData();

            data.Score = m_CurrentRecord;
			data.Sound = m_soundEnable;
			data.Music = m_musicEnable;
			data.LastFbUser = m_LastFbUser;
            data.Diamonts = m_contadorDiamonts;
			data.DiamontsTotales = m_contadorDiamontsTotales;
            data.graphics = m_graphicsEnable;
			data.ModoRandomEnable = m_ModoRandomEnable;

            // Slots 1 to 5 come from the components in the order Batpig, SaiyanPig, Fhor, Forch,
            // SuperPig, the same order Load uses to hand them back; slots 6 to 12 are copied from
            // fields that Load fills.
            data.TimeControl_1 = m_ControlVidasBatpig.GetStartTime();               
            data.TimeControl_2 = m_ControlVidasSaiyanPig.GetStartTime();              
            data.TimeControl_3 = m_ControlVidasFhor.GetStartTime();
            data.TimeControl_4 = m_ControlVidasForch.GetStartTime();
            data.TimeControl_5 = m_ControlVidasSuperPig.GetStartTime();
            data.TimeControl_6 = m_TimeControl_6;
            data.TimeControl_7 = m_TimeControl_7;
            data.TimeControl_8 = m_TimeControl_8;
            data.TimeControl_9 = m_TimeControl_9;
            data.TimeControl_10 = m_TimeControl_10;
            data.TimeControl_11 = m_TimeControl_11;
            data.TimeControl_12 = m_TimeControl_12;           

            data.VidasPersonaje1 = m_ControlVidasBatpig.GetNumVidas();
            data.VidasPersonaje2 = m_ControlVidasSaiyanPig.GetNumVidas();
            data.VidasPersonaje3 = m_ControlVidasFhor.GetNumVidas();
            data.VidasPersonaje4 = m_ControlVidasForch.GetNumVidas();
            data.VidasPersonaje5 = m_ControlVidasSuperPig.GetNumVidas();
            // Slots 6 to 12 are stored as 5 on every save, whatever the file held before.
            data.VidasPersonaje6 = 5;
            data.VidasPersonaje7 = 5;
            data.VidasPersonaje8 = 5;
            data.VidasPersonaje9 = 5;
            data.VidasPersonaje10 = 5;
            data.VidasPersonaje11 = 5;
            data.VidasPersonaje12 = 5;

            data.PersonajeBloqueado1 = m_PersonajeBloqueado[1];
            data.PersonajeBloqueado2 = m_PersonajeBloqueado[2];
            data.PersonajeBloqueado3 = m_PersonajeBloqueado[3];
            data.PersonajeBloqueado4 = m_PersonajeBloqueado[4];
            data.PersonajeBloqueado5 = m_PersonajeBloqueado[5];
            data.PersonajeBloqueado6 = m_PersonajeBloqueado[6];
            data.PersonajeBloqueado7 = m_PersonajeBloqueado[7];
            data.PersonajeBloqueado8 = m_PersonajeBloqueado[8];
            data.PersonajeBloqueado9 = m_PersonajeBloqueado[9];
            data.PersonajeBloqueado10 = m_PersonajeBloqueado[10];
            data.PersonajeBloqueado11 = m_PersonajeBloqueado[11];
            data.PersonajeBloqueado12 = m_PersonajeBloqueado[12]; 

            // Brings the store in line with the saved data: the first currency is reset to
            // m_contadorDiamonts when the two differ, and the first good gets one unit only when
            // lock slot 4 is 0 and its balance is 0, so this path only adds a unit while that
            // balance is 0.
            if (examplewindow.m_SoomlaReady)
            {
                if(data.Diamonts != StoreInfo.Currencies[0].GetBalance())
                    StoreInfo.Currencies[0].ResetBalance((int)m_contadorDiamonts);
                if (data.PersonajeBloqueado4 == 0 && StoreInfo.Goods[0].GetBalance() == 0)
                    StoreInfo.Goods[0].Give(1);
                    
                StoreInfo.Save();                
            }
            
            data.CurrentPlayer = m_curPlayer;
            data.TrucoDelTiempo = m_TrucoDelTiempo;
            data.MuestraPublicidad = m_MuestraPublicidad;
            data.TiempoJugadoMin = m_TiempoJugadoMin;
            data.NumDiamantesComprados = m_NumDiamantesComprados;
            data.TipoReloj = m_TipoReloj;
            // estado is written as "Ready" on every save.
            data.estado = "Ready";
            // data is fresh, so the reached level is compared with a new PlayerData's nivel and
            // stored only when larger; otherwise nivel keeps that starting value.
            if (m_UltimoNivelAlcanzado > data.nivel)
                data.nivel = m_UltimoNivelAlcanzado;
            data.language = m_Language;
            data.NivelRelojPersonaje1 = m_NivelRelojPersonaje[0];
            data.NivelRelojPersonaje2 = m_NivelRelojPersonaje[1];
            data.NivelRelojPersonaje3 = m_NivelRelojPersonaje[2];
            data.NivelRelojPersonaje4 = m_NivelRelojPersonaje[3];
            data.NivelRelojPersonaje5 = m_NivelRelojPersonaje[4];
            data.NivelRelojPersonaje6 = m_NivelRelojPersonaje[5];
            data.NivelRelojPersonaje7 = m_NivelRelojPersonaje[6];
            data.NivelRelojPersonaje8 = m_NivelRelojPersonaje[7];
            data.NivelRelojPersonaje9 = m_NivelRelojPersonaje[8];
            data.NivelRelojPersonaje10 = m_NivelRelojPersonaje[9];
            data.NivelRelojPersonaje11 = m_NivelRelojPersonaje[10];
            data.NivelRelojPersonaje12 = m_NivelRelojPersonaje[11];

            PlayerPrefs.SetFloat("Record", m_CurrentRecord); //Parche para lista de amigos,ya que siempre pillaba el record de un anhd amigo.

            // Rewriting both keys makes the next Save's change test compare against exactly what
            // was just written.
            PlayerPrefs.SetInt("Diamantes", (int)m_contadorDiamontsTotales);

            if (!Application.isWebPlayer)
            {
                BinaryFormatter bf = new BinaryFormatter();
                FileStream file = File.Create(Application.persistentDataPath + "/pig.dat");
                bf.Serialize(file, data);
                file.Close();
            }

            Debug.Log("Saving process finished");
        }
    }
    
    /// <summary>
    /// The web player starts from a reset. On other platforms pig.dat is deserialized into fields
    /// and components, and a missing file or any exception in the try block leads to a freshly
    /// reset file followed by IniciarContadoresVidas.
    /// </summary>
    public void Load()
    {
        //Web
        if (Application.isWebPlayer)
        {
            Debug.Log("--<Hard reset by unity_webplayer>--");
            // SaveReset sets the level fields to 1; the lines below lower them to 0, and m_DePago
            // clears lock slots 1 and 3 before the clocks start so the components receive the
            // changed locks.
            SaveReset();
            
            if(m_DePago > 0)
            {
            	m_PersonajeBloqueado[1] = 0;
            	m_PersonajeBloqueado[3] = 0;
            }
            IniciarContadoresVidas();

            m_UltimoNivelAlcanzado = 0;
            m_NivelCargado = 0;
            m_NivelActual = m_NivelCargado;

            PlayerPrefs.SetFloat("Record", m_CurrentRecord); //Parche para lista de amigos, ya que siempre pillaba el record de un anhd amigo.
            PlayerPrefs.SetInt("Diamantes", (int)m_contadorDiamontsTotales);
        }
        else
        {
            if (File.Exists(Application.persistentDataPath + "/pig.dat"))
            {
                FileStream file = File.Open(Application.persistentDataPath + "/pig.dat", FileMode.Open);
                try
                {
                    Debug.Log("Archivo para abrir: " + Application.persistentDataPath + "/pig.dat");
                    BinaryFormatter bf = new BinaryFormatter();
                    // The cast needs the file to hold a GameManager.PlayerData; a different or
                    // damaged payload throws and ends in the catch. Closing the stream right after
                    // reading releases the handle before the rest of the load runs.
                    GameManager.PlayerData data = (GameManager.PlayerData)bf.Deserialize(file);
                    file.Close();
                    
                    m_CurrentRecord = data.Score;                    
                    m_soundEnable = data.Sound;
                    m_musicEnable = data.Music;
                    m_LastFbUser = data.LastFbUser;
                    m_contadorDiamonts = data.Diamonts;
                    m_contadorDiamontsTotales = data.DiamontsTotales;
                    m_graphicsEnable = data.graphics;

                    m_ModoRandomEnable = data.ModoRandomEnable;

                    m_TimeControl_1 = data.TimeControl_1;
                    m_TimeControl_2 = data.TimeControl_2;
                    m_TimeControl_3 = data.TimeControl_3;
                    m_TimeControl_4 = data.TimeControl_4;
                    m_TimeControl_5 = data.TimeControl_5;
                    m_TimeControl_6 = data.TimeControl_6;
                    m_TimeControl_7 = data.TimeControl_7;
                    m_TimeControl_8 = data.TimeControl_8;
                    m_TimeControl_9 = data.TimeControl_9;
                    m_TimeControl_10 = data.TimeControl_10;
                    m_TimeControl_11 = data.TimeControl_11;
                    m_TimeControl_12 = data.TimeControl_12;           

                    m_PersonajeBloqueado[1] = data.PersonajeBloqueado1;
                    m_PersonajeBloqueado[2] = data.PersonajeBloqueado2;
                    m_PersonajeBloqueado[3] = data.PersonajeBloqueado3;
                    m_PersonajeBloqueado[4] = data.PersonajeBloqueado4;
                    m_PersonajeBloqueado[5] = data.PersonajeBloqueado5;
                    m_PersonajeBloqueado[6] = data.PersonajeBloqueado6;
                    m_PersonajeBloqueado[7] = data.PersonajeBloqueado7;
                    m_PersonajeBloqueado[8] = data.PersonajeBloqueado8;
                    m_PersonajeBloqueado[9] = data.PersonajeBloqueado9;
                    m_PersonajeBloqueado[10] = data.PersonajeBloqueado10;
                    m_PersonajeBloqueado[11] = data.PersonajeBloqueado11;
                    m_PersonajeBloqueado[12] = data.PersonajeBloqueado12;   

                    // Runs after Diamonts and the locks are read, so the store check uses the
                    // saved currency and lock slot 4, the same sync Save performs.
                    if (examplewindow.m_SoomlaReady)
                    {
                        if (m_contadorDiamonts != StoreInfo.Currencies[0].GetBalance())
                            StoreInfo.Currencies[0].ResetBalance((int)m_contadorDiamonts);
                        if (m_PersonajeBloqueado[4] == 0 && StoreInfo.Goods[0].GetBalance() == 0)
                            StoreInfo.Goods[0].Give(1);
                    
                        StoreInfo.Save();                       
                    }

                    // Data slots 1 to 12 map to array indices 0 to 11 here, unlike the lock array,
                    // which uses indices 1 to 12.
                    m_NivelRelojPersonaje[0] = data.NivelRelojPersonaje1;
                    m_NivelRelojPersonaje[1] = data.NivelRelojPersonaje2;
                    m_NivelRelojPersonaje[2] = data.NivelRelojPersonaje3;
                    m_NivelRelojPersonaje[3] = data.NivelRelojPersonaje4;
                    m_NivelRelojPersonaje[4] = data.NivelRelojPersonaje5;
                    m_NivelRelojPersonaje[5] = data.NivelRelojPersonaje6;
                    m_NivelRelojPersonaje[6] = data.NivelRelojPersonaje7;
                    m_NivelRelojPersonaje[7] = data.NivelRelojPersonaje8;
                    m_NivelRelojPersonaje[8] = data.NivelRelojPersonaje9;
                    m_NivelRelojPersonaje[9] = data.NivelRelojPersonaje10;
                    m_NivelRelojPersonaje[10] = data.NivelRelojPersonaje11;
                    m_NivelRelojPersonaje[11] = data.NivelRelojPersonaje12;

                    // Applied after the saved locks are read and before they reach the components,
                    // so whenever m_DePago is positive Batpig (slot 1) and Fhor (slot 3) receive
                    // 0, whatever the file says.
                    if (m_DePago > 0)
                	{
                		m_PersonajeBloqueado[1] = 0;
                		m_PersonajeBloqueado[3] = 0;
                	}                                                                          	                    
                    
                    m_curPlayer = data.CurrentPlayer;                    
                    m_TrucoDelTiempo = data.TrucoDelTiempo;
		            m_MuestraPublicidad = data.MuestraPublicidad;                    
                    m_TiempoJugadoMin = data.TiempoJugadoMin;                  
                    m_NumDiamantesComprados = data.NumDiamantesComprados;
                    m_Language = data.language;
                    m_TipoReloj = data.TipoReloj;   
                    // For each component DatosCargados is called only after its start time, lock,
                    // count and clock level have been set from the file.
                    m_ControlVidasBatpig.SetStartTime(m_TimeControl_1);
					m_ControlVidasBatpig.SetPersonajeBloqueado(m_PersonajeBloqueado[1]);
                    m_ControlVidasBatpig.SetNumVidas(data.VidasPersonaje1);                   
                    m_ControlVidasBatpig.SetNivelReloj(data.NivelRelojPersonaje1);
					m_ControlVidasBatpig.DatosCargados();

					m_ControlVidasSaiyanPig.SetStartTime(m_TimeControl_2);
					m_ControlVidasSaiyanPig.SetPersonajeBloqueado(m_PersonajeBloqueado[2]);
                    m_ControlVidasSaiyanPig.SetNumVidas(data.VidasPersonaje2);
                    m_ControlVidasSaiyanPig.SetNivelReloj(data.NivelRelojPersonaje2);
					m_ControlVidasSaiyanPig.DatosCargados();
					
					m_ControlVidasFhor.SetStartTime(m_TimeControl_3);
					m_ControlVidasFhor.SetPersonajeBloqueado(m_PersonajeBloqueado[3]);
                    m_ControlVidasFhor.SetNumVidas(data.VidasPersonaje3);
                    m_ControlVidasFhor.SetNivelReloj(data.NivelRelojPersonaje3);
					m_ControlVidasFhor.DatosCargados();

					m_ControlVidasForch.SetStartTime(m_TimeControl_4);
					m_ControlVidasForch.SetPersonajeBloqueado(m_PersonajeBloqueado[4]);
                    m_ControlVidasForch.SetNumVidas(data.VidasPersonaje4);
                    m_ControlVidasForch.SetNivelReloj(data.NivelRelojPersonaje4);
					m_ControlVidasForch.DatosCargados();

					m_ControlVidasSuperPig.SetStartTime(m_TimeControl_5);
					m_ControlVidasSuperPig.SetPersonajeBloqueado(m_PersonajeBloqueado[5]);
                    m_ControlVidasSuperPig.SetNumVidas(data.VidasPersonaje5);
                    m_ControlVidasSuperPig.SetNivelReloj(data.NivelRelojPersonaje5);
					m_ControlVidasSuperPig.DatosCargados();

					// All three level fields take the saved nivel, so play resumes at the level
					// Save last stored.
					m_UltimoNivelAlcanzado = data.nivel;
                    m_NivelCargado = data.nivel;
                    m_NivelActual = m_NivelCargado;
                    Debug.Log("<> Ultimo nivel alcanzado en data: " + m_UltimoNivelAlcanzado);

                    PlayerPrefs.SetFloat("Record", m_CurrentRecord); //Parche para lista de amigos, ya que siempre pillaba el record de un anhd amigo.
                    PlayerPrefs.SetInt("Diamantes", (int)m_contadorDiamontsTotales);

                    Debug.Log("Loading process finished");
                }
                catch
                {
                    // Any exception in the try ends here, including ones thrown by the store or
                    // the components after the file was read. The stream is closed again, which is
                    // harmless on a FileStream, then the file is deleted and a default one is
                    // written over any fields already assigned above.
                    Debug.Log("Error al cargar fichero.... se volvera a crear el fichero reseteado");
                    file.Close();
                    File.Delete(Application.persistentDataPath + "/pig.dat");
                    SaveReset();
                    // IniciarContadoresVidas follows SaveReset in each reset path, because
                    // SaveReset sets counts and clock levels on the components but no start times.
                    IniciarContadoresVidas();
                }
            }
            else
            {
                Debug.Log("Error al cargar fichero.... no existe el fichero");
                SaveReset();
                IniciarContadoresVidas();
            }
        }

    }//Load

    // After a reset (no save to load): the five life clocks start from the launch time (Awake
    // stamps m_TimeControl_*) with the locks as they are.
    private void IniciarContadoresVidas()
    {
        // Unlike Load, no count or clock level is passed, so the values SaveReset set on the
        // components stay in place.
        m_ControlVidasBatpig.SetStartTime(m_TimeControl_1);
        m_ControlVidasBatpig.SetPersonajeBloqueado(m_PersonajeBloqueado[1]);
        m_ControlVidasBatpig.DatosCargados();

        m_ControlVidasSaiyanPig.SetStartTime(m_TimeControl_2);
        m_ControlVidasSaiyanPig.SetPersonajeBloqueado(m_PersonajeBloqueado[2]);
        m_ControlVidasSaiyanPig.DatosCargados();

        m_ControlVidasFhor.SetStartTime(m_TimeControl_3);
        m_ControlVidasFhor.SetPersonajeBloqueado(m_PersonajeBloqueado[3]);
        m_ControlVidasFhor.DatosCargados();

        m_ControlVidasForch.SetStartTime(m_TimeControl_4);
        m_ControlVidasForch.SetPersonajeBloqueado(m_PersonajeBloqueado[4]);
        m_ControlVidasForch.DatosCargados();

        m_ControlVidasSuperPig.SetStartTime(m_TimeControl_5);
        m_ControlVidasSuperPig.SetPersonajeBloqueado(m_PersonajeBloqueado[5]);
        m_ControlVidasSuperPig.DatosCargados();
    }

    /// <summary>
    /// Spawns at most one MagiaClone, only for SaiyanPig on the playing screen while m_HayEnemigo
    /// is set and _player.HayGolpe() is false. The clone sits 0.4 below the player at z -7, gets
    /// _player, and another can only appear once MagiaClone becomes null again.
    /// </summary>
    private void CrearMagiaPlayer()
    {
        if (CurrentScreen == "PlayingScreen" && m_curPlayer == (int)ePersonajes.SaiyanPig && MagiaClone == null && m_HayEnemigo && !_player.HayGolpe())
        {
            MagiaClone = (GameObject) Instantiate(MagiaPlayer, new Vector3(PlayerClone.transform.position.x, PlayerClone.transform.position.y - 0.4f, -7),
                    Quaternion.identity);
            MagiaClone.GetComponent<kame>().SetPlayer(_player);
        }
    }

    /// <summary>
    /// Spawns one laser at a time, only for SuperPig on the playing screen, at the player's laser
    /// origin; CabezaLaser is enabled only when the reference is assigned, since Unity's object
    /// test is false for a missing one.
    /// </summary>
    private void CrearLaserPlayer()
    {
        if (CurrentScreen == "PlayingScreen" && m_curPlayer == (int)ePersonajes.SuperPig && LaserClone == null)
        {
            Vector3 laserPos = _player.GetOriginLaser();
            LaserClone = (GameObject)Instantiate(LaserPlayer, laserPos,
                    Quaternion.identity);

            if (CabezaLaser)
            {
                CabezaLaser.enabled = true;
            }
        }
    }

    /// <summary>
    /// Does nothing while m_ShowBgrItems is false, and that includes queue requests. A non-negative
    /// forzeNext only stores that index in m_ForzeNextItems_bgr and returns without spawning; a
    /// later call with a negative argument uses it once a slot is free.
    /// </summary>
    private void CreateItemBgr(int forzeNext)
    {
        if (m_ShowBgrItems == false)
            return;
        if (forzeNext >= 0)
        {
            m_ForzeNextItems_bgr = forzeNext;
            return;
        }
        // Integer Random.Range excludes its upper bound, so random picks fall in 0 to Length - 2.
        // Example: 5 prefabs give picks 0 to 3, and the last prefab is reached only through the
        // level-1 branch or a queued index. The loop rerolls until the pick differs from the
        // previous one.
        int MaxItems = items_bgr.Length - 1;
        int Next = UnityEngine.Random.Range(0, MaxItems);
        while (m_LastUseItems_bgr == Next)
        {
            Next = UnityEngine.Random.Range(0, MaxItems);
        }
        // The queued index is used only when at least one slot is empty, and it skips the
        // no-repeat reroll, so it may repeat the last item.
        if (m_ForzeNextItems_bgr >= 0)
        {
            if (ItemBgr1 == null || ItemBgr2 == null)
            {
                Next = m_ForzeNextItems_bgr;
                m_ForzeNextItems_bgr = -1;
            }                
        }

        // At level 1 or below, the first call that gets here uses the last prefab and clears the
        // flag, overriding both the random and the queued choice.
        if (m_NivelActual <= 1 && m_MuestraItemBgrInicial == true)
        {
            Next = items_bgr.Length - 1;
            m_MuestraItemBgrInicial = false;
        }

        m_LastUseItems_bgr = Next;
        // Range(0, 1) on ints always returns 0, so with maxRnd at 1, X is always 12.
        int maxRnd = 1;
        int rnd = UnityEngine.Random.Range(0, maxRnd);
        int X = -1;
        // With both slots empty, two items spawn at once, at x 12 and 24, and the second index is
        // rerolled to differ from the first; otherwise only the free slot is filled, at x 12.
        if (ItemBgr1 == null)
        {
            X = 12 + rnd;
            ItemBgr1 = (GameObject)Instantiate(items_bgr[Next], new Vector3(X, 6, -1.5f),
                        Quaternion.identity);
            if (ItemBgr2 == null)
            {
                while (m_LastUseItems_bgr == Next)
                {
                    Next = UnityEngine.Random.Range(0, MaxItems);
                }
                m_LastUseItems_bgr = Next;
                ItemBgr2 = (GameObject)Instantiate(items_bgr[Next], new Vector3(24, 6, -1.5f),
                                Quaternion.identity);
            }
        }
        else if (ItemBgr2 == null)
        {
            X = 12 + rnd;
            ItemBgr2 = (GameObject)Instantiate(items_bgr[Next], new Vector3(X, 6, -1.5f),
                        Quaternion.identity);
        }
    }//CreateItemBgr

    /// <summary>
    /// Spawns only when m_Enemigo is null, so repeated calls while one exists do nothing. For
    /// nivelEnemigo above 1, SetVida gets 100 * (1 + 0.2 * nivel): level 3 gives 160 and level 5
    /// gives 200; level 1 or lower leaves whatever the prefab and SetNivel set.
    /// </summary>
    private void CreateEnemigo(int id, int nivelEnemigo)
    {

        if (m_Enemigo == null)
        {
			m_Enemigo = (GameObject)Instantiate(enemigos[id], new Vector3(3.5f, 11.50f, -2f),
                Quaternion.identity);
			m_CurEnemigo = m_Enemigo.GetComponent<Enemigo>();
            m_HayEnemigo = true;            
            m_CurEnemigo.SetNivel(nivelEnemigo);
            if (nivelEnemigo > 1)
            {
                m_CurEnemigo.SetVida(100 * (1 + (nivelEnemigo * 0.2f)));
            }
            // Setting m_HayEnemigo above also opens CrearMagiaPlayer's spawn condition.
            _player.HayEnemigoJefe(true);
            
        }
    }//CreateEnemigo

    /// <summary>
    /// Resets m_columnasSeguidas, which CreateColums increments, and adds the star group to
    /// ColumsCloned so it is tracked with the columns. Only direct children named "Estrella" get
    /// the player reference, because iterating a Transform visits direct children only.
    /// </summary>
    private void CreateEstrellas(int id)
    {

        m_columnasSeguidas = 0;

        GameObject go;
        go = (GameObject)Instantiate(estrellas[id], new Vector3(8, 10, -3),
                        Quaternion.identity);

        foreach (Transform child in go.transform)
        {
            if (child.name == "Estrella")
            {
                child.GetComponent<Estrella>().SetPlayer(_player.gameObject);
            }

        }

        ColumsCloned.Add(go);

    }//CreateEstrellas

    /// <summary>
    /// SetSpeedX is called only for a non-zero xSpeed, so with the default 0 the Movible component
    /// is never looked up and keeps its own speed.
    /// </summary>
    private void CreateEstrellaSuelta(Vector3 posicion, float xSpeed = 0)
    {
        GameObject go;
        go = (GameObject)Instantiate(m_EstrellaSuelta, posicion, Quaternion.identity);        
        go.GetComponent<Estrella>().SetPlayer(_player.gameObject);

        EstrellaSueltaCloned.Add(go);
        if (xSpeed != 0)
            go.GetComponent<Movible>().SetSpeedX(xSpeed);

    }//CreateEstrellaSuelta

    /// <summary>
    /// Each particle instance starts playing at once and is kept in Roquitas; CreatePinchitos does
    /// the same with Pinchitos.
    /// </summary>
    private void CreateRoquitas(Vector3 Posicion)
    {
        ParticleSystem go;
        go = (ParticleSystem)Instantiate(m_Roquitas, Posicion, Quaternion.identity);
        go.Play();
        Roquitas.Add(go);
        
    }//CreateRoquitas

    private void CreatePinchitos(Vector3 Posicion)
    {
        ParticleSystem go;
        go = (ParticleSystem)Instantiate(m_Pinchitos, Posicion, Quaternion.identity);
        go.Play();
        Pinchitos.Add(go);

    }//CrearPinchitos

    /// <summary>
    /// Spawns one column prefab at x 8 and the given altura, raises the upper piece by an amount
    /// that depends on the level, and, unless m_Masterizable is true, sets the delay before the
    /// next column. A streak (racha) always uses the last prefab and ignores idColum.
    /// </summary>
    private void CreateColums(int idColum, bool racha, float altura)
    {
        m_columnasSeguidas++;        

        int maxColum = colums.Length;        
        int nextColum=0;
        if (racha)
        {                        
            nextColum = maxColum - 1;            
        }
        else
        {            
            nextColum = idColum;

        }
        float gapOffset = 0;
        // m_SpeedMultiplier is set back to 1 on every column spawn.
        m_SpeedMultiplier = 1;

        // gapOffset grows with level: level 10 gives 0.5, level 29 gives 1.45, and from 30 on
        // it is fixed at 1.5. The cast avoids integer division.
        if (m_NivelActual < 30)
        {
            gapOffset = (float)m_NivelActual / 20;
        }
        else
        {
            gapOffset = 1.5f;
        }

        // A non-negative m_RachaColumnas takes precedence and gives 0.45. Otherwise the delay
        // shrinks as m_contadorColum grows: 10 gives 2, 60 gives 1.6 and 130 gives 0.7. At 1000 or
        // more no branch matches, so the previous value stays.
        if (m_Masterizable == false)
        {
            if(m_RachaColumnas >= 0)            
                m_TiempoSiguienteColumna = 0.45f;            
            else if (m_contadorColum < 15)            
                m_TiempoSiguienteColumna = 2;            
            else if (m_contadorColum < 30)            
                m_TiempoSiguienteColumna = 1.8f;            
            else if (m_contadorColum < 50)            
                m_TiempoSiguienteColumna = 1.7f;            
            else if (m_contadorColum < 70)            
                m_TiempoSiguienteColumna = 1.6f;            
            else if (m_contadorColum < 80)            
                m_TiempoSiguienteColumna = 1.3f;            
            else if (m_contadorColum < 100)            
                m_TiempoSiguienteColumna = 1.1f;            
            else if (m_contadorColum < 120)            
                m_TiempoSiguienteColumna = 0.9f;            
            else if (m_contadorColum < 150)            
                m_TiempoSiguienteColumna = 0.7f;            
            else if (m_contadorColum < 1000)            
                m_TiempoSiguienteColumna = 0.5f;            
        }
        Transform columUp = null;
        Transform incColum = null;
        GameObject go;
        go = (GameObject)Instantiate(colums[nextColum], new Vector3(8, altura, -3),
                        Quaternion.identity);

        
        // As in CreateEstrellas, only direct children named "Estrella" receive the player.
        foreach (Transform child in go.transform)
        {
            if (child.name == "Estrella")
            {
                child.GetComponent<Estrella>().SetPlayer(_player.gameObject);
            }
            
        }
        // Either lookup returns null when the prefab has no child of that name, and the checks
        // below then skip that step.
        columUp = go.transform.FindChild("colum_up");
        incColum = go.transform.FindChild("IncColum");

        ColumsCloned.Add(go);

        if (columUp)
        {
            if (racha)
            {
                // In a streak the upper piece is placed relative to altura, e.g. altura 4 at level
                // 10 raises it by 9.5 - 4 - 0.5 = 5.0. Otherwise it rises by 1.5 - gapOffset, which is 1.0
                // at level 10, so higher levels raise it less.
                columUp.position = new Vector3(columUp.position.x, columUp.position.y + (9.5f - altura - gapOffset), columUp.position.z);
            }
            else
            {
                columUp.position = new Vector3(columUp.position.x, columUp.position.y + (1.5f - gapOffset), columUp.position.z);
            }
        }

        // Once m_TiempoJugandoSegParcial reaches MAX_RACHA, the IncColum line is hidden; this
        // needs a LineRenderer on that child whenever the child exists.
        if (incColum && m_TiempoJugandoSegParcial >= MAX_RACHA)
            incColum.GetComponent<LineRenderer>().enabled = false;
    }//Create_Colums
}//GameManager
