// What a player does (launch, a run, levels, restart, pause, heroes, purchases, lives, settings),
// each played through the start's scene and loop with the lines a user types at the start
// (Program.Command), checking what the screen then shows or what is saved.
// Progress a player would have earned long before comes from the save a prior launch left.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class JobsPlay
{
	// ------------------------------------------------------------------ helpers

	static string Status => Scene.Status();

	/// <summary>Edits the save file of the current folder as earlier play would have left it.</summary>
	static void EditSave(Action<GameManager.PlayerData> edit)
	{
		string file = Path.Combine(Game.Dir, "pig.dat");
#pragma warning disable SYSLIB0011
		BinaryFormatter bf = new BinaryFormatter();
		GameManager.PlayerData data;
		using (FileStream s = File.OpenRead(file))
			data = (GameManager.PlayerData)bf.Deserialize(s);
		edit(data);
		using (FileStream s = File.Create(file))
			bf.Serialize(s, data);
#pragma warning restore SYSLIB0011
	}

	/// <summary>A launch on the save a prior launch left, with edit's progress.</summary>
	static GameManager Saved(Action<GameManager.PlayerData> edit)
	{
		Game.Fresh();
		EditSave(edit);
		return Game.Relaunch();
	}

	/// <summary>The text of the TextMesh named name under the screen (panel) named screen.</summary>
	static string Text(string screen, string name)
	{
		return FindUnder(Scene.Find("Screens").transform.FindChild(screen), name).GetComponent<TextMesh>().text;
	}

	static Transform FindUnder(Transform t, string name)
	{
		if (t.name == name)
			return t;
		foreach (Transform child in t)
		{
			Transform found = FindUnder(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>From the main menu: start, the first jump starts play, through the level label.</summary>
	static void StartPlay()
	{
		Player.Type("tap Start_Btn");
		Assert.Equal("ReadyScreen", GameManager.CurrentScreen);
		Player.Type("jump", "jump", "wait 200");
		Assert.Equal("PlayingScreen", GameManager.CurrentScreen);
	}

	/// <summary>Waits a frame at a time until cond holds (at most max frames); fails if it never does.</summary>
	static void WaitFor(Func<bool> cond, int max)
	{
		for (int i = 0; i < max && !cond(); i++)
			Player.Type("wait 1");
		Assert.True(cond(), Status);
	}

	/// <summary>No more jumps: the hero falls onto the ground, the hit ends the run.</summary>
	static void Crash()
	{
		WaitFor(() => GameManager.CurrentScreen == "RestartScreen", 300);
	}

	// ------------------------------------------------------------------ launch

	[Fact]
	public void Launch_CreatesOrLoadsTheSave_MenuMusicCounters()
	{
		GameManager gm = Game.Fresh();
		Assert.True(File.Exists(Path.Combine(Game.Dir, "pig.dat")));
		Assert.Equal("[MainScreen] level 1 columns 0 stars 0 diamonds 0 record 0 hero 0 lives inf language english", Status);
		Assert.True(Game.Shown("Start_Btn"));
		Assert.True(gm.m_audio.isPlaying && gm.m_audio.clip == gm.m_musicIntro);
		Assert.Equal(0, gm.m_contadorDiamantes.GetValue());

		EditSave(d => { d.Score = 30; d.Diamonts = 7; d.Music = false; d.language = "spanish"; d.nivel = 3; });
		gm = Game.Relaunch();
		Assert.Equal("[MainScreen] level 3 columns 0 stars 0 diamonds 7 record 30 hero 0 lives inf language spanish", Status);
		Assert.Equal("Nuevo Juego", Text("MainScreen", "Texto_1"));
		Assert.False(gm.m_audio.isPlaying);
		Assert.Equal(7, gm.m_contadorDiamantes.GetValue());
		Assert.Equal(7, StoreInfo.Currencies[0].GetBalance());
	}

	// ------------------------------------------------------------------ a run

	[Fact]
	public void Run_ColumnsScore_StarsMakeADiamond_AHitEndsIt_ResultsAndRecordSaved()
	{
		// A prior launch unlocked Batpig and chose it: a hero with lives.
		GameManager gm = Saved(d => { d.PersonajeBloqueado1 = 0; d.CurrentPlayer = 1; });
		Player.Type("tap Start_Btn");
		Assert.Equal("[ReadyScreen] level 1 columns 0 stars 0 diamonds 0 record 0 hero 1 lives 5 language english", Status);
		Player.Type("wait 30");
		Assert.Equal(PlayerControlador.PosPlayerDefault, gm._player.transform.position);
		Player.Type("jump");
		Assert.Equal("PlayingScreen", GameManager.CurrentScreen);
		Player.Type("wait 1");
		Assert.Equal("LevelScreen", GameManager.CurrentScreen);

		// Flying through the gaps: columns score, every 50 stars make a diamond.
		Assert.True(Player.Fly(8000, () => GameManager.m_contadorDiamonts > 0), Status);
		Assert.True(GameManager.m_contadorColum >= 10, Status);
		Assert.True(PlayerControlador.m_puntosTotales < 50);
		Assert.Equal(1, StoreInfo.Currencies[0].GetBalance());
		int columns = GameManager.m_contadorColum + 2;
		Assert.True(Player.Fly(600, () => GameManager.m_contadorColum == columns), Status);

		Crash();
		Assert.Equal(4, gm.m_ControlVidasBatpig.GetNumVidas());
		// The results count up to the columns, then the diamonds won show.
		DrawCounter total = FindUnder(Scene.Find("RestartScreen").transform, "TotalColumnas").GetComponent<DrawCounter>();
		Player.Type("wait 2");
		Assert.InRange(total.GetValue(), 1, columns - 1);
		WaitFor(() => GameManager.CurrentScreen == "ScreenDiamonds", 120);
		Assert.Equal(columns, total.GetValue());
		Assert.Equal(1, FindUnder(Scene.Find("ScreenDiamonds").transform, "TotalDiamantes").GetComponent<DrawCounter>().GetValue());
		Player.Type("tap Salir_diamant_btn", "wait 2");
		Assert.Equal("RestartScreen", GameManager.CurrentScreen);
		Assert.True(Scene.Find("NuevoRecord").GetComponent<Renderer>().enabled);
		Assert.True(Game.Shown("Restart_Btn"));

		gm = Game.Relaunch();
		Assert.Equal(columns, GameManager.m_CurrentRecord);
		Assert.Equal(1, GameManager.m_contadorDiamonts);
		Assert.Equal(4, gm.m_ControlVidasBatpig.GetNumVidas());
	}

	[Fact]
	public void TheHelpArrowShowsFromTheThirdAttemptAtALevel()
	{
		// Level 1's script shows the arrow early on (script positions 10 and 15).
		GameManager gm = Game.Fresh();
		for (int attempt = 1; attempt <= 3; attempt++)
		{
			bool arrow = false;
			Player.Type("tap Start_Btn", "jump");
			Assert.True(Player.Fly(3000, () =>
			{
				arrow |= Scene.Find("Flecha_ayuda(Clone)") != null;
				return gm.m_CurMasterPos > 16;
			}), Status);
			Assert.Equal(attempt == 3, arrow);
			Crash();
			Player.Type("wait 60", "tap MainMenu_Btn");
		}
	}

	// ------------------------------------------------------------------ levels

	[Fact]
	public void Levels_ScriptEndGoesOn_ReachedLevelSaved_Select_LastLevelToCreditsAndEndless()
	{
		GameManager gm = Game.Fresh();
		StartPlay();
		Assert.True(Player.Fly(12000, () => gm.m_NivelActual == 2), Status);
		Player.Type("wait 1");
		Assert.Equal("LevelScreen", GameManager.CurrentScreen);

		// The reached level is saved: the next launch starts there; level select goes round it.
		Game.Relaunch();
		Assert.StartsWith("[MainScreen] level 2 ", Status);
		Player.Type("tap SelectLevel_Btn", "tap Level_Up_Btn");
		Assert.StartsWith("[SelectLevelScreen] level 1 ", Status);
		Player.Type("tap Level_Up_Btn");
		Assert.StartsWith("[SelectLevelScreen] level 2 ", Status);
		Player.Type("tap Level_Down_Btn", "tap Level_Down_Btn");
		Assert.StartsWith("[SelectLevelScreen] level 2 ", Status);

		// The last level reached earlier: its script's end (set here, as playing through its
		// bosses takes too long) shows the credits and opens the endless random mode.
		gm = Saved(d => d.nivel = 20);
		StartPlay();
		Assert.StartsWith("[PlayingScreen] level 20 ", Status);
		gm.m_CurMasterPos = gm.m_Niveles[19].Count;
		Assert.True(Player.Fly(300, () => GameManager.CurrentScreen == "CreditsScreen"), Status);
		Assert.StartsWith("[CreditsScreen] level 1 ", Status);
		Assert.True(gm.m_ModoRandomEnable);

		// Next launch: level select reaches the random mode (level 0), where the pools spawn.
		gm = Game.Relaunch();
		Assert.True(gm.m_ModoRandomEnable);
		Player.Type("tap SelectLevel_Btn", "tap Level_Up_Btn");
		Assert.StartsWith("[SelectLevelScreen] level 0 ", Status);
		Player.Type("tap Start_Btn");
		Assert.StartsWith("[ReadyScreen] level 0 ", Status);
		Player.Type("jump");
		Assert.True(Player.Fly(600, () => gm.ColumsCloned.Count >= 2), Status);
		Assert.StartsWith("[PlayingScreen] level 0 ", Status);
		// Both pools: the upper one spawns at a height of 9 to 12, the lower one at 6 to 8.
		Assert.True(Player.Fly(1200, () => gm.ColumsCloned.Any(c => c && c.transform.position.y >= 9)), Status);
	}

	// ------------------------------------------------------------------ restart with a record

	[Fact]
	public void RestartWithARecord_OfferAtItsPrice_PayGoesOnFromIt_DeclineStartsAtZero()
	{
		Saved(d => { d.Score = 120; d.Diamonts = 3; });
		StartPlay();
		Crash();
		Player.Type("tap Restart_Btn");
		Assert.Equal("Restore_RecordScreen", GameManager.CurrentScreen);
		// 120: over 100 (+2), 20 left (+1).
		Assert.Equal("3", Text("Restore_RecordScreen", "Precio"));
		Assert.Equal("3", Text("Restore_RecordScreen", "Diamantes"));
		Assert.True(Game.Shown("Restart_Btn_Pay"));
		Player.Type("tap Restart_Btn_Pay");
		Assert.Equal("[ReadyScreen] level 1 columns 120 stars 0 diamonds 0 record 120 hero 0 lives inf language english", Status);
		Assert.Equal(0, StoreInfo.Currencies[0].GetBalance());

		// Next run: no diamonds for the price, so only declining is offered.
		Player.Type("jump", "jump", "wait 200");
		Crash();
		Player.Type("tap Restart_Btn", "wait 2");
		Assert.False(Game.Shown("Restart_Btn_Pay"));
		Player.Type("tap Restart_Btn_No_Pay");
		Assert.Equal("[ReadyScreen] level 1 columns 0 stars 0 diamonds 0 record 120 hero 0 lives inf language english", Status);

		Game.Relaunch();
		Assert.Equal(0, GameManager.m_contadorDiamonts);
	}

	// ------------------------------------------------------------------ pause

	[Fact]
	public void Pause_Resume_BackToMenu_BackgroundPauses()
	{
		GameManager gm = Game.Fresh();
		StartPlay();
		Assert.True(gm.m_audio.isPlaying && gm.m_audio.clip == gm.m_musicPlaying);
		Player.Type("tap Pause_Btn");
		Assert.Equal("PauseScreen", GameManager.CurrentScreen);
		float y = gm._player.transform.position.y;
		Player.Type("wait 60");
		Assert.Equal(y, gm._player.transform.position.y);
		Player.Type("tap Pause_pause_Btn", "wait 10");
		Assert.Equal("PlayingScreen", GameManager.CurrentScreen);
		Assert.NotEqual(y, gm._player.transform.position.y);

		Player.Type("background on");
		Assert.Equal("PauseScreen", GameManager.CurrentScreen);
		y = gm._player.transform.position.y;
		Player.Type("background off", "wait 30");
		Assert.Equal(y, gm._player.transform.position.y);
		Player.Type("tap MainMenu_Btn", "wait 2");
		Assert.Equal("MainScreen", GameManager.CurrentScreen);
		Assert.Null(gm._player);
		Assert.True(gm.m_audio.isPlaying && gm.m_audio.clip == gm.m_musicIntro);
		Assert.Equal(1f, Time.timeScale);
	}

	// ------------------------------------------------------------------ heroes

	[Fact]
	public void Heroes_Pages_LivesAndLocks_ChoosingNeedsBoth_ChangeDuringARun()
	{
		// Earlier play unlocked Fhor (1 life left) and Forch (none left).
		GameManager gm = Saved(d =>
		{
			d.PersonajeBloqueado3 = 0; d.VidasPersonaje3 = 1;
			d.PersonajeBloqueado4 = 0; d.VidasPersonaje4 = 0;
		});
		Player.Type("tap Select_Btn");
		Assert.Equal("[Select_PlayerScreen] page BuyFloppySreen level 1 columns 0 stars 0 diamonds 0 record 0 hero 0 lives inf language english", Status);
		Player.Type("tap Prev_Player_Btn");
		Assert.Equal(0, GameManager.CurrentSecondScreenIdx);

		// Batpig: locked, its unlock offered, not chosen.
		Player.Type("tap Next_Player_Btn", "wait 1");
		Assert.Equal(1, GameManager.CurrentSecondScreenIdx);
		Assert.True(Game.Shown("Unlock_Batpig_Btn"));
		Assert.False(gm.m_ControlVidasBatpig.m_Vidas[0].enabled);
		Player.Type("tap BatpigPlayer");
		Assert.Equal("Select_PlayerScreen", GameManager.CurrentScreen);
		Assert.Equal(0, GameManager.m_curPlayer);

		// Forch (after Fhor): unlocked but no lives left, padlock on, not chosen.
		Player.Type("tap Next_Player_Btn", "tap Next_Player_Btn", "wait 1");
		Assert.Equal(4, GameManager.CurrentSecondScreenIdx);
		Assert.True(gm.m_ControlVidasForch.m_Candado.enabled);
		Player.Type("tap ForchPlayer");
		Assert.Equal(0, GameManager.m_curPlayer);

		// Fhor: one heart, chosen, back to the menu.
		Player.Type("tap Prev_Player_Btn", "wait 1");
		Assert.Equal(3, GameManager.CurrentSecondScreenIdx);
		Assert.Equal(new[] { true, false, false, false, false }, Array.ConvertAll(gm.m_ControlVidasFhor.m_Vidas, r => r.enabled));
		Assert.False(Game.Shown("Unlock_Fhor_Btn"));
		Player.Type("tap FhorPlayer");
		Assert.Equal("[MainScreen] level 1 columns 0 stars 0 diamonds 0 record 0 hero 3 lives 1 language english", Status);

		// During a run: the hero changes in place, play goes on.
		StartPlay();
		Vector3 at = gm._player.transform.position;
		Player.Type("tap Change_Hero_Btn");
		Assert.Equal("Select_PlayerScreen_Playing", GameManager.CurrentScreen);
		Player.Type("tap ChangeFloppyPlayer");
		Assert.Equal("PlayingScreen", GameManager.CurrentScreen);
		Assert.Equal(0, GameManager.m_curPlayer);
		Assert.Equal("Floppy(Clone)", gm.PlayerClone.name);
		Assert.Equal(at.y, gm._player.transform.position.y, 1);

		// Back to Fhor, whose last life the fall takes: the next run is Floppy's.
		Player.Type("tap Change_Hero_Btn", "tap ChangeFhorPlayer");
		Assert.Equal("Fhor(Clone)", gm.PlayerClone.name);
		Crash();
		Player.Type("tap Restart_Btn");
		Assert.Equal("[ReadyScreen] level 1 columns 0 stars 0 diamonds 0 record 0 hero 0 lives inf language english", Status);
		Assert.Equal("Floppy(Clone)", gm.PlayerClone.name);
	}

	// ------------------------------------------------------------------ unlock a hero

	[Fact]
	public void UnlockAHeroForDiamonds_ThroughYesNo()
	{
		GameManager gm = Saved(d => d.Diamonts = 20);
		Player.Type("tap Select_Btn", "tap Next_Player_Btn", "tap Next_Player_Btn");
		Assert.Equal(3, GameManager.CurrentSecondScreenIdx);

		// Fhor costs 15: no keeps the diamonds, yes pays and unlocks.
		Player.Type("tap Unlock_Fhor_Btn", "wait 1");
		Assert.Equal("CompraScreen", GameManager.CurrentScreen);
		Assert.Equal("15", Text("CompraScreen", "DiamantesAGastar"));
		Player.Type("tap No_Comprar_Btn", "wait 1");
		Assert.Equal("Select_PlayerScreen", GameManager.CurrentScreen);
		Assert.Equal(-1, GameManager.m_PersonajeBloqueado[3]);
		Player.Type("tap Unlock_Fhor_Btn", "tap Si_Comprar_Btn", "wait 2");
		Assert.Equal("Select_PlayerScreen", GameManager.CurrentScreen);
		Assert.Equal(0, GameManager.m_PersonajeBloqueado[3]);
		Assert.Equal(5, GameManager.m_contadorDiamonts);
		Assert.Equal(5, StoreInfo.Currencies[0].GetBalance());
		Assert.False(Game.Shown("Unlock_Fhor_Btn"));

		// SaiyanPig costs 80: with 5 the offer does not open.
		Player.Type("tap Next_Player_Btn", "tap Next_Player_Btn");
		Assert.Equal(2, GameManager.CurrentSecondScreenIdx);
		Player.Type("tap Unlock_Saiyanpig_Btn", "wait 1");
		Assert.Equal("Select_PlayerScreen", GameManager.CurrentScreen);

		gm = Game.Relaunch();
		Assert.Equal(0, GameManager.m_PersonajeBloqueado[3]);
		Assert.Equal(5, GameManager.m_contadorDiamonts);
	}

	// ------------------------------------------------------------------ a faster clock

	[Fact]
	public void BuyAFasterLifeClock_ThroughYesNo()
	{
		GameManager gm = Saved(d => { d.Diamonts = 25; d.PersonajeBloqueado1 = 0; });
		Player.Type("tap Select_Btn", "tap Next_Player_Btn", "wait 1");
		Assert.True(Game.Shown("Comprar_Reloj_Btn"));
		Player.Type("tap Comprar_Reloj_Btn", "wait 1");
		Assert.Equal("CompraScreen", GameManager.CurrentScreen);
		Assert.Equal("20", Text("CompraScreen", "DiamantesAGastar"));
		Player.Type("tap Si_Comprar_Btn", "wait 2");
		Assert.Equal("Select_PlayerScreen", GameManager.CurrentScreen);
		Assert.Equal(2, gm.m_ControlVidasBatpig.GetNivelReloj());
		Assert.Equal(1, gm.m_ControlVidasBatpig.m_RelojSwitch.GetSwitch());
		Assert.Equal(5, GameManager.m_contadorDiamonts);

		// The next level costs 30: with 5 the offer does not open.
		Player.Type("tap Comprar_Reloj_Btn", "wait 1");
		Assert.Equal("Select_PlayerScreen", GameManager.CurrentScreen);

		gm = Game.Relaunch();
		Assert.Equal(2, gm.m_ControlVidasBatpig.GetNivelReloj());
		Assert.Equal(2, GameManager.m_NivelRelojPersonaje[0]);
		Assert.Equal(5, GameManager.m_contadorDiamonts);
	}

	// ------------------------------------------------------------------ lives come back

	[Fact]
	public void LivesComeBackOnEachHerosClock_CountdownShown()
	{
		// Saved some minutes ago: Batpig (clock level 3, 100 s a life) 250 s ago with 1 life,
		// Fhor (level 1, 300 s a life) 150 s ago with 2; SaiyanPig a day and 20 s ago with 4.
		DateTime now = DateTime.Now;
		GameManager gm = Saved(d =>
		{
			d.PersonajeBloqueado1 = 0; d.VidasPersonaje1 = 1; d.NivelRelojPersonaje1 = 3; d.TimeControl_1 = now.AddSeconds(-250);
			d.PersonajeBloqueado3 = 0; d.VidasPersonaje3 = 2; d.TimeControl_3 = now.AddSeconds(-150);
			d.PersonajeBloqueado2 = 0; d.VidasPersonaje2 = 4; d.TimeControl_2 = now.AddDays(-1).AddSeconds(-20);
		});
		Assert.Equal(3, gm.m_ControlVidasBatpig.GetNumVidas());
		Assert.Equal(2, gm.m_ControlVidasFhor.GetNumVidas());
		Assert.Equal(5, gm.m_ControlVidasSaiyanPig.GetNumVidas());

		Player.Type("tap Select_Btn", "tap Next_Player_Btn", "wait 1");
		Assert.Equal(new[] { true, true, true, false, false }, Array.ConvertAll(gm.m_ControlVidasBatpig.m_Vidas, r => r.enabled));
		Assert.True(gm.m_ControlVidasBatpig.m_Reloj.renderer.enabled);
		Assert.Matches("^01:[34]\\d$", gm.m_ControlVidasBatpig.m_Reloj.text);
		Player.Type("tap Next_Player_Btn", "wait 1");
		Assert.Matches("^02:[23]\\d$", gm.m_ControlVidasFhor.m_Reloj.text);

		// What came back is saved.
		gm = Game.Relaunch();
		Assert.Equal(3, gm.m_ControlVidasBatpig.GetNumVidas());
	}

	[Fact]
	public void FirstLaunch_ALostLifeStartsItsClock()
	{
		// A first launch (no save yet) where Batpig is unlocked (set here: it takes a diamond
		// earned in play) and loses a life.
		GameManager gm = Game.Fresh();
		GameManager.m_PersonajeBloqueado[1] = 0;
		Player.Type("tap Select_Btn", "tap Next_Player_Btn", "tap BatpigPlayer");
		StartPlay();
		Crash();
		Player.Type("wait 2");
		Assert.Equal(4, gm.m_ControlVidasBatpig.GetNumVidas());
		Assert.Matches("^0[45]:\\d\\d$", gm.m_ControlVidasBatpig.m_Reloj.text);

		// The next launch counts on from the loss: the life is not back yet.
		gm = Game.Relaunch();
		Assert.Equal(4, gm.m_ControlVidasBatpig.GetNumVidas());
	}

	// ------------------------------------------------------------------ settings

	[Fact]
	public void Settings_SoundMusicGraphicsLanguage_TextsSwitch_AllSaved()
	{
		GameManager gm = Game.Fresh();
		Player.Type("tap Cfg_Btn");
		Assert.Equal("Options", Text("CfgScreen", "Texto_1"));
		Player.Type("tap Language_Btn", "wait 1");
		Assert.Equal("spanish", GameManager.m_Language);
		Assert.Equal("Opciones", Text("CfgScreen", "Texto_1"));
		Player.Type("tap Language_Btn", "wait 1");
		Assert.Equal("选项", Text("CfgScreen", "Texto_1"));
		Player.Type("tap Snd_Btn", "tap Graphic_Btn", "tap Music_Btn", "wait 1");
		Assert.False(GameManager.m_soundEnable);
		Assert.False(GameManager.m_graphicsEnable);
		Assert.False(gm.m_audio.isPlaying);
		Player.Type("tap MainMenu_Btn");
		Assert.Equal("MainScreen", GameManager.CurrentScreen);

		gm = Game.Relaunch();
		Assert.Equal("chinese", GameManager.m_Language);
		Assert.False(GameManager.m_soundEnable);
		Assert.False(GameManager.m_musicEnable);
		Assert.False(GameManager.m_graphicsEnable);
		Assert.False(gm.m_audio.isPlaying);
		Assert.Equal("新游戏", Text("MainScreen", "Texto_1"));

		// The start's input ends right after a tap: what the tap asks for is still saved.
		TextReader stdin = Console.In;
		Console.SetIn(new StringReader("tap Cfg_Btn\ntap Language_Btn\n"));
		try
		{
			Program.Main(new string[0]);
		}
		finally
		{
			Console.SetIn(stdin);
		}
		Game.Relaunch();
		Assert.Equal("english", GameManager.m_Language);
	}
}
