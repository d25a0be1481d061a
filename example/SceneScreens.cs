// The start's scene: the play field, the counters, the heroes' life counters and the screens with
// their buttons. A screen is a panel whose `button` shows it while GameManager.CurrentScreen names
// it; the buttons on it show (and take a finger) only then.
using UnityEngine;
using Soomla.Store.Example;

public static partial class Scene
{
	const int Phrases = 26;

	static void BuildWorld(GameManager gm)
	{
		// The background object is kept as m_fondo; GameManager.UpdateButtons resets its material
		// colour to opaque white when a run returns to the main menu.
		GameObject fondo = Obj("Fondo", s_Root, 0, 9, 5);
		Spr(fondo);
		fondo.AddComponent<ScrollTile>();
		gm.m_fondo = fondo;

		// The ground the hero falls on.
		GameObject suelo = Obj("Suelo", s_Root, 0, 2);
		// The ground gets the "Obstaculo" tag and a 40 by 4 box.
		suelo.tag = "Obstaculo";
		Box(suelo, 40, 4);

		gm.m_NotificacionesMesh = Text("Notificaciones", s_Root, "", 0, 17);

		GameObject dedo = Obj("DedoTutorial", s_Root, 10.3f, 8, -8);
		gm.m_DeditoTutorial = Spr(dedo, false);
		dedo.AddComponent<Animator>();

		// The speech bubble gets a child "Texto" text and a PigMessage component;
		// GameManager.UpdateButtons keeps this object 2 units right of and 1 above the player
		// every frame.
		GameObject bubble = Obj("PigMessage", s_Root, 0, 12, -8);
		Spr(bubble);
		Text("Texto", bubble.transform, "");
		gm.m_PigMessage = bubble.AddComponent<PigMessage>();

		// Each of the three phrase tables gets exactly Phrases (26) entries, so any index from 0
		// to 25 is valid in all three.
		gm.m_Frases = Placeholders("phrase");
		gm.m_FrasesSpanish = Placeholders("frase");
		gm.m_FrasesChino = Placeholders("duanyu");
	}

	/// <summary>
	/// Builds Phrases placeholder strings as the word, a space and the index, so "frase" gives
	/// "frase 0" through "frase 25".
	/// </summary>
	static string[] Placeholders(string word)
	{
		string[] s = new string[Phrases];
		for (int i = 0; i < Phrases; i++)
			s[i] = word + " " + i;
		return s;
	}

	// ------------------------------------------------------------------ counters

	static void BuildHud(GameManager gm)
	{
		Transform hud = Obj("Hud", s_Root).transform;
		// All three HUD counters are built with a null screen, so their digits get no button
		// component and are not tied to any screen.
		gm.m_contadorColumnas = Counter("ContadorColumnas", hud, null, -1, 16.5f);
		gm.m_contadorEstrellas = Counter("ContadorEstrellas", hud, null, -5, 16.5f);
		gm.m_contadorDiamantes = Counter("ContadorDiamantes", hud, null, 3, 16.5f);
		foreach (DrawCounter c in new[] { gm.m_contadorColumnas, gm.m_contadorEstrellas, gm.m_contadorDiamantes })
		{
			// Each HUD counter moves between its current local position and a point 3 units
			// higher; GameManager hides them through the m_contador...Move references when leaving
			// a run.
			MoveAtoB move = c.gameObject.AddComponent<MoveAtoB>();
			move.pointA = c.transform.localPosition;
			move.pointB = c.transform.localPosition + new Vector3(0, 3, 0);
		}
		// The star and diamond counters also get an Animator, stored on GameManager separately
		// from their DrawCounter.
		gm.m_EstrellaCounter = gm.m_contadorEstrellas.gameObject.AddComponent<Animator>();
		gm.m_DiamontCounter = gm.m_contadorDiamantes.gameObject.AddComponent<Animator>();

		GameObject night = Obj("IconoVisionNocturna", hud, 6, 16.5f);
		night.AddComponent<IconoVisionNocturna>().m_icono = SprObj("icono", night.transform, false);
	}

	/// <summary>Four digits of ten blank sprites; with a screen, the digits show only on it.</summary>
	static DrawCounter Counter(string name, Transform parent, string screen, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<AudioSource>();
		DrawCounter dc = go.AddComponent<DrawCounter>();
		dc.millares = Digit("millares", go.transform, screen, 0f);
		dc.centenas = Digit("centenas", go.transform, screen, 0.5f);
		dc.decenas = Digit("decenas", go.transform, screen, 1f);
		dc.unidades = Digit("unidades", go.transform, screen, 1.5f);
		return dc;
	}

	static number Digit(string name, Transform parent, string screen, float x)
	{
		GameObject go = Obj(name, parent, x, 0);
		Spr(go, false);
		number n = go.AddComponent<number>();
		n.m_Sprites = s_Digits;
		// Only with a non-null screen does a digit get a button naming it; results and restore
		// counters pass their panel's name here.
		if (screen != null)
			go.AddComponent<button>().screen_name = screen;
		return n;
	}

	// ------------------------------------------------------------------ lives

	static void BuildLifeCounters(GameManager gm)
	{
		// Heroes get indices 1 to 5 in the order of these calls; index 0 has no life counter, so
		// every HeroNames lookup here skips its first entry.
		Transform lives = Obj("Vidas", s_Root, 0, 4).transform;
		gm.m_ControlVidasBatpig = LifeCounter(1, lives);
		gm.m_ControlVidasSaiyanPig = LifeCounter(2, lives);
		gm.m_ControlVidasFhor = LifeCounter(3, lives);
		gm.m_ControlVidasForch = LifeCounter(4, lives);
		gm.m_ControlVidasSuperPig = LifeCounter(5, lives);
	}

	/// <summary>Five hearts, the padlock, the countdown text and the clock level switch of one hero.</summary>
	static Contador_vidas LifeCounter(int idx, Transform parent)
	{
		GameObject go = Obj("Vidas" + HeroNames[idx], parent);
		Spr(go, false);
		Contador_vidas cv = go.AddComponent<Contador_vidas>();
		cv.m_IdxHero = idx;
		cv.m_Vidas = new SpriteRenderer[5];
		for (int i = 0; i < 5; i++)
			cv.m_Vidas[i] = SprObj("Corazon_" + (i + 1), go.transform, false, 0.6f * i, 0);
		cv.m_Candado = SprObj("Candado", go.transform, false, -1, 0);
		cv.m_Reloj = Text("Reloj", go.transform, "", 0, -0.8f);
		GameObject sw = Obj("RelojSwitch", go.transform, 2, -0.8f);
		Spr(sw);
		switchButton clock = sw.AddComponent<switchButton>();
		// The clock switch is given 9 states and 9 sprites, keeping estados equal to the length of
		// moreSprites.
		clock.moreSprites = Sprites(9);
		clock.estados = 9;
		cv.m_RelojSwitch = clock;
		return cv;
	}

	// ------------------------------------------------------------------ screens and buttons

	static Transform s_Screens;

	/// <summary>
	/// Needs s_Screens set first, which BuildScreens does before its first call; the panel object
	/// takes the screen's name, and its own button carries that same name.
	/// </summary>
	static Transform Panel(string screen)
	{
		GameObject go = Obj(screen, s_Screens);
		Spr(go, false);
		go.AddComponent<button>().screen_name = screen;
		return go.transform;
	}

	/// <summary>A button: tapping it on its screen puts its name in "LastButtonPressed".</summary>
	static button Btn(string name, Transform panel, bool ignoreScreen = false)
	{
		GameObject go = Obj(name, panel);
		Spr(go, false);
		button b = go.AddComponent<button>();
		b.screen_name = panel.name;
		b.IgnoreScreen = ignoreScreen;
		// The BoxCollider is what a tap hits; Switch adds one too, but counter digits and panels
		// get none.
		go.AddComponent<BoxCollider>();
		return b;
	}

	static void Btns(Transform panel, params string[] names)
	{
		foreach (string n in names)
			Btn(n, panel);
	}

	static void Labels(Transform panel, params string[] texts)
	{
		// Labels are named Texto_1, Texto_2, ... and stack downward one unit apart from y 14, so
		// MainScreen's seven labels run from y 14 to y 8.
		for (int i = 0; i < texts.Length; i++)
			Label("Texto_" + (i + 1), panel, texts[i], 0, 14 - i);
	}

	static void BuildScreens(GameManager gm, MainMenu menu)
	{
		// Every panel is parented under this one object, which later lookups (p.parent.FindChild)
		// rely on.
		s_Screens = Obj("Screens", s_Root, 0, 0, -10).transform;

		Transform p = Panel("MainScreen");
		Btns(p, "Start_Btn", "Select_Btn", "SelectLevel_Btn", "Cfg_Btn", "Help_Btn", "Logros_Btn",
			"Buy_Diamonts_btn", "info_Btn");
		// These three buttons are flagged ShowIfConnected, unlike the ones made by Btns.
		Btn("Friends_Btn", p).ShowIfConnected = true;
		Btn("Share_to_facebook_btn", p).ShowIfConnected = true;
		Btn("Share_To_Friends_btn", p).ShowIfConnected = true;
		Labels(p, "NEW GAME", "Select Level", "Achievements", "Friends", "Options", "SHOP", "Help");
		// The current-hero picture is given 6 sprites, one per entry of SelectNames.
		SprObj("HeroeActual", p).gameObject.AddComponent<CurrentHeroSprite>().heroes = Sprites(6);

		p = Panel("ReadyScreen");
		Btns(p, "Jump_area_Btn");
		// TopFriends is created on ReadyScreen here but filled later, when BuildFriends receives
		// it.
		Transform top = Obj("TopFriends", p).transform;

		p = Panel("PlayingScreen");
		Btns(p, "Jump_area_Btn", "Pause_Btn", "Change_Hero_Btn");

		p = Panel("LevelScreen");
		Labels(p, "LEVEL");

		p = Panel("PauseScreen");
		Btns(p, "Pause_pause_Btn", "Restart_Pause_Btn", "MainMenu_Btn");
		Labels(p, "Pause", "CONTINUE");

		// Arguments run left to right, so RestartScreen is created before ScreenDiamonds, and p is
		// left holding RestartScreen.
		BuildResults(p = Panel("RestartScreen"), Panel("ScreenDiamonds"));
		BuildRestore(Panel("Restore_RecordScreen"));
		BuildSettings(Panel("CfgScreen"));
		// Must run before BuildStore, which looks up Select_PlayerScreen/PaginaForch.
		BuildHeroes(Panel("Select_PlayerScreen"), gm);

		p = Panel("Select_PlayerScreen_Playing");
		Btns(p, "ChangeFloppyPlayer", "ChangeBatpigPlayer", "ChangeSaiyanpigPlayer", "ChangeFhorPlayer",
			"ChangeForchPlayer", "ChangeSuperpigPlayer", "Playing_Btn");

		p = Panel("CompraScreen");
		Btns(p, "Si_Comprar_Btn", "No_Comprar_Btn");
		Labels(p, "Warning", "Do you want spend?", "spending");
		Text("DiamantesAGastar", p, "").gameObject.AddComponent<DiamantesAGastar>();

		// BuildStore places its Forch price text inside the hero page built above.
		BuildStore(Panel("BuyDiamontsScreen"));

		p = Panel("HelpScreen1");
		Btns(p, "Ayuda_Up_Btn_1", "MainMenu_Btn");
		Labels(p, "Help", "How to destroy rocks?", "Some heroes can destroy rocks");
		p = Panel("HelpScreen2");
		Btns(p, "Ayuda_Up_Btn_2", "Ayuda_Down_Btn_2", "MainMenu_Btn");
		Labels(p, "Help", "How to attack?", "Jump over the enemy to defeat it");
		p = Panel("HelpScreen3");
		Btns(p, "Ayuda_Up_Btn_3", "Ayuda_Down_Btn_3", "MainMenu_Btn");
		Labels(p, "Help", "How to change hero?", "During the game, push this button to change");

		// BuildAchievements reads the TotalDiamantes counter that BuildResults put on
		// ScreenDiamonds, so BuildResults must come first.
		BuildAchievements(Panel("LogrosScreen"));
		// The friends screen component is handed to the menu, and its top-friend slots go under
		// the ReadyScreen object saved earlier.
		menu.m_FriendsScreen = BuildFriends(Panel("FriendsScreen"), top);

		p = Panel("SelectLevelScreen");
		Btns(p, "Level_Up_Btn", "Level_Down_Btn", "Start_Btn", "MainMenu_Btn");
		Labels(p, "Select Level", "LEVEL");

		p = Panel("CreditsScreen");
		Labels(p, "Credits", "Thanks for playing!!", "Special thanks!", "Developers");

		p = Panel("InfoScreen");
		Btns(p, "Dev_Btn", "MainMenu_Btn");
		TextMesh version = Text("Version", p, "");
		version.gameObject.AddComponent<UnityEditor.version>().m_version = version;

		p = Panel("DevScreen");
		Btns(p, "Reset_Btn", "Ads_up_btn", "SaveNow_btn", "MainMenu_Btn");
	}

	/// <summary>The results: columns counting up, best, new record; then the diamonds won.</summary>
	static void BuildResults(Transform p, Transform diamonds)
	{
		// Restart_Btn here is handled by GameManager: with a record above zero it opens
		// Restore_RecordScreen, otherwise it resets the run.
		Btns(p, "Restart_Btn", "MainMenu_Btn", "Select_Btn");
		button share = Btn("Share_New_Record_btn", p);
		share.ShowIfConnected = true;
		Btn("Friends_Btn", p).ShowIfConnected = true;
		Labels(p, "Game over");
		p.gameObject.AddComponent<AudioSource>();
		ScreenTotal total = p.gameObject.AddComponent<ScreenTotal>();
		// Passing p.name ties these counters' digits to RestartScreen; TotalBest sits one unit
		// lower and the "New Record!!" label two units higher.
		total.m_TotalColum = Counter("TotalColumnas", p, p.name);
		total.m_TotalBest = Counter("TotalBest", p, p.name, 0, -1);
		total.m_NewRecord = Label("NuevoRecord", p, "New Record!!", 0, 2);
		total.m_Share_to_Fb_button = share;

		Btns(diamonds, "Salir_diamant_btn");
		Labels(diamonds, "YOU GET");
		// The diamonds counter lives on ScreenDiamonds but is still driven by the ScreenTotal on
		// RestartScreen.
		total.m_TotalDiamantes = Counter("TotalDiamantes", diamonds, diamonds.name);
	}

	/// <summary>The offer to go on from the record for diamonds.</summary>
	static void BuildRestore(Transform p)
	{
		Btns(p, "Restart_Btn_Pay", "Restart_Btn_No_Pay");
		Labels(p, "Restore score", "Continue your score");
		RestoreScore rs = p.gameObject.AddComponent<RestoreScore>();
		rs.m_Score = Counter("Record", p, p.name);
		rs.m_Price = Text("Precio", p, "");
		rs.m_Diamantes = Text("Diamantes", p, "");
		// FindChild finds the pay button only because Btns created it at the top of this method.
		rs.m_BotonAcceptar = p.FindChild("Restart_Btn_Pay").gameObject;
	}

	/// <summary>
	/// Keeps estados equal to the number of sprites in moreSprites, and takes screen_name from the
	/// panel, as Btn does.
	/// </summary>
	static switchButton Switch(string name, Transform p, int states)
	{
		GameObject go = Obj(name, p);
		Spr(go);
		go.AddComponent<BoxCollider>();
		switchButton s = go.AddComponent<switchButton>();
		s.SpriteSwitchOn = new Sprite();
		s.SpriteSwitchOff = new Sprite();
		s.estados = states;
		s.moreSprites = Sprites(states);
		s.screen_name = p.name;
		return s;
	}

	static void BuildSettings(Transform p)
	{
		Btns(p, "MainMenu_Btn");
		Labels(p, "Options", "Sound", "Language");
		CfgScreen cfg = p.gameObject.AddComponent<CfgScreen>();
		cfg.m_SoundBtn = Switch("Snd_Btn", p, 2);
		cfg.m_MusicBtn = Switch("Music_Btn", p, 2);
		cfg.m_GraphicsBtn = Switch("Graphic_Btn", p, 2);
		// Sound, music and graphics are two-state switches; the language switch has three states.
		cfg.m_LanguageBtn = Switch("Language_Btn", p, 3);
		GameObject black = Obj("PantallaNegro", p);
		Spr(black);
		// The black overlay starts inactive; CfgScreen gets it through m_pantallaNegro.
		black.SetActive(false);
		cfg.m_pantallaNegro = black;
	}

	/// <summary>
	/// The four tables below are indexed by hero index 0 to 5; the unlock and share tables hold
	/// null at 0 because hero 0 skips those buttons.
	/// </summary>
	static readonly string[] SelectNames = { "FloppyPlayer", "BatpigPlayer", "SaiyanpigPlayer", "FhorPlayer", "ForchPlayer", "SuperpigPlayer" };
	static readonly string[] UnlockNames = { null, "Unlock_Batpig_Btn", "Unlock_Saiyanpig_Btn", "Unlock_Fhor_Btn", "Unlock_Forch_Btn", "Unlock_Superpig_Btn" };
	static readonly string[] ShareNames = { null, "Share_Unlock_batpig_btn", "Share_Unlock_sayan_btn", "Share_Unlock_fhor_btn", "Share_Unlock_forch_btn", "Share_Unlock_superpig_btn" };
	static readonly string[] Powers = { "Infinite lives", "NIGHT VISION", "Ranged damage ", "Breaks Rocks", "Strength", "ATTRACTS STARS" };

	/// <summary>
	/// The hero carousel: one page per hero (CurrentSecondScreenIdx) with its picture, its select
	/// button, and for heroes 1-5 the unlock and clock buttons, the padlock and the unlock share.
	/// </summary>
	static void BuildHeroes(Transform p, GameManager gm)
	{
		Btns(p, "Next_Player_Btn", "Prev_Player_Btn", "MainMenu_Btn", "Buy_Diamonts_btn", "Salir_Personaje_btn");
		// HeroNames may hold at most six entries, the length of the tables above, or the lookups
		// run past their end.
		for (int idx = 0; idx < HeroNames.Length; idx++)
		{
			Transform page = Obj("Pagina" + HeroNames[idx], p).transform;
			SprObj("Heroe", page, false).gameObject.AddComponent<MuestraHeroeActual>().m_IdxHero = idx;
			// ignoreScreen is set because Btn would take the page's name, not a screen's name, as
			// screen_name.
			button select = Btn(SelectNames[idx], page, true);
			select.gameObject.AddComponent<MuestraHeroeActual>().m_IdxHero = idx;
			Label("Poder", page, Powers[idx]);
			if (idx == 0)
				continue;

			Btn(UnlockNames[idx], page, true).gameObject.AddComponent<BotonDesbloqueoPersonaje>().m_IdxHero = idx;
			// Every page's clock button has the same name; GameManager tells them apart by
			// CurrentSecondScreenIdx, using it minus 1 to index the clock level.
			BotonComprarReloj clock = Btn("Comprar_Reloj_Btn", page, true).gameObject.AddComponent<BotonComprarReloj>();
			clock.m_IdxHero = idx;
			clock.m_PersonajeBloqueado = 0;
			Btn(ShareNames[idx], page, true).gameObject.AddComponent<MuestraSiDesbloqueado>().m_IdxHero = idx;
			SprObj("Desbloqueado", page, false).gameObject.AddComponent<MuestraSiDesbloqueado>().m_IdxHero = idx;
			Label("Desbloquear", page, "Unlock");
			Label("Reloj", page, "Buy Next Level");

			// The cave padlock gets a sound source, an Animator, and a CandadoCueva with the same
			// hero index as the rest of the page.
			GameObject padlock = Obj("CandadoCueva", page);
			Spr(padlock, false);
			padlock.AddComponent<AudioSource>();
			Animator anim = padlock.AddComponent<Animator>();
			anim.AddEvent("abrirCandado", 1f, "CandadoAbierto");
			padlock.AddComponent<CandadoCueva>().m_IdxHero = idx;
		}
		// Needs a page named PaginaSaiyanPig from the loop; GameManager plays "ScreenSayianStop"
		// on this Animator when leaving the hero screen.
		gm.m_AnimacionPresentacionSaiyan = p.FindChild("PaginaSaiyanPig").gameObject.AddComponent<Animator>();
	}

	/// <summary>The store (diamond packs) and the free edition's price for Forch.</summary>
	static void BuildStore(Transform p)
	{
		Btns(p, "Next_Buy_Btn", "Prev_Buy_Btn", "buy_diamonts_now_btn", "Salir_diamant_btn");
		Labels(p, "Buy Diamonds", "Buy!!");
		examplewindow store = p.gameObject.AddComponent<examplewindow>();
		store.m_Titulo = Text("Titulo", p, "");
		store.m_Descripcion = Text("Descripcion", p, "");
		// Reaches into the hero carousel's Forch page through the shared screens parent, which is
		// why BuildHeroes has to run first.
		GameObject free = Obj("VersionGratis", p.parent.FindChild("Select_PlayerScreen").FindChild("PaginaForch"));
		free.AddComponent<MuestraDePago>().m_Muestra_Si_De_Pago = false;
		store.m_prize_Forch = Text("PrecioForch", free.transform, "");
	}

	/// <summary>Achievements, seven a page, each line with its prize button.</summary>
	static void BuildAchievements(Transform p)
	{
		Btns(p, "MainMenu_Btn");
		Labels(p, "Achievements");
		ControlLogros logros = p.gameObject.AddComponent<ControlLogros>();
		// The page arrows show when there is a page that way (ControlLogros decides).
		logros.m_PaginaMas = Btn("Logros_Up_Btn", p, true).gameObject;
		logros.m_PaginaMenos = Btn("Logros_Down_Btn", p, true).gameObject;
		TextMesh wait = Label("Espera", p, "Please, wait!");
		// The wait label starts with its renderer off; ControlLogros gets its object through
		// m_waitMessage.
		wait.GetComponent<MeshRenderer>().enabled = false;
		logros.m_waitMessage = wait.gameObject;
		logros.m_TotalDiamantes = p.parent.FindChild("ScreenDiamonds").FindChild("TotalDiamantes").GetComponent<DrawCounter>();

		// The achievement line is a template: children are added between Prefab and Done, and
		// ControlLogros receives it as m_LineaLogro.
		GameObject line = Prefab("LineaLogro");
		// screen_name is overwritten because Btn would have copied the template's name.
		Btn("GetPrize_Btn", line.transform, true).screen_name = p.name;
		Label("GetPrizeTexto", line.transform, "Get Prize");
		Text("LogroTexto", line.transform, "");
		SprObj("Logro_checked", line.transform, false);
		Done(line);
		logros.m_LineaLogro = line;
	}

	/// <summary>Friends, four a page, with invite buttons; the top friends on the ready screen.</summary>
	static FriendsScreen BuildFriends(Transform p, Transform top)
	{
		Btns(p, "Friend_Up_Btn", "Friend_Down_Btn", "Friends_Restart_Btn");
		Labels(p, "Friends", "invite a friend");
		FriendsScreen fs = p.gameObject.AddComponent<FriendsScreen>();
		TextMesh[] names = new TextMesh[4];
		SpriteRenderer[] icons = new SpriteRenderer[4], invites = new SpriteRenderer[4];
		MeshRenderer[] pictures = new MeshRenderer[4];
		// Four friend rows go at y 10, 9, 8 and 7, with the name at x 0, icon at x -2 and photo at
		// x -3.
		for (int i = 0; i < 4; i++)
		{
			names[i] = Text("Nombre_" + (i + 1), p, "", 0, 10 - i);
			icons[i] = SprObj("Icono_" + (i + 1), p, false, -2, 10 - i);
			pictures[i] = Obj("Foto_" + (i + 1), p, -3, 10 - i).AddComponent<MeshRenderer>();
			invites[i] = Btn("InvitaAmigo_" + (i + 1), p, true).GetComponent<SpriteRenderer>();
		}
		// The local arrays are copied into FriendsScreen's numbered fields, slot 1 taking index 0.
		fs.nameLabelMesh1 = names[0]; fs.nameLabelMesh2 = names[1]; fs.nameLabelMesh3 = names[2]; fs.nameLabelMesh4 = names[3];
		fs.IconoMesh1 = icons[0]; fs.IconoMesh2 = icons[1]; fs.IconoMesh3 = icons[2]; fs.IconoMesh4 = icons[3];
		fs.RenderBtnInvita1 = invites[0]; fs.RenderBtnInvita2 = invites[1]; fs.RenderBtnInvita3 = invites[2]; fs.RenderBtnInvita4 = invites[3];
		fs.profilePictureRenderer1 = pictures[0]; fs.profilePictureRenderer2 = pictures[1];
		fs.profilePictureRenderer3 = pictures[2]; fs.profilePictureRenderer4 = pictures[3];
		fs.pageLabelMesh = Text("Pagina", p, "");

		fs.IconoMeshTop = new MeshRenderer[3];
		fs.IconoTextMeshTop = new TextMesh[3];
		// Three top-friend slots at x -2, 0 and 2; each picture renderer starts disabled, with its
		// points text one unit below.
		for (int i = 0; i < 3; i++)
		{
			MeshRenderer r = Obj("TopAmigo_" + (i + 1), top, -2 + 2 * i, 6).AddComponent<MeshRenderer>();
			r.enabled = false;
			fs.IconoMeshTop[i] = r;
			fs.IconoTextMeshTop[i] = Text("TopPuntos_" + (i + 1), top, "", -2 + 2 * i, 5);
		}

		// The popup of a friend's score met during a run, drifting left.
		GameObject popup = Moving("TopFriendPlaying", 2f);
		// The popup is given a picture renderer and a points label before Done closes it as a
		// template.
		popup.AddComponent<MeshRenderer>();
		Text("Label Playing Points", popup.transform, "");
		Done(popup);
		fs.TopFriendPlaying = popup;
		return fs;
	}
}
