// Jobs 1-10 of DESIGN.md, each played through the start's scene and loop with the lines a user
// types at the start (Program.Command), checking what the screen then shows or what is saved.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class JobsPlay
{
	readonly ITestOutputHelper m_Out;

	public JobsPlay(ITestOutputHelper output)
	{
		m_Out = output;
	}

	// ------------------------------------------------------------------ helpers

	/// <summary>Types the lines at the start, one command each.</summary>
	static void Type(params string[] lines)
	{
		foreach (string line in lines)
			Assert.True(Program.Command(line), "not a command: " + line);
	}

	/// <summary>
	/// A player who watches the screen: jumps whenever the hero falls below the middle of the gap
	/// of the next column (or of a height of 10 when none is coming), else waits a frame.
	/// Plays until done holds or frames have passed.
	/// </summary>
	static void Fly(GameManager gm, int frames, Func<bool> done = null)
	{
		float lastY = 0;
		for (int i = 0; i < frames && (done == null || !done()); i++)
		{
			PlayerControlador hero = gm._player;
			if (hero == null || GameManager.CurrentScreen != "PlayingScreen" && GameManager.CurrentScreen != "LevelScreen")
			{
				Type("wait 1");
				continue;
			}
			float y = hero.transform.position.y;
			bool falling = y <= lastY;
			lastY = y;
			Type(y < Target(gm, hero.transform.position.x) - 0.4f && falling ? "jump" : "wait 1");
		}
	}

	// The middle of the gap of the nearest column not yet passed.
	static float Target(GameManager gm, float heroX)
	{
		float best = float.MaxValue, target = 10.7f;
		foreach (GameObject c in gm.ColumsCloned)
		{
			if (!c)
				continue;
			Transform inc = c.transform.FindChild("IncColum");
			if (inc == null || inc.position.x < heroX - 0.8f || inc.position.x > best)
				continue;
			best = inc.position.x;
			target = inc.position.y - 0.3f;
		}
		return target;
	}

	/// <summary>
	/// A launch on a save a prior launch left: a fresh launch writes its save, edit changes it as
	/// play would have, then the game launches again on it.
	/// </summary>
	static GameManager Saved(Action<GameManager.PlayerData> edit)
	{
		Game.Fresh();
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
		return Game.Relaunch();
	}

	// ------------------------------------------------------------------ 2 a run

	[Fact]
	public void Job2_Run()
	{
		// A prior launch unlocked Batpig and chose it: a hero with lives.
		GameManager gm = Saved(d => { d.PersonajeBloqueado1 = 0; d.CurrentPlayer = 1; });
		Type("tap Start_Btn");
		m_Out.WriteLine(Game.Status);
		Type("jump");
		m_Out.WriteLine(Game.Status);
		Type("wait 30");
		m_Out.WriteLine(Game.Status);
		Fly(gm, 20000, () => gm.m_NivelActual == 2);
		m_Out.WriteLine(Game.Status + " frame " + Engine.Frame);
		for (int i = 0; i < 40; i++)
		{
			Type("wait 10");
			m_Out.WriteLine(Game.Status + " " + gm.m_ControlVidasBatpig.GetNumVidas() + " total " + Scene.Find("TotalColumnas")?.GetComponent<DrawCounter>()?.GetValue());
		}
	}
}
