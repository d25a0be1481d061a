// What a player does in the menus and in play (help, achievements, store, ads, reset, hero powers,
// enemies, night, credits; Facebook is in JobsFacebook.cs), each played through the start's scene
// and loop with the lines a user types at the start (Program.Command), checking what the screen
// then shows or what is saved.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobsMenus
{
	// ------------------------------------------------------------------ help

	[Fact]
	public void HelpPagesAndArrows()
	{
		Game.Fresh();
		Player.Type("tap Help_Btn");
		Assert.Equal("HelpScreen1", Game.Screen);
		Assert.False(Game.Shown("Ayuda_Down_Btn_2"));
		Player.Type("tap Ayuda_Up_Btn_1");
		Assert.Equal("HelpScreen3", Game.Screen);
		Player.Type("tap Ayuda_Up_Btn_3");
		Assert.Equal("HelpScreen2", Game.Screen);
		// Up on the last page opens the studio's web page and stays.
		Player.Type("tap Ayuda_Up_Btn_2");
		Assert.Equal("HelpScreen2", Game.Screen);
		Player.Type("tap Ayuda_Down_Btn_2");
		Assert.Equal("HelpScreen3", Game.Screen);
		Player.Type("tap Ayuda_Down_Btn_3");
		Assert.Equal("HelpScreen1", Game.Screen);
		Player.Type("tap MainMenu_Btn");
		Assert.Equal("MainScreen", Game.Screen);
	}

	// ------------------------------------------------------------------ achievements

	static string[] Lines()
	{
		return Engine.FindAll("LineaLogro(Clone)").Select(l => l.transform.FindChild("LogroTexto").GetComponent<TextMesh>().text).ToArray();
	}

	[Fact]
	public void Achievements_SevenAPage_PrizeForDiamonds()
	{
		// A run past 10 columns ("Pass 10 columns in one run", 1 diamond), ended by a fall.
		Game.Fresh();
		Player.RunPastThenFall(10, 4000);
		Player.Type("wait 60", "tap MainMenu_Btn", "tap Logros_Btn", "wait 5");
		Assert.Equal("LogrosScreen", Game.Screen);
		int diamonds = (int)GameManager.m_contadorDiamonts;

		Assert.Equal(7, Lines().Length);
		Assert.Equal("Pass 10 columns in one run", Lines()[0]);
		Assert.True(Engine.FindAll("LineaLogro(Clone)").First().transform.FindChild("Logro_checked").renderer.enabled);
		Assert.Single(Engine.FindAll("GetPrize_Btn"), Scene.IsTappable);
		Assert.False(Game.Shown("Logros_Down_Btn"));
		Player.Type("tap Logros_Up_Btn", "wait 1");
		Assert.Equal(5, Lines().Length);
		Assert.Equal("Defeat 10 enemies", Lines()[0]);
		Assert.False(Game.Shown("Logros_Up_Btn"));
		Player.Type("tap Logros_Down_Btn", "wait 1");
		Assert.Equal(7, Lines().Length);
		Assert.Equal("Pass 10 columns in one run", Lines()[0]);

		Player.Type("tap GetPrize_Btn", "wait 2");
		Assert.Equal("ScreenDiamonds", Game.Screen);
		Assert.Equal(1, Scene.Find("TotalDiamantes").GetComponent<DrawCounter>().GetValue());
		Assert.Equal(diamonds + 1, (int)GameManager.m_contadorDiamonts);
		Player.Type("tap Salir_diamant_btn", "wait 5");
		Assert.Equal("LogrosScreen", Game.Screen);
		Assert.False(Game.Shown("GetPrize_Btn"));

		// Saved: the diamond, and the prize as claimed.
		Game.Relaunch();
		Assert.Equal(diamonds + 1, (int)GameManager.m_contadorDiamonts);
		Player.Type("tap Logros_Btn", "wait 5");
		Assert.Equal(7, Lines().Length);
		Assert.False(Game.Shown("GetPrize_Btn"));
	}

	// ------------------------------------------------------------------ store

	[Fact]
	public void Store_PacksWithPrice_BuyingUnpaid_ForchInFreeEdition()
	{
		Game.Fresh();
		Player.Type("tap Buy_Diamonts_btn", "wait 1");
		Assert.Equal("BuyDiamontsScreen", Game.Screen);
		Assert.Equal("50 Diamonds", Player.Text("Titulo"));
		// Each pack shows the price its market details give.
		Assert.Equal("Buy 50 Diamonds  - Price: $0.50", Player.Text("Descripcion"));
		Player.Type("tap Next_Buy_Btn", "wait 1");
		Assert.Equal("100 Diamonds", Player.Text("Titulo"));
		Player.Type("tap Next_Buy_Btn", "tap Next_Buy_Btn", "wait 1");
		Assert.Equal("150 Diamonds", Player.Text("Titulo"));
		Player.Type("tap Prev_Buy_Btn", "wait 1");
		Assert.Equal("Buy 100 Diamonds  - Price: $0.80", Player.Text("Descripcion"));

		// The market answers unpaid: no diamonds.
		Player.Type("tap buy_diamonts_now_btn", "wait 5");
		Assert.Equal("BuyDiamontsScreen", Game.Screen);
		Assert.Equal(0, (int)GameManager.m_contadorDiamonts);
		Assert.Equal(0, Soomla.Store.StoreInfo.Currencies[0].GetBalance());
		Player.Type("tap Salir_diamant_btn");
		Assert.Equal("MainScreen", Game.Screen);

		// The free edition sells Forch from the market at its market price; unpaid, it stays locked.
		Player.Type("tap Select_Btn", "tap Next_Player_Btn", "tap Next_Player_Btn", "tap Next_Player_Btn");
		Assert.Equal("BuyForchSreen", GameManager.CurrentSecondScreen);
		Assert.Equal("$0.50", Player.Text("PrecioForch"));
		Player.Type("tap Unlock_Forch_Btn", "wait 5", "tap ForchPlayer");
		Assert.Equal(-1, GameManager.m_PersonajeBloqueado[4]);
		Assert.Equal(0, GameManager.m_curPlayer);
		Assert.Equal("Select_PlayerScreen", Game.Screen);
	}

	// ------------------------------------------------------------------ Facebook: JobsFacebook.cs

	// ------------------------------------------------------------------ ads

	[Fact]
	public void AdsFollowConnectivity_AdsButtonForcesThem()
	{
		// The engine stand-in reads GAME_ONLINE each time the game asks for reachability.
		string online = Environment.GetEnvironmentVariable("GAME_ONLINE");
		try
		{
			Environment.SetEnvironmentVariable("GAME_ONLINE", "1");
			Game.Fresh();
			Assert.True(AdvertisementHandler.Enabled && AdvertisementHandler.Shown);
			Environment.SetEnvironmentVariable("GAME_ONLINE", null);
			Player.Type("wait 2");
			Assert.False(AdvertisementHandler.Enabled || AdvertisementHandler.Shown);
			Environment.SetEnvironmentVariable("GAME_ONLINE", "1");
			Player.Type("wait 2");
			Assert.True(AdvertisementHandler.Enabled && AdvertisementHandler.Shown);

			// The dev screen's ads button hides them, then shows them, whatever the connection.
			Player.Type("tap info_Btn", "tap Dev_Btn", "tap Ads_up_btn", "wait 2");
			Assert.False(AdvertisementHandler.Shown);
			Player.Type("tap Ads_up_btn", "wait 2");
			Assert.True(AdvertisementHandler.Shown);
			Environment.SetEnvironmentVariable("GAME_ONLINE", null);
			Player.Type("wait 2");
			Assert.True(AdvertisementHandler.Enabled && AdvertisementHandler.Shown);

			// After a save, a new launch online shows them again.
			Player.Type("tap SaveNow_btn", "wait 2");
			Environment.SetEnvironmentVariable("GAME_ONLINE", "1");
			Game.Relaunch();
			Assert.True(AdvertisementHandler.Enabled && AdvertisementHandler.Shown);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_ONLINE", online);
		}
	}

	// ------------------------------------------------------------------ hard reset

	[Fact]
	public void HardReset()
	{
		Game.Fresh();
		Player.RunPastThenFall(3, 2000);
		Player.Type("wait 60", "tap MainMenu_Btn");
		Assert.True(GameManager.m_CurrentRecord >= 3, Game.Status);

		// A faster life clock bought for Batpig goes too, also after a later save.
		GameManager.m_NivelRelojPersonaje[(int)GameManager.ePersonajes.Batpig - 1] = 3;

		Player.Type("tap info_Btn", "tap Dev_Btn", "tap Reset_Btn", "wait 2");
		Assert.Contains("record 0 ", Game.Status);
		Player.Type("tap SaveNow_btn");
		GameManager gm = Game.Relaunch();
		Assert.Contains("record 0 ", Game.Status);
		Assert.Equal(1, gm.m_ControlVidasBatpig.GetNivelReloj());
	}

	// ------------------------------------------------------------------ hero powers

	static Enemigo Enemy()
	{
		GameObject e = Scene.Find("Enemigo_1(Clone)");
		return e ? e.GetComponent<Enemigo>() : null;
	}

	// The masilla ovnis (event MasillaOvni_1) on screen, and the life each comes with.
	static Masilla[] Ovnis()
	{
		return Engine.FindAll("MasillaOvni_1(Clone)").Select(o => o.GetComponent<Masilla>()).ToArray();
	}

	static float OvniLife => Scene.Manager.colums[(int)GameManager.LevelEvents.MasillaOvni_1].GetComponent<Masilla>().GetVida();

	// Each power on the level whose script spawns what it meets: the enemy of level 3, the masilla
	// ovnis of level 5 (from its second, at a height of 10), the floating stones of level 8, the
	// missiles of level 11, the night of level 17.
	[Theory]
	[InlineData("laser", 5, 3, 60)]
	[InlineData("laser on a masilla ovni", 5, 5, 10)]
	[InlineData("ninja stars and kame", 2, 3, 60)]
	[InlineData("breaks rocks", 3, 8, 9)]
	[InlineData("knocks missiles back", 3, 11, 8)]
	[InlineData("night vision", 1, 17, 0)]
	public void HeroPowers(string power, int hero, int level, int pos)
	{
		Player.PlayLevel(level, hero, pos);
		bool shot = false;
		Func<bool> done = power switch
		{
			// The enemy takes damage the hero never touches it to give.
			"laser" => () => (shot |= Scene.Find("LaserPlayer(Clone)") != null) && Enemy() && Enemy().GetVida() < 100,
			"laser on a masilla ovni" => () => (shot |= Scene.Find("LaserPlayer(Clone)") != null) && Ovnis().Any(o => o.GetVida() < OvniLife),
			"ninja stars and kame" => () => (shot |= Scene.Find("EstrellaNinja(Clone)") != null) && Scene.Find("Kame(Clone)") && Enemy() && Enemy().GetVida() < 100,
			// A stone breaks on the hammer, where it would end the run of another hero.
			"breaks rocks" => () => GameManager.m_BloquesRotosUltimaVez > 0,
			// A missile goes back the way it came.
			"knocks missiles back" => () => Engine.FindAll("Misil_1(Clone)").Any(m => m.GetComponent<Movible>().m_SpeedX < 0),
			_ => () => Scene.Find("icono").renderer.enabled && GameManager.m_bNivelDeNoche,
		};
		// SaiyanPig leaves the enemy to its kame and ninja stars.
		bool meetEnemies = power != "ninja stars and kame";
		Assert.True(Player.Fly(1500, done, meetEnemies), power + ": " + Game.Status);
		if (power.StartsWith("laser"))
		{
			// Fly stops on the first frame the target has lost life: it is still well ahead of the
			// hero, so the hero did not touch it (a touch damages it too).
			Component hit = power == "laser" ? Enemy() : Ovnis().First(o => o.GetVida() < OvniLife);
			Assert.True(hit.transform.position.x > Scene.Manager._player.transform.position.x + 2f, Game.Status);
		}
		if (power == "ninja stars and kame")
		{
			// Till the enemy is beaten the kame keeps to the hero, and the explosions of its hits
			// clear when their clip ends; then it goes with the enemy.
			float drift = 0;
			int explosions = 0;
			Assert.True(Player.Fly(3000, () =>
			{
				GameObject kame = Scene.Find("Kame(Clone)");
				if (kame)
					drift = Math.Max(drift, Math.Abs(kame.transform.position.y + 0.4f - Scene.Manager._player.transform.position.y));
				explosions = Math.Max(explosions, Engine.FindAll("ExplosionPequena(Clone)").Length);
				return !Enemy();
			}, meetEnemies), Game.Status);
			Assert.True(drift < 0.01f, "drift " + drift);
			Assert.InRange(explosions, 1, 2);
			Player.Type("wait 1");
			Assert.Null(Scene.Find("Kame(Clone)"));
		}
		Assert.Equal("PlayingScreen", Game.Screen);
	}

	// Batpig glides down while jump is held; a jump pressed again from the glide rises as any
	// jump does (about 0.9 at a jump speed of 6), not with the glide's low gravity.
	[Fact]
	public void Glide_AJumpFromTheGlideRisesAsAnyJump()
	{
		Player.PlayLevel(1, 1);
		Game.RunUntil(() => Game.Screen == "LevelScreen", 10);
		Assert.True(Game.RunUntil(() => Game.Screen == "PlayingScreen", 300), Game.Status);
		Player.Type("hold jump 40");
		Transform hero = Scene.Manager._player.transform;
		float from = hero.position.y, top = from;
		Player.Type("jump");
		for (int i = 0; i < 60; i++)
		{
			Player.Type("wait 1");
			top = Math.Max(top, hero.position.y);
		}
		Assert.InRange(top - from, 0.5f, 1.2f);
	}

	// ------------------------------------------------------------------ enemies and bosses

	[Theory]
	[InlineData("plain enemy", 3, 60)]
	[InlineData("shots and mines", 17, 66)]
	[InlineData("shield", 19, 74)]
	[InlineData("turret", 12, 9)]
	[InlineData("final boss", 20, 260)]
	public void EnemiesAndBosses(string what, int level, int pos)
	{
		Player.PlayLevel(level, 0, pos);
		bool walked = false, laser = false, spikes = false, barHidden = false;
		Func<bool> done;
		switch (what)
		{
			case "plain enemy":
				// Floppy keeps above the enemy and drops on it when its paths bring it under the
				// hero, by the status line. Beaten, it hides its life bar, pays a diamond and the
				// script goes on.
				done = () =>
				{
					Enemigo e = Enemy();
					barHidden |= e && e.GetVida() <= 0 && !e.m_VidaScalable.transform.FindChild("VidaScalable").renderer.enabled
						&& !e.m_VidaScalable.transform.FindChild("fondoVida").renderer.enabled;
					return barHidden && GameManager.m_contadorDiamonts == 1 && !e && Scene.Manager.m_CurMasterPos > 62;
				};
				break;
			case "shots and mines":
				// A shot flies at the hero's side; a mine drops from the enemy.
				done = () => Engine.FindAll("Disparo(Clone)").Any(d => d.transform.position.x < -2)
					&& Engine.FindAll("Mina(Clone)").Any(m => m.transform.position.y < 9);
				break;
			case "shield":
				// Ten shots and more circle the enemy.
				done = () => Enemy() && Engine.FindAll("Disparo(Clone)").Count(d => Vector3.Distance(d.transform.position, Enemy().transform.position) < 2f) >= 10;
				break;
			case "turret":
				// The cannon turns to the hero and fires at it.
				done = () => Engine.FindAll("Canon").Any(c => c.transform.eulerAngles.z > 45)
					&& Engine.FindAll("Disparo(Clone)").Any(d => d.transform.position.x < -2);
				break;
			default:
				// The hero falls on the boss's body again and again. It walks in, fires its laser
				// and spikes, and at 300 of 400 life loses its legs and flies.
				done = () =>
				{
					GameObject boss = Scene.Find("BossFinal(Clone)");
					walked |= boss && Mathf.Abs(boss.transform.position.x + 2) < 0.01f;
					laser |= Engine.FindAll("KameBoss").Any(k => k.renderer.enabled);
					spikes |= Scene.Find("Pinchos(Clone)") != null;
					return walked && laser && spikes && boss && !Scene.Find("piernas") && boss.GetComponent<Movible>().enabled;
				};
				break;
		}
		Assert.True(Player.Fly(2500, done), what + ": " + Game.Status);
	}

	// ------------------------------------------------------------------ night and star streaks

	[Fact]
	public void StarStreak_ThenNight()
	{
		// The last level's star streak and its night come late in its script: from there.
		GameManager gm = Player.PlayLevel(20, 0, 211);
		Assert.True(Player.Fly(600, () => GameManager.m_RachaEstrellaActiva), Game.Status);
		// Stars stream in; no column comes while they do.
		int columns = gm.ColumsCloned.Count;
		Assert.True(Player.Fly(600, () => PlayerControlador.m_puntosTotales >= 10 && Scene.Find("EstrellaMovible(Clone)")), Game.Status);
		Assert.Equal(columns, gm.ColumsCloned.Count);
		Assert.True(Player.Fly(1500, () => !GameManager.m_RachaEstrellaActiva), Game.Status);

		// Then night: the sky goes dark and the hero carries its dark halo.
		Assert.True(Player.Fly(1500, () => GameManager.m_bNivelDeNoche), Game.Status);
		Assert.True(Player.Fly(120, () => gm.m_fondo.renderer.material.color.a <= 0 && gm._player.transform.FindChild("degradado_Negro").gameObject.activeSelf), Game.Status);
		Assert.Equal("PlayingScreen", Game.Screen);
	}

	// ------------------------------------------------------------------ credits, info, dev, exit

	[Fact]
	public void InfoDevCredits_Exit()
	{
		Game.Fresh();
		Player.Type("tap info_Btn");
		Assert.Equal("InfoScreen", Game.Screen);
		Assert.Equal("Ver:  1.49_0", Player.Text("Version"));
		Player.Type("tap Dev_Btn");
		Assert.Equal("DevScreen", Game.Screen);
		Assert.True(Game.Shown("Reset_Btn") && Game.Shown("Ads_up_btn") && Game.Shown("SaveNow_btn"));
		Player.Type("tap MainMenu_Btn");
		Assert.Equal("MainScreen", Game.Screen);

		// The middle button during a run rolls the credits, the hero drifting right; again, back.
		Player.Type("tap Start_Btn", "jump", "wait 200");
		Assert.Equal("PlayingScreen", Game.Screen);
		float x = Scene.Manager._player.transform.position.x;
		Player.Type("mouse 2", "wait 60");
		Assert.Equal("CreditsScreen", Game.Screen);
		Assert.True(Scene.Manager._player.transform.position.x > x);
		Player.Type("mouse 2");
		Assert.Equal("PlayingScreen", Game.Screen);
		// Rolled to the end, the credits take the hero away; the run music stops, nothing fails.
		StringWriter errors = new StringWriter();
		TextWriter stderr = Console.Error;
		Console.SetError(errors);
		try
		{
			Player.Type("mouse 2", "wait 3300");
		}
		finally
		{
			Console.SetError(stderr);
		}
		Assert.Null(Scene.Manager._player);
		Assert.False(Scene.Manager.m_audio.isPlaying);
		Assert.Equal("", errors.ToString());

		Player.Type("exit");
		Assert.True(Engine.Quitting);
	}
}
