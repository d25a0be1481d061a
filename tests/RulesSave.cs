// Save and Load (GameManager.SaveAndSpawn.cs) through the save file pig.dat under Application.persistentDataPath:
// a new launch gives back what was saved; a broken file resets the progress and is written anew.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Soomla.Store;
using Xunit;

public class RulesSave
{
	// Progress away from every launch value; one frame lets the game take it in.
	static void MakeProgress(GameManager gm)
	{
		GameManager.m_CurrentRecord = 42;
		GameManager.m_contadorDiamonts = 35;
		GameManager.m_contadorDiamontsTotales = 60;
		GameManager.m_PersonajeBloqueado[(int)GameManager.ePersonajes.Fhor] = 0;
		GameManager.m_NivelRelojPersonaje[(int)GameManager.ePersonajes.Fhor - 1] = 3;
		GameManager.m_curPlayer = (int)GameManager.ePersonajes.Fhor;
		// Settings go through the settings screen's switches, which write them back each frame.
		CfgScreen cfg = Scene.Find("CfgScreen").GetComponent<CfgScreen>();
		cfg.m_LanguageBtn.SetOption(1);
		cfg.m_SoundBtn.SetOn(false);
		cfg.m_MusicBtn.SetOn(false);
		gm.m_ControlVidasFhor.SetNumVidas(2);
		gm.m_UltimoNivelAlcanzado = 7;
		gm.m_ModoRandomEnable = true;
		gm.m_MuestraPublicidad = false;
		Game.Run(1);
	}

	[Fact]
	public void SaveThenLoad_GivesBackTheProgress()
	{
		// A second launch: the life clocks run only once a save has been loaded.
		Game.Fresh();
		GameManager gm = Game.Relaunch();
		MakeProgress(gm);
		gm.Save(true);

		gm = Game.Relaunch();
		Assert.Equal(42, GameManager.m_CurrentRecord);
		Assert.Equal(35, GameManager.m_contadorDiamonts);
		Assert.Equal(60, GameManager.m_contadorDiamontsTotales);
		Assert.Equal(35, StoreInfo.Currencies[0].GetBalance());
		Assert.Equal(0, GameManager.m_PersonajeBloqueado[3]);
		Assert.Equal(-1, GameManager.m_PersonajeBloqueado[1]);
		Assert.Equal(3, GameManager.m_NivelRelojPersonaje[2]);
		Assert.Equal(3, gm.m_ControlVidasFhor.GetNivelReloj());
		Assert.Equal(2, gm.m_ControlVidasFhor.GetNumVidas());
		Assert.Equal(3, GameManager.m_curPlayer);
		Assert.Equal("spanish", GameManager.m_Language);
		Assert.False(GameManager.m_soundEnable);
		Assert.False(GameManager.m_musicEnable);
		Assert.Equal(7, gm.m_UltimoNivelAlcanzado);
		Assert.Equal(7, gm.m_NivelActual);
		Assert.True(gm.m_ModoRandomEnable);
		Assert.False(gm.m_MuestraPublicidad);
	}

	[Fact]
	public void BrokenSaveFile_ResetsTheProgress()
	{
		GameManager gm = Game.Fresh();
		MakeProgress(gm);
		gm.Save(true);
		string file = Path.Combine(Game.Dir, "pig.dat");
		byte[] bytes = File.ReadAllBytes(file);
		File.WriteAllBytes(file, bytes[..(bytes.Length / 2)]);

		gm = Game.Relaunch();
		Assert.Equal(0, GameManager.m_CurrentRecord);
		Assert.Equal(0, GameManager.m_contadorDiamonts);
		Assert.Equal(-1, GameManager.m_PersonajeBloqueado[3]);
		Assert.Equal(1, gm.m_ControlVidasFhor.GetNivelReloj());
		Assert.Equal(5, gm.m_ControlVidasFhor.GetNumVidas());
		Assert.Equal(1, gm.m_UltimoNivelAlcanzado);
		// The life clocks run: a life lost shows its countdown.
		gm.m_ControlVidasFhor.QuitarVida();
		Game.Run(2);
		Assert.Matches("^0[45]:\\d\\d$", gm.m_ControlVidasFhor.m_Reloj.text);
		// The file is written anew with the reset progress.
		using (FileStream s = File.OpenRead(file))
		{
#pragma warning disable SYSLIB0011
			GameManager.PlayerData data = (GameManager.PlayerData)new BinaryFormatter().Deserialize(s);
#pragma warning restore SYSLIB0011
			Assert.Equal(0, data.Score);
			Assert.Equal(-1, data.PersonajeBloqueado3);
			Assert.Equal(1, data.nivel);
		}
	}
}
