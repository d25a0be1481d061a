// The scripted player of the tests (JobsPlay, JobsMenus): the lines a user types at the start
// (Program.Command), a player flying through the gaps by the status line, a level reached and a
// hero chosen, and the texts on screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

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
	/// A player who reads the status line: jumps whenever the hero is falling below the middle of
	/// the gap of the next column (or a height of 10 when none is coming), else waits a frame. An
	/// enemy within 2.5, or any with no column coming, it keeps below the hero, and drops onto it
	/// once it is within 1.5 (unless meetEnemies is false). Until done holds or frames have passed.
	/// True if done held.
	/// </summary>
	public static bool Fly(int frames, Func<bool> done, bool meetEnemies = true)
	{
		float lastY = 0;
		for (int i = 0; i < frames && !done(); i++)
		{
			Match m = Regex.Match(Game.Status, " height (\\S+) gap (\\S+)(?: enemy (\\S+) land (\\S+))?$");
			if (!m.Success)
			{
				Type("wait 1");
				continue;
			}
			float y = Number(m.Groups[1]);
			bool falling = y <= lastY;
			lastY = y;
			bool noGap = m.Groups[2].Value == "-";
			float target = noGap ? 10.7f : Number(m.Groups[2]) - 0.3f;
			if (meetEnemies && m.Groups[3].Success)
			{
				float ahead = Number(m.Groups[3]), land = Number(m.Groups[4]);
				if (noGap || ahead < 2.5f)
					target = Mathf.Abs(ahead) < 1.6f ? land - 1.1f : Math.Max(land + 0.7f, target);
			}
			Type(y < target - 0.4f && falling ? "jump" : "wait 1");
		}
		return done();
	}

	static float Number(Group g)
	{
		return float.Parse(g.Value, CultureInfo.InvariantCulture);
	}

	static readonly int[] CarouselPage = { 0, 1, 4, 2, 3, 5 };
	static readonly string[] SelectNames = { "FloppyPlayer", "BatpigPlayer", "SaiyanpigPlayer", "FhorPlayer", "ForchPlayer", "SuperpigPlayer" };

	/// <summary>
	/// A launch whose save has reached level and unlocked hero (both take far too long to earn in
	/// a test: levels one by one, a hero for 15-100 diamonds at one diamond per 50 stars); then, as a
	/// player: the hero chosen on the carousel, the level on the level select, Start and the first
	/// jump. With pos, the level script goes on from that position, where it spawns what the test
	/// is about (flying there through the level's first part takes minutes).
	/// </summary>
	public static GameManager PlayLevel(int level, int hero = 0, int pos = 0)
	{
		GameManager gm = Game.Fresh();
		gm.m_UltimoNivelAlcanzado = level;
		if (hero > 0)
			GameManager.m_PersonajeBloqueado[hero] = 0;
		Type("tap Select_Btn");
		for (int i = 0; i < CarouselPage[hero]; i++)
			Type("tap Next_Player_Btn");
		Type("tap " + SelectNames[hero]);
		Assert.Equal(hero, GameManager.m_curPlayer);
		// Level Down from level 1 wraps round to the last level reached.
		Type("tap SelectLevel_Btn", "tap Level_Down_Btn", "tap Start_Btn");
		Assert.Equal("ReadyScreen", Game.Screen);
		Assert.Equal(level, gm.m_NivelActual);
		Type("jump");
		gm.m_CurMasterPos = pos;
		return gm;
	}

	/// <summary>
	/// From the main menu of a fresh launch: Start, a run past columns columns (within frames
	/// frames), then the hero left to fall until the results screen.
	/// </summary>
	public static void RunPastThenFall(int columns, int frames)
	{
		Type("tap Start_Btn", "jump");
		Assert.True(Fly(frames, () => GameManager.m_contadorColum >= columns), Game.Status);
		Assert.True(Game.RunUntil(() => Game.Screen == "RestartScreen", 600), Game.Status);
	}

	/// <summary>The text of the TextMesh named name on screen (the first active one).</summary>
	public static string Text(string name)
	{
		return Engine.FindAll(name).Select(g => g.GetComponent<TextMesh>()).First(t => t != null).text;
	}
}
