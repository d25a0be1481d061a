using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using Soomla.Store;

/// <summary>
/// Sits beside GameManager: keeps the achievements and their progress, pays claimed prizes and
/// signs in to Facebook to fill the friends screen.
/// </summary>
public class MainMenu : MonoBehaviour {

	// The scene's friends screen, which receives the friend list.
	public FriendsScreen m_FriendsScreen;

	private static List<LogroStruct> m_ListaLogros = new List<LogroStruct>();

	// The achievements ControlLogros shows (a List<LogroStruct>).
	public static object GetListaLogros()
	{
		return m_ListaLogros;
	}

	void Awake()
	{
		// Ids start at 1: "EventCobrarLogro" holds 0 when nothing is claimed.
		m_ListaLogros = new List<LogroStruct>();
		m_ListaLogros.Add(NuevoLogro(1, 1, "Pass 10 columns in one run", "Columnas", 10));
		m_ListaLogros.Add(NuevoLogro(2, 2, "Pass 25 columns in one run", "Columnas", 25));
		m_ListaLogros.Add(NuevoLogro(3, 5, "Pass 50 columns in one run", "Columnas", 50));
		m_ListaLogros.Add(NuevoLogro(4, 10, "Pass 100 columns in one run", "Columnas", 100));
		m_ListaLogros.Add(NuevoLogro(5, 1, "Collect 50 stars", "Estrellas", 50));
		m_ListaLogros.Add(NuevoLogro(6, 3, "Collect 200 stars", "Estrellas", 200));
		m_ListaLogros.Add(NuevoLogro(7, 1, "Defeat an enemy", "Enemigos", 1));
		m_ListaLogros.Add(NuevoLogro(8, 5, "Defeat 10 enemies", "Enemigos", 10));
		m_ListaLogros.Add(NuevoLogro(9, 1, "Break 5 blocks", "Bloques", 5));
		m_ListaLogros.Add(NuevoLogro(10, 3, "Break 25 blocks", "Bloques", 25));

		LogroStruct logro = NuevoLogro(11, 3, "Pass 30 columns with Batpig", "Columnas", 30);
		logro.RequerimientoPersonaje.Add("Batpig", (int)GameManager.ePersonajes.Batpig);
		m_ListaLogros.Add(logro);

		logro = NuevoLogro(12, 5, "Pass 30 columns with Fhor", "Columnas", 30);
		logro.RequerimientoPersonaje.Add("Fhor", (int)GameManager.ePersonajes.Fhor);
		m_ListaLogros.Add(logro);

		// Progress saved by SaveProfile.
		for(int idx = 0; idx < m_ListaLogros.Count; idx++)
		{
			logro = m_ListaLogros[idx];
			logro.Conseguido = PlayerPrefs.GetInt("LogroConseguido_" + logro.Id) == 1;
			logro.PremioCobrado = PlayerPrefs.GetInt("LogroCobrado_" + logro.Id) == 1;
			m_ListaLogros[idx] = logro;
		}
	}

	void Start()
	{
		FB.Init(OnInitComplete);
	}

	void Update()
	{
		// A finished run (or the achievements screen) asks to mark what the last run reached.
		if(PlayerPrefs.GetString("LastEventActualizaLogros") == "ActualizaLogros")
		{
			PlayerPrefs.SetString("LastEventActualizaLogros", string.Empty);
			ActualizaLogros();
			PlayerPrefs.SetString("LastEventLogros", "ActualizaControlLogros");
		}

		// ControlLogros asks to pay a reached, unclaimed prize.
		int idCobrar = PlayerPrefs.GetInt("EventCobrarLogro");
		if(idCobrar != 0)
		{
			PlayerPrefs.SetInt("EventCobrarLogro", 0);
			CobraLogro(idCobrar);
		}
	}

	/// <summary>
	/// Called by GameManager.Save: keeps the achievements and, while signed in, publishes the record.
	/// </summary>
	public void SaveProfile()
	{
		GuardaLogros();
		if(FB.IsLoggedIn)
		{
			FB.PublishScore(GameManager.m_CurrentRecord);
		}
	}

	private static LogroStruct NuevoLogro(int id, int premio, string descripcion, string requisito, int cantidad)
	{
		LogroStruct logro = new LogroStruct();
		logro.Id = id;
		logro.premio = premio;
		logro.descripcion = descripcion;
		logro.Requisitos = new Dictionary<string,int>();
		logro.Requisitos.Add(requisito, cantidad);
		// Empty: any hero; otherwise the hero's name and index (ePersonajes).
		logro.RequerimientoPersonaje = new Dictionary<string,int>();
		logro.UltimoPersonaje = -1;
		logro.Habilitado = true;
		return logro;
	}

	private int ContadorUltimaVez(string nombre)
	{
		switch(nombre)
		{
		case "Columnas":
			return GameManager.m_ColumnasUltimaVez;
		case "Estrellas":
			return GameManager.m_EstrellasRecogidasUltimaVez;
		case "Enemigos":
			return GameManager.m_EnemigosDerrotadosUltimaVez;
		case "Bloques":
			return GameManager.m_BloquesRotosUltimaVez;
		}
		return 0;
	}

	// Marks the achievements the last run's counters and hero reach.
	private void ActualizaLogros()
	{
		bool cambio = false;
		for(int idx = 0; idx < m_ListaLogros.Count; idx++)
		{
			LogroStruct logro = m_ListaLogros[idx];
			if(logro.Conseguido || !logro.Habilitado)
			{
				continue;
			}

			bool cumple = logro.RequerimientoPersonaje.Count == 0 || logro.RequerimientoPersonaje.ContainsValue(GameManager.m_curPlayer);
			foreach(KeyValuePair<string,int> requisito in logro.Requisitos)
			{
				if(ContadorUltimaVez(requisito.Key) < requisito.Value)
				{
					cumple = false;
				}
			}

			if(cumple)
			{
				logro.Conseguido = true;
				logro.UltimoPersonaje = GameManager.m_curPlayer;
				m_ListaLogros[idx] = logro;
				cambio = true;
				Debug.Log("Logro conseguido: " + logro.descripcion);
			}
		}

		if(cambio)
		{
			GuardaLogros();
		}
	}

	// Pays the prize once into the diamonds, as other gains do.
	private void CobraLogro(int id)
	{
		for(int idx = 0; idx < m_ListaLogros.Count; idx++)
		{
			LogroStruct logro = m_ListaLogros[idx];
			if(logro.Id == id && logro.Conseguido && !logro.PremioCobrado)
			{
				logro.PremioCobrado = true;
				m_ListaLogros[idx] = logro;

				GameManager.m_contadorDiamonts += logro.premio;
				GameManager.m_contadorDiamontsTotales += logro.premio;
				StoreInfo.Currencies[0].Give(logro.premio);
				GuardaLogros();
			}
		}
	}

	private void GuardaLogros()
	{
		foreach(LogroStruct logro in m_ListaLogros)
		{
			PlayerPrefs.SetInt("LogroConseguido_" + logro.Id, logro.Conseguido ? 1 : 0);
			PlayerPrefs.SetInt("LogroCobrado_" + logro.Id, logro.PremioCobrado ? 1 : 0);
		}
	}

	private void OnInitComplete()
	{
		FB.Login(OnLogin);
	}

	// Signed in: the user, then the scores (so the friend list can mark who plays), then friends.
	private void OnLogin(FBResult result)
	{
		if(!FB.IsLoggedIn)
		{
			return;
		}
		GameManager.m_LastFbUser = FB.UserId;
		FB.API("/me", OnMe);
		FB.API("/app/scores", OnScores);
		FB.API("/me/friends", OnFriends);
	}

	private void OnMe(FBResult result)
	{
		Dictionary<string,object> me = Json.Deserialize(result.Text) as Dictionary<string,object>;
		if(me != null && me.ContainsKey("name"))
		{
			GameManager.m_userName = me["name"].ToString();
		}
	}

	// Answer {"data":[{"id","score"}...]}: the friends who play, best first. The user's own entry
	// takes the record from "Record" (see GameManager.Save).
	private void OnScores(FBResult result)
	{
		FriendsScreen.m_listFriendPlaying.Clear();
		FriendsScreen.m_listFriendPlayingScore.Clear();

		Dictionary<string,object> respuesta = Json.Deserialize(result.Text) as Dictionary<string,object>;
		if(respuesta != null && respuesta.ContainsKey("data"))
		{
			foreach(object dato in respuesta["data"] as List<object>)
			{
				Dictionary<string,object> score = dato as Dictionary<string,object>;
				string id = score["id"].ToString();
				if(id != FB.UserId)
				{
					AddAmigoQueJuega(id, Convert.ToInt32(score["score"]));
				}
			}
		}
		AddAmigoQueJuega(FB.UserId, (int)PlayerPrefs.GetFloat("Record"));

		FriendsScreen.m_ActualizaListaAmigosQueJuegan = true;
	}

	// Keeps the lists ordered by score, highest first; ids and scores as strings.
	private void AddAmigoQueJuega(string id, int puntos)
	{
		int pos = 0;
		while(pos < FriendsScreen.m_listFriendPlayingScore.Count && int.Parse(FriendsScreen.m_listFriendPlayingScore[pos]) >= puntos)
		{
			pos++;
		}
		FriendsScreen.m_listFriendPlaying.Insert(pos, id);
		FriendsScreen.m_listFriendPlayingScore.Insert(pos, puntos.ToString());
	}

	// Answer {"data":[{"id","name"}...]}, the shape FriendsScreen.SetListOfFriends reads.
	private void OnFriends(FBResult result)
	{
		if(m_FriendsScreen)
		{
			m_FriendsScreen.SetListOfFriends(result);
			GameManager.m_ListaAmigosReady = true;
		}
	}
}
