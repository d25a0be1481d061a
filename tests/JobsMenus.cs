// Jobs 11-20 of DESIGN.md (job 14, Facebook, is in JobsFacebook.cs), each played through the
// start's scene and loop with the lines a user types at the start (Program.Command), checking what
// the screen then shows or what is saved.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>What a player does at the start: typed commands, and flying through a level.</summary>
static class Player
{
	/// <summary>Types the lines at the start, one command each.</summary>
	public static void Type(params string[] lines)
	{
		foreach (string line in lines)
			Assert.True(Program.Command(line), "not a command: " + line);
	}

	/// <summary>
	/// A player who watches the screen: jumps whenever the hero falls below the middle of the gap
	/// of the next column (or a height of 10 when none is coming), else waits a frame; until done
	/// holds or frames have passed. True if done held.
	/// </summary>
	public static bool Fly(int frames, Func<bool> done)
	{
		GameManager gm = Scene.Manager;
		float lastY = 0;
		for (int i = 0; i < frames && !done(); i++)
		{
			PlayerControlador hero = gm._player;
			if (hero == null || Game.Screen != "PlayingScreen" && Game.Screen != "LevelScreen")
			{
				Type("wait 1");
				continue;
			}
			float y = hero.transform.position.y;
			bool falling = y <= lastY;
			lastY = y;
			Type(y < Target(gm, hero.transform.position.x) - 0.4f && falling ? "jump" : "wait 1");
		}
		return done();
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

	/// <summary>The text of the TextMesh named name on screen (the first active one).</summary>
	public static string Text(string name)
	{
		return Engine.FindAll(name).Select(g => g.GetComponent<TextMesh>()).First(t => t != null).text;
	}
}

public class JobsMenus
{
	readonly ITestOutputHelper m_Out;

	public JobsMenus(ITestOutputHelper output)
	{
		m_Out = output;
	}

	[Fact]
	public void Explore()
	{
		Game.Fresh();
		Player.Type("tap Start_Btn", "jump");
		Player.Fly(6000, () => Game.Screen == "RestartScreen" || GameManager.m_contadorDiamonts > 0);
		m_Out.WriteLine(Game.Status + " frame " + Engine.Frame);
	}
}
