using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Soomla.Store;

/*
 * GameManager's fields, enums and save data, and the methods the other parts call: RestoreScene,
 * the purchase coroutines, EstaFuera and TestRaycast.
 */
public partial class GameManager : MonoBehaviour
{
	#region ENUMS
	// Hero slots: the index into player[], m_PersonajeBloqueado and (minus 1) m_NivelRelojPersonaje.
	public enum ePersonajes
	{
		Floppy = 0,
		Batpig = 1,
		SaiyanPig = 2,
		Fhor = 3,
		Forch = 4,
		SuperPig = 5
	}

	// Hero powers as PlayerControlador reads them, valued by the hero that has them:
	// Floppy 0 plain (CANON); Batpig 1 glides, stars follow it, night icon (PIPISTRELLO);
	// SaiyanPig 2 throws ninja stars and the kame, shared as "Ninja flop" (NINJA);
	// Fhor 3, the hammer (Thor): knocks missiles back, breaks blocks (MARRO);
	// Forch 4, shared as "Florch" (flor): breaks spiked balls (FLOWER);
	// SuperPig 5 flies and has the laser, all powers (SAIYAN).
	// The cases of PlayerControlador's switch come in this order too.
	public enum pig
	{
		CANON = 0,
		PIPISTRELLO = 1,
		NINJA = 2,
		MARRO = 3,
		FLOWER = 4,
		SAIYAN = 5
	}

	// Level script events. Object events 0-48 index colums[]; Racha_N = 47 + N (N columns),
	// Stars_N = 56 + N (estrellas[evento-57]), Enemigo_N = 60 + N (enemigos[evento-61]).
	public enum LevelEvents
	{
		Colum_0 = 0,
		Colum_1_1 = 1,
		Colum_1_2 = 2,
		Colum_2_1 = 3,
		Colum_2_2 = 4,
		Colum_3 = 5,
		Colum_4 = 6,
		Colum_5 = 7,
		Colum_6 = 8,
		Colum_7 = 9,
		Colum_8 = 10,
		Colum_9 = 11,
		Colum_10 = 12,
		Colum_11 = 13,
		Colum_12 = 14,
		Colum_13 = 15,
		MasillaOvni_1 = 16,		// + height
		Colum_14 = 17,
		Colum_15 = 18,
		Piedra_Flotante_1 = 19,
		Piedra_Flotante_2 = 20,
		Piedra_Flotante_3 = 21,
		Piedra_Flotante_4 = 22,
		Columna_Flotante_1 = 23,
		Piedra_Flotante_horizontal_1 = 24,
		Piedra_Flotante_horizontal_2 = 25,
		Piedra_Flotante_peq_1 = 26,
		Piedra_Flotante_peq_2 = 27,
		Piedra_Flotante_peq_3 = 28,
		Piedra_Flotante_peq_cannon_1 = 29,
		Piedra_Flotante_peq_cannon_1_2 = 30,
		Misil_1 = 31,
		Piedra_Flotante_sierra = 32,
		Piedra_Flotante_sierra_2 = 33,
		Piedra_Flotante_peq_laser_1 = 34,
		Piedra_Flotante_peq_laser_1_2 = 35,
		SuperEstrella = 36,
		ElementoEspecialRosillo = 37,
		Mina_1 = 38,
		MasillaOvni_2 = 39,		// + height
		MasillaOvni_3 = 40,		// + height
		Mina_2 = 41,
		Mina_3 = 42,
		MasillaOvni_4 = 43,		// + height
		EnemigoMoco = 44,		// + height
		Mina_4 = 45,
		BossFinal = 46,
		Flecha_ayuda = 47,		// + height
		EnemigoMocoCarro = 48,	// + height
		Racha_2 = 49,
		Racha_3 = 50,
		Racha_4 = 51,
		Racha_5 = 52,
		Racha_6 = 53,
		Racha_7 = 54,
		Racha_8 = 55,
		Racha_9 = 56,
		Stars_1 = 57,
		Stars_2 = 58,
		Stars_3 = 59,
		Stars_4 = 60,
		Enemigo_1 = 61,			// + enemy level
		Enemigo_2 = 62,			// + enemy level
		Enemigo_3 = 63,			// + enemy level
		Enemigo_4 = 64,			// + enemy level
		Enemigo_5 = 65,			// + enemy level
		Enemigo_6 = 66,			// + enemy level
		Nueva_Velocidad = 67,	// + interval in 1/100 s
		Show_Message = 68,		// + phrase index
		SetNoche = 69,
		SetDia = 70,
		SetAltura = 71,			// + height
		RachaDeEstrellas50 = 72,
		RachaDeEstrellas100 = 73
	}
	#endregion

	#region SAVE DATA
	// What pig.dat holds (BinaryFormatter).
	[Serializable]
	public class PlayerData
	{
		public int Score;
		public bool Sound;
		public bool Music;
		public bool graphics;
		public bool ModoRandomEnable;
		public bool TrucoDelTiempo;
		public bool MuestraPublicidad;
		public string LastFbUser;
		public string language;
		public string estado;
		public float Diamonts;
		public float DiamontsTotales;

		public DateTime TimeControl_1;
		public DateTime TimeControl_2;
		public DateTime TimeControl_3;
		public DateTime TimeControl_4;
		public DateTime TimeControl_5;
		public DateTime TimeControl_6;
		public DateTime TimeControl_7;
		public DateTime TimeControl_8;
		public DateTime TimeControl_9;
		public DateTime TimeControl_10;
		public DateTime TimeControl_11;
		public DateTime TimeControl_12;

		public int VidasPersonaje1;
		public int VidasPersonaje2;
		public int VidasPersonaje3;
		public int VidasPersonaje4;
		public int VidasPersonaje5;
		public int VidasPersonaje6;
		public int VidasPersonaje7;
		public int VidasPersonaje8;
		public int VidasPersonaje9;
		public int VidasPersonaje10;
		public int VidasPersonaje11;
		public int VidasPersonaje12;

		public int PersonajeBloqueado1;
		public int PersonajeBloqueado2;
		public int PersonajeBloqueado3;
		public int PersonajeBloqueado4;
		public int PersonajeBloqueado5;
		public int PersonajeBloqueado6;
		public int PersonajeBloqueado7;
		public int PersonajeBloqueado8;
		public int PersonajeBloqueado9;
		public int PersonajeBloqueado10;
		public int PersonajeBloqueado11;
		public int PersonajeBloqueado12;

		public int NivelRelojPersonaje1;
		public int NivelRelojPersonaje2;
		public int NivelRelojPersonaje3;
		public int NivelRelojPersonaje4;
		public int NivelRelojPersonaje5;
		public int NivelRelojPersonaje6;
		public int NivelRelojPersonaje7;
		public int NivelRelojPersonaje8;
		public int NivelRelojPersonaje9;
		public int NivelRelojPersonaje10;
		public int NivelRelojPersonaje11;
		public int NivelRelojPersonaje12;

		public int CurrentPlayer;
		public int NumDiamantesComprados;
		public float TiempoJugadoMin;
		public int TipoReloj;
		// Level reached; a fresh save starts at level 1.
		public int nivel = 1;

		public int reserva1;
		public int reserva2;
		public int reserva3;
		public int reserva4;
		public int reserva5;
		public int reserva6;
		public int reserva7;
		public int reserva8;
		public int reserva9;
		public int reserva10;
		public int reserva11;
		public int reserva12;
	}
	#endregion

	#region SHARED STATE (read by other classes as GameManager.X)
	public static string CurrentScreen = "MainScreen";
	public static string PreviousScreen = "MainScreen";
	public static string CurrentSecondScreen = "BuyFloppySreen";
	public static int CurrentSecondScreenIdx = 0;
	public static int DebugLevel = 0;

	//Configuracion
	public static bool m_soundEnable = true;
	public static bool m_musicEnable = true;
	public static bool m_graphicsEnable = true;
	public static string m_Language = "english";

	//Personajes
	public static int m_curPlayer = 0;
	// Indices 1-12 (0 = Floppy, always free): -1 locked, 0 unlocked.
	public static int[] m_PersonajeBloqueado = new int[] { 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
	// Indices 0-11 (hero - 1): clock level 1-5, it divides the time per life.
	public static int[] m_NivelRelojPersonaje = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

	//Contadores
	public static float m_contadorDiamonts = 0;
	public static float m_contadorDiamontsTotales = 0;
	public static int m_contadorDiamantesParcial = 0;
	public static int m_CurrentRecord = 0;
	public static bool m_HayNuevoRecord = false;
	public static int m_contadorColum = 0;
	public static int m_NumDiamantesComprados = 0;
	public static int m_CurScorePublic = 0;
	public static int m_RestoreScorePricePublic = 0;
	// Price shown on the confirm screen (CompraScreen).
	public static int m_DiamantesAGastar = 0;

	//Facebook
	public static string m_userName = string.Empty;
	public static string m_LastFbUser = string.Empty;
	public static bool m_ListaAmigosReady = false;

	// Paid edition off (0): the free edition.
	public static readonly int m_DePago = 0;

	//Estado de juego
	public static bool m_HayEnemigo = false;
	public static bool m_TrucoDelTiempo = false;
	public static bool m_bNivelDeNoche = false;
	public static bool m_MuestraTutorial = false;
	public static bool m_PuedeSerNovato = true;
	public static bool m_RachaEstrellaActiva = false;
	public static int m_NumEstrellasTotal = 50;
	public static float m_SpeedMultiplier = 1f;

	//Logros, ultima partida
	public static int m_EnemigosDerrotadosUltimaVez = 0;
	public static int m_BloquesRotosUltimaVez = 0;
	public static int m_EstrellasRecogidasUltimaVez = 0;
	public static int m_ColumnasUltimaVez = 0;
	#endregion

	#region INSPECTOR (filled by the scene)
	//Personajes
	public GameObject[] player;				// hero prefabs by ePersonajes
	public Contador_vidas m_ControlVidasBatpig;
	public Contador_vidas m_ControlVidasSaiyanPig;
	public Contador_vidas m_ControlVidasFhor;
	public Contador_vidas m_ControlVidasForch;
	public Contador_vidas m_ControlVidasSuperPig;
	public GameObject MagiaPlayer;			// kame prefab
	public GameObject LaserPlayer;			// laser prefab
	public ParticleSystem m_Roquitas;
	public ParticleSystem m_Pinchitos;
	public Animator m_ExplosionHumo;

	//Nivel
	public GameObject[] colums;				// one per object event, the streak column last
	public GameObject[] items_bgr;			// at least 3, the initial item last
	public GameObject[] enemigos;
	public GameObject[] estrellas;			// Stars_1 to Stars_4
	public GameObject m_EstrellaSuelta;
	public GameObject m_fondo;
	public string[] m_Frases;				// at least 26 phrases each
	public string[] m_FrasesSpanish;
	public string[] m_FrasesChino;

	//Pantalla
	public DrawCounter m_contadorColumnas;
	public DrawCounter m_contadorEstrellas;
	public DrawCounter m_contadorDiamantes;
	public TextMesh m_NotificacionesMesh;
	public string m_StrNotificaciones = string.Empty;
	public SpriteRenderer m_DeditoTutorial;
	public Animator m_EstrellaCounter;
	public Animator m_DiamontCounter;
	public Animator m_AnimacionPresentacionSaiyan;
	public PigMessage m_PigMessage;

	//Musica
	public AudioClip m_musicIntro;
	public AudioClip m_musicPlaying;

	//Opciones
	public bool m_ShowBgrItems = true;
	public bool m_Masterizable = false;
	public float m_TiempoEntreEstrellas = 0.1f;	// seconds between streak stars
	public int m_DebugLevel = 0;
	#endregion

	#region RUN STATE
	public PlayerControlador _player;
	public GameObject PlayerClone;
	public SpriteRenderer CabezaLaser;
	public GameObject MagiaClone;
	public GameObject LaserClone;
	public float TicsVidaLaser = 0f;
	public float TicsVidaLaserEspera = 0f;

	public List<GameObject> ColumsCloned = new List<GameObject>();
	public List<GameObject> EstrellaSueltaCloned = new List<GameObject>();
	public List<ParticleSystem> Roquitas = new List<ParticleSystem>();
	public List<ParticleSystem> Pinchitos = new List<ParticleSystem>();

	public GameObject ItemBgr1;
	public GameObject ItemBgr2;
	public GameObject m_Enemigo;
	public Enemigo m_CurEnemigo;
	public GameObject m_EnemigoFinal;
	public Masilla m_CurEnemigoFinal;

	public AudioSource m_audio;
	public MainMenu m_MainMenu;
	public MoveAtoB m_contadorColumnasMove;
	public MoveAtoB m_contadorEstrellasMove;
	public MoveAtoB m_contadorDiamantesMove;

	public List<Contador_vidas> m_Vidas = new List<Contador_vidas>();
	public DateTime m_TimeControl_1;
	public DateTime m_TimeControl_2;
	public DateTime m_TimeControl_3;
	public DateTime m_TimeControl_4;
	public DateTime m_TimeControl_5;
	public DateTime m_TimeControl_6;
	public DateTime m_TimeControl_7;
	public DateTime m_TimeControl_8;
	public DateTime m_TimeControl_9;
	public DateTime m_TimeControl_10;
	public DateTime m_TimeControl_11;
	public DateTime m_TimeControl_12;

	//Guion de niveles
	public const int MAX_RACHA = 20;
	public List<List<int>> m_Niveles = new List<List<int>>();
	public List<LevelEvents> m_PesosItemsRandLevel_Down = new List<LevelEvents>();
	public List<LevelEvents> m_PesosItemsRandLevel_Up = new List<LevelEvents>();
	public int m_CurMasterPos = 0;
	public int m_NivelActual = 1;
	public int m_NivelCargado = 1;
	public int m_UltimoNivelAlcanzado = 1;
	public int m_UltimoNivelEnseñado = 0;
	// Attempts at this level before the current run: RestoreScene counts each run as it starts,
	// so the first one makes it 0.
	public int m_IntentosNivelActual = -1;
	public float timeEtiquetaNivel = 0f;
	public float m_TiempoSiguienteColumna = 2f;
	public float m_TiempoUltimaColumna = 0f;
	public float m_AlturaActual = 10;
	public int m_columnasSeguidas = 0;

	//Rachas de columnas: row 0 or 1, read from index cantidad down to 0. Row 0 goes down and row 1
	//goes up, in half steps; heights at most 8 keep the gap at least as wide as a normal one.
	public float m_SpeedPreRacha = 0f;
	public int m_cantidadColumnasEnRacha = 0;
	public int m_RachaColumnas = -1;
	public float[,] m_rachaAltura = new float[,] {
		{ 4f, 4.5f, 5f, 5.5f, 6f, 6.5f, 7f, 7.5f, 8f },
		{ 8f, 7.5f, 7f, 6.5f, 6f, 5.5f, 5f, 4.5f, 4f } };

	//Rachas de estrellas
	public float m_lastDeltaTime = 0f;
	public int m_NumEstrellasActual = 0;

	//Tiempos
	public float m_TiempoJugandoSeg = 0f;
	public int m_TiempoJugandoSegParcial = 0;
	public float m_TiempoJugadoMin = 0f;
	public float m_TimeEventNocheDia = 0f;
	public float m_TimeEventEnemigo = 0f;
	public float m_TimeTotalNivelInfinito = 0f;

	//Varios
	public bool m_ModoRandomEnable = false;
	public bool m_MuestraPublicidad = true;
	public bool m_Forze_Ads = false;
	public bool m_Enable_Ads_up_forzed = false;
	public bool m_Enable_Ads_down_forzed = false;
	public bool isConnectedToInternet = false;
	public bool first_time_test_Conection = true;
	public bool m_PresionaBotonYes = false;
	public bool m_PresionaBotonNo = false;
	public bool m_RespuestaConfirmada = false;
	public bool m_MuestraItemBgrInicial = true;
	public int m_ForzeNextItems_bgr = -1;
	public int m_LastUseItems_bgr = -1;
	public int m_contadorStars = 0;
	public int m_TipoReloj = 1;
	#endregion

	#region METHODS
	/// <summary>
	/// Prepares a run after Start_Btn or a restart: clears what the last run left, puts a fresh
	/// clone of the chosen hero at the start, rewinds the level script and waits on ReadyScreen
	/// for the first press. The callers set the column count right after.
	/// </summary>
	void RestoreScene()
	{
		// Columns, loose stars, enemies, scenery items, magic and laser of the last run.
		foreach (GameObject go in ColumsCloned)
		{
			if (go)
				DestroyImmediate(go);
		}
		ColumsCloned.Clear();
		foreach (GameObject go in EstrellaSueltaCloned)
		{
			if (go)
				DestroyImmediate(go);
		}
		EstrellaSueltaCloned.Clear();
		if (m_Enemigo)
			DestroyImmediate(m_Enemigo);
		m_Enemigo = null;
		m_CurEnemigo = null;
		if (m_EnemigoFinal)
			DestroyImmediate(m_EnemigoFinal);
		m_EnemigoFinal = null;
		m_CurEnemigoFinal = null;
		m_HayEnemigo = false;
		if (ItemBgr1)
			DestroyImmediate(ItemBgr1);
		ItemBgr1 = null;
		if (ItemBgr2)
			DestroyImmediate(ItemBgr2);
		ItemBgr2 = null;
		if (MagiaClone)
		{
			Destroy(MagiaClone);
			MagiaClone = null;
		}
		if (LaserClone)
		{
			Destroy(LaserClone);
			LaserClone = null;
		}
		TicsVidaLaser = 0f;

		// A fresh clone: the hero may have been changed since the last run. Logros_Btn leaves no
		// hero chosen (-1), and a hero may have lost its last life; the choice falls back to Floppy
		// as the selection buttons do (m_Vidas holds heroes 1-5 in order).
		if (PlayerClone)
			DestroyImmediate(PlayerClone);
		_player = null;
		CabezaLaser = null;
		if (m_curPlayer < 0 || m_curPlayer > 0 && m_Vidas[m_curPlayer - 1].GetNumVidas() == 0)
			m_curPlayer = (int)ePersonajes.Floppy;
		CreatePlayer();

		// Stopped, not hit and out of the menu: the first press starts play (PlayerControlador).
		PlayerControlador.m_MenuScreenRestore = false;
		PlayerControlador.m_hit = false;
		PlayerControlador.m_Parado = true;

		m_contadorColumnasMove.show();
		m_contadorEstrellasMove.show();
		m_contadorDiamantesMove.show();
		// The menu's intro stops; Update starts the run music once play does.
		m_audio.Stop();

		// The level script starts again at the current level.
		m_CurMasterPos = 0;
		m_TiempoUltimaColumna = 0f;
		m_TiempoSiguienteColumna = 2f;
		m_TimeEventNocheDia = 0f;
		m_TimeEventEnemigo = 0f;
		m_TimeTotalNivelInfinito = 0f;
		m_RachaColumnas = -1;
		m_cantidadColumnasEnRacha = 0;
		m_RachaEstrellaActiva = false;
		m_NumEstrellasActual = 0;
		m_lastDeltaTime = 0f;
		m_AlturaActual = 10;
		m_bNivelDeNoche = false;
		m_MuestraTutorial = false;
		m_HayNuevoRecord = false;
		// Play time of this run (columns hide their IncColum line after MAX_RACHA seconds).
		m_TiempoJugandoSegParcial = 0;
		// The help arrow shows from the third attempt at a level (Update).
		m_IntentosNivelActual++;

		CurrentScreen = "ReadyScreen";
	}

	// Clock price: 10 diamonds times the level bought, so levels 2 to 5 cost 20, 30, 40, 50.
	// The hero is the one on the selection page (CurrentSecondScreenIdx 1 to 5).
	int PrecioReloj()
	{
		return 10 * (m_NivelRelojPersonaje[CurrentSecondScreenIdx - 1] + 1);
	}

	IEnumerator ComprarReloj()
	{
		int idx = CurrentSecondScreenIdx - 1;
		int precio = PrecioReloj();
		m_DiamantesAGastar = precio;
		while (!m_RespuestaConfirmada)
			yield return null;

		if (m_PresionaBotonYes)
		{
			m_contadorDiamonts -= precio;
			StoreInfo.Currencies[0].Take(precio);
			m_NivelRelojPersonaje[idx] = Math.Min(m_NivelRelojPersonaje[idx] + 1, 5);
			// There is no share for a clock: save at once.
			PlayerPrefs.SetString("LastButtonPressed", "SaveNow_btn");
		}
	}

	IEnumerator ComprarBatPig()
	{
		return ComprarPersonaje(ePersonajes.Batpig, 1, "Share_Unlock_batpig_btn");
	}

	IEnumerator ComprarSaiyanpig()
	{
		return ComprarPersonaje(ePersonajes.SaiyanPig, 80, "Share_Unlock_sayan_btn");
	}

	IEnumerator ComprarFhor()
	{
		return ComprarPersonaje(ePersonajes.Fhor, 15, "Share_Unlock_fhor_btn");
	}

	IEnumerator ComprarForch()
	{
		return ComprarPersonaje(ePersonajes.Forch, 10, "Share_Unlock_forch_btn");
	}

	IEnumerator ComprarSuperPig()
	{
		return ComprarPersonaje(ePersonajes.SuperPig, 100, "Share_Unlock_superpig_btn");
	}

	/// <summary>
	/// Shows the price on the confirm screen and waits for Si/No. Yes pays the diamonds (here and
	/// in the store), unlocks the hero, saves, and asks for its share when signed in.
	/// </summary>
	IEnumerator ComprarPersonaje(ePersonajes personaje, int precio, string share)
	{
		m_DiamantesAGastar = precio;
		while (!m_RespuestaConfirmada)
			yield return null;

		if (m_PresionaBotonYes)
		{
			m_contadorDiamonts -= precio;
			StoreInfo.Currencies[0].Take(precio);
			m_PersonajeBloqueado[(int)personaje] = 0;
			Save(true);
			if (FB.IsLoggedIn)
				PlayerPrefs.SetString("LastButtonPressed", share);
		}
	}

	// Off screen: x beyond +-limiteX, or y above limiteY or below 0.
	bool EstaFuera(Vector3 pos, float limiteX, float limiteY)
	{
		if (pos.x > limiteX)
			return true;
		if (pos.x < -limiteX)
			return true;
		if (pos.y > limiteY)
			return true;
		if (pos.y < 0)
			return true;
		return false;
	}

	// The laser hits like the kame: kame's ray test from the laser's position, without explosions.
	bool TestRaycast(float longitud)
	{
		return kame.TestRaycast(LaserClone.transform.position, longitud, null);
	}
	#endregion
}
