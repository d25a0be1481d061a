// The level scripts decode to their end under the LevelEvents values: the game's own event switch
// (GameManager.Update.cs) reads every script of its own m_Niveles, one spawn tick at a time, from
// the ready screen (where the stopped hero makes the game clear each spawn at once).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using E = GameManager.LevelEvents;

public class RulesLevelScripts
{
	// Spawn ticks of the game at script position pos of level until its switch moves on: how far it
	// moved (0 = never). A streak stays on its event for several ticks, and a tick that clears the
	// last spawn restarts the timer, so up to 24 frames.
	static int Advance(GameManager gm, int level, int pos)
	{
		gm.m_NivelActual = level;
		gm.m_CurMasterPos = pos;
		for (int tick = 0; tick < 24; tick++)
		{
			gm.m_TiempoUltimaColumna = gm.m_TiempoSiguienteColumna + 1f;
			Engine.Step();
			if (gm.m_CurMasterPos != pos || gm.m_NivelActual != level)
				return gm.m_CurMasterPos - pos;
		}
		return 0;
	}

	[Fact]
	public void EveryScript_DecodesToItsEnd_ParameterisedEventsTakeTheNextValue()
	{
		GameManager gm = Game.Fresh();
		Game.Tap("Start_Btn");
		Assert.Equal("ReadyScreen", Game.Screen);

		List<List<int>> scripts = gm.m_Niveles;
		Assert.Equal(20, scripts.Count);
		Assert.Equal(2481, scripts.Sum(s => s.Count));

		var parameterised = new SortedSet<int>();
		var conflicts = new List<string>();
		for (int level = 1; level <= scripts.Count; level++)
		{
			List<int> script = scripts[level - 1];
			int pos = 0;
			while (pos < script.Count)
			{
				int ev = script[pos];
				Assert.True(System.Enum.IsDefined(typeof(E), ev), "level " + level + " pos " + pos + ": unknown value " + ev);
				int step = Advance(gm, level, pos);
				Assert.True(step == 1 || step == 2, "level " + level + " pos " + pos + " (" + (E)ev + "): the game moved " + step);
				if (step == 2)
				{
					parameterised.Add(ev);
					if (!InRange((E)ev, script[pos + 1]))
						conflicts.Add(level + ":" + (E)ev + "(" + script[pos + 1] + ")");
				}
				pos += step;
			}
			Assert.Equal(script.Count, pos);
		}

		// The parameterised members the scripts use (E.3), and the two spots E.4 says no assignment
		// reads as meant: a height that is really SetAltura 12 and an Enemigo_1 of level 13.
		Assert.Equal(new[] { 16, 39, 40, 43, 44, 47, 61, 67, 68, 71 }, parameterised);
		Assert.Equal(new[] { "16:MasillaOvni_1(71)", "19:MasillaOvni_2(61)" }, conflicts);
	}

	// What each parameter means (E.2): speed in 1/100 s, phrase index, height, enemy level.
	static bool InRange(E ev, int value)
	{
		switch (ev)
		{
			case E.Nueva_Velocidad: return value >= 0 && value <= 400;
			case E.Show_Message: return value >= 0 && value < 26;
			case E.Enemigo_1: return value >= 1 && value <= 20;
			default: return value >= 4 && value <= 16;
		}
	}
}
