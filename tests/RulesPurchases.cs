// The purchases of the hero carousel (UpdateButtons, GameManager.Buttons.cs; the Comprar* coroutines,
// GameManager.State.cs): the unlock or clock button opens the confirm screen with the price; yes takes
// the diamonds from the counter and from the store's first currency and unlocks the hero or raises
// its clock; no changes nothing.
using Soomla.Store;
using Xunit;

public class RulesPurchases
{
	const int Held = 150;

	// A launch holding Held diamonds, on the carousel page reached with nexts taps of Next.
	static GameManager OnPage(int nexts)
	{
		GameManager gm = Game.Fresh();
		GameManager.m_contadorDiamonts = Held;
		StoreInfo.Currencies[0].ResetBalance(Held);
		Game.Tap("Select_Btn");
		for (int i = 0; i < nexts; i++)
			Game.Tap("Next_Player_Btn");
		return gm;
	}

	// The confirm screen shows price; the answer goes back to the carousel.
	static void Answer(int price, bool yes)
	{
		Assert.Equal("CompraScreen", Game.Screen);
		Game.Run(1);
		Assert.Equal(price.ToString(), Scene.Find("DiamantesAGastar").GetComponent<UnityEngine.TextMesh>().text);
		Game.Tap(yes ? "Si_Comprar_Btn" : "No_Comprar_Btn");
		Game.Run(2);
		Assert.Equal("Select_PlayerScreen", Game.Screen);
	}

	static void AssertDiamonds(int left)
	{
		Assert.Equal(left, (int)GameManager.m_contadorDiamonts);
		Assert.Equal(left, StoreInfo.Currencies[0].GetBalance());
	}

	// Carousel order: Floppy, Batpig, Fhor, Forch, SaiyanPig, SuperPig.
	[Theory]
	[InlineData("Unlock_Batpig_Btn", 1, 1, 1, true)]
	[InlineData("Unlock_Batpig_Btn", 1, 1, 1, false)]
	[InlineData("Unlock_Fhor_Btn", 2, 3, 15, true)]
	[InlineData("Unlock_Fhor_Btn", 2, 3, 15, false)]
	[InlineData("Unlock_Saiyanpig_Btn", 4, 2, 80, true)]
	[InlineData("Unlock_Saiyanpig_Btn", 4, 2, 80, false)]
	[InlineData("Unlock_Superpig_Btn", 5, 5, 100, true)]
	[InlineData("Unlock_Superpig_Btn", 5, 5, 100, false)]
	public void UnlockHero(string unlock, int nexts, int hero, int price, bool yes)
	{
		OnPage(nexts);
		Game.Tap(unlock);
		Answer(price, yes);
		AssertDiamonds(yes ? Held - price : Held);
		Assert.Equal(yes ? 0 : -1, GameManager.m_PersonajeBloqueado[hero]);
		// Unlocked, its unlock button goes.
		Assert.Equal(!yes, Game.Shown(unlock));
	}

	[Fact]
	public void UnlockHero_TooFewDiamonds_OpensNoDialog()
	{
		OnPage(5);
		GameManager.m_contadorDiamonts = 99;
		Game.Tap("Unlock_Superpig_Btn");
		Assert.Equal("Select_PlayerScreen", Game.Screen);
		Assert.Equal(99, (int)GameManager.m_contadorDiamonts);
		Assert.Equal(-1, GameManager.m_PersonajeBloqueado[5]);
	}

	// Forch is sold in the store in the free edition: its unlock button opens no dialog.
	[Fact]
	public void UnlockForch_FreeEdition_OpensNoDialog()
	{
		OnPage(3);
		Game.Tap("Unlock_Forch_Btn");
		Assert.Equal("Select_PlayerScreen", Game.Screen);
		AssertDiamonds(Held);
		Assert.Equal(-1, GameManager.m_PersonajeBloqueado[4]);
	}

	// The coroutine the paid edition's Forch button starts (by name here, as the button can't).
	[Fact]
	public void ComprarForch_OnYes_PaysTenAndUnlocks()
	{
		GameManager gm = OnPage(3);
		gm.m_RespuestaConfirmada = false;
		GameManager.PreviousScreen = GameManager.CurrentScreen;
		GameManager.CurrentScreen = "CompraScreen";
		gm.StartCoroutine("ComprarForch");
		Answer(10, true);
		AssertDiamonds(Held - 10);
		Assert.Equal(0, GameManager.m_PersonajeBloqueado[4]);
	}

	// The clock of an unlocked hero: level 1 to 2 costs 20.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void BuyClock(bool yes)
	{
		GameManager gm = OnPage(0);
		GameManager.m_PersonajeBloqueado[3] = 0;
		Game.Tap("Next_Player_Btn");
		Game.Tap("Next_Player_Btn");
		Game.Tap("Comprar_Reloj_Btn");
		Answer(20, yes);
		AssertDiamonds(yes ? Held - 20 : Held);
		Assert.Equal(yes ? 2 : 1, GameManager.m_NivelRelojPersonaje[2]);
		Assert.Equal(yes ? 2 : 1, gm.m_ControlVidasFhor.GetNivelReloj());
	}
}
