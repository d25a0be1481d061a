// Achievements (MainMenu.cs): the end of a run asks (LastEventActualizaLogros) to mark what it
// reached; the prize button on the achievements screen asks (EventCobrarLogro) to pay it, once.
using Soomla.Store;
using UnityEngine;
using Xunit;

public class RulesAchievements
{
	[Fact]
	public void ReachedByARun_PaidOnce()
	{
		Game.Fresh();
		GameManager.m_CurrentRecord = 12;
		GameManager.m_contadorDiamonts = 5;
		StoreInfo.Currencies[0].ResetBalance(5);

		// A run with no column passed, ended from the pause: nothing reached.
		Game.StartRun();
		EndFromPause("Restart_Pause_Btn", "RestartScreen");
		Assert.Equal(0, PlayerPrefs.GetInt("LogroConseguido_1"));

		// A run going on from the record of 12 (price 1), ended back to the menu: "Pass 10 columns".
		Game.Tap("Restart_Btn");
		Game.Tap("Restart_Btn_Pay");
		Game.Play();
		EndFromPause("MainMenu_Btn", "MainScreen");
		Assert.Equal(1, PlayerPrefs.GetInt("LogroConseguido_1"));
		Assert.Equal(0, PlayerPrefs.GetInt("LogroConseguido_2"));
		Assert.Equal(4, (int)GameManager.m_contadorDiamonts);

		// Its prize (1 diamond) on the achievements screen.
		Game.Tap("Logros_Btn");
		Game.Tap("GetPrize_Btn");
		Assert.Equal("ScreenDiamonds", Game.Screen);
		Game.Run(2);
		Assert.Equal(5, (int)GameManager.m_contadorDiamonts);
		Assert.Equal(5, StoreInfo.Currencies[0].GetBalance());
		Assert.Equal(1, PlayerPrefs.GetInt("LogroCobrado_1"));

		// Back on the list the prize button is gone, and a second claim pays nothing.
		Game.Tap("Salir_diamant_btn");
		Game.Run(5);
		Assert.False(Game.Shown("GetPrize_Btn"));
		PlayerPrefs.SetInt("EventCobrarLogro", 1);
		Game.Run(2);
		Assert.Equal(5, (int)GameManager.m_contadorDiamonts);

		// The run ended from the pause by button, which shows screen; two frames for what the end asks.
		static void EndFromPause(string button, string screen)
		{
			Game.Tap("Pause_Btn");
			Game.Tap(button);
			Assert.Equal(screen, Game.Screen);
			Game.Run(2);
		}
	}
}
