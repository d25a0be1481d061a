// Movible, Masilla, a turret's orienta_player and FisicaJugando as the play uses them, on copies
// of the start's own prefabs.
using System.Reflection;
using UnityEngine;
using Xunit;

public class RulesMovible
{
	static GameObject Copy(GameObject prefab, float x, float y)
	{
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, -3), Quaternion.identity);
	}

	// A column scrolls at 4 units a second towards the hero.
	[Fact]
	public void MovesOnThePlayScreen_NotOnTheMenu_UnlessToldTo()
	{
		GameManager gm = Game.Fresh();
		GameObject column = Copy(gm.colums[0], 6, 8);
		Game.Run(30);
		Assert.Equal(6f, column.transform.position.x, 3);

		column.GetComponent<Movible>().SetIgnorePlayingScreen(true);
		Game.Run(30);
		Assert.Equal(4f, column.transform.position.x, 1);

		Game.StartRun();
		column = Copy(gm.colums[0], 6, 8);
		Game.Run(30);
		Assert.Equal(4f, column.transform.position.x, 1);
		Assert.Equal(8f, column.transform.position.y, 3);
	}

	// A mine an enemy drops (Enemigo.CrearMina) falls into its margins and bounces between them.
	[Fact]
	public void MargenDeBote_BouncesBetweenTheMargins()
	{
		GameManager gm = Game.Fresh();
		Game.StartRun();
		GameObject mine = Copy(gm.enemigos[0].GetComponent<Enemigo>().m_Mina, 6, 8);
		mine.GetComponent<Movible>().MargenDeBote(4.3f, 6.3f);

		Assert.True(Game.RunUntil(() => mine.transform.position.y < 6.3f, 60));
		float low = 99, high = -99;
		for (int i = 0; i < 180; i++)
		{
			Engine.Step();
			low = System.Math.Min(low, mine.transform.position.y);
			high = System.Math.Max(high, mine.transform.position.y);
		}
		Assert.InRange(low, 4.2f, 4.4f);
		Assert.InRange(high, 6.2f, 6.4f);
	}
}

public class RulesMasilla
{
	// An ovni of the level script (MasillaOvni_1, 30 life) spawned by the game's own CreateColums.
	static Masilla Spawn(GameManager gm)
	{
		typeof(GameManager).GetMethod("CreateColums", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(gm, new object[] { (int)GameManager.LevelEvents.MasillaOvni_1, false, 8f });
		return gm.ColumsCloned[gm.ColumsCloned.Count - 1].GetComponent<Masilla>();
	}

	[Fact]
	public void LosesLifeOnHits_IsTouched_DiesOnce_IsDestroyed()
	{
		GameManager gm = Game.Fresh();
		Game.StartRun();
		Masilla m = Spawn(gm);
		GameObject go = m.gameObject;

		Assert.False(m.HitSimple(15));
		Assert.Equal(15f, m.GetVida());
		Assert.True(m.EstaTocado());
		// While touched further hits do nothing; it recovers after 0.7 s.
		Assert.False(m.HitSimple(15));
		Assert.Equal(15f, m.GetVida());
		Game.Run(45);
		Assert.False(m.EstaTocado());

		Assert.True(m.HitSimple(15));
		Assert.False(m.HitSimple(15));
		Assert.False(m.EstaDestruido());
		// Its death clip plays (0.5 s), then the game drops it.
		Assert.True(Game.RunUntil(() => go == null, 60));
		Assert.DoesNotContain(go, gm.ColumsCloned);
	}
}

public class RulesOrientaPlayer
{
	// A turret that stands still (its stone not scrolling, out of its firing range) turns to the
	// hero frozen in the tutorial, then stays on it.
	[Fact]
	public void TurnsToTheHero_ThenKeepsStill()
	{
		GameManager gm = Game.Fresh();
		Game.StartRun();
		Assert.True(Game.RunUntil(() => GameManager.m_MuestraTutorial, 600));
		GameObject stone = (GameObject)Object.Instantiate(gm.colums[(int)GameManager.LevelEvents.Piedra_Flotante_peq_cannon_1],
			new Vector3(5, 12, -3), Quaternion.identity);
		stone.GetComponent<Movible>().enabled = false;
		Transform gun = stone.transform.FindChild("Canon");
		Game.Run(120);
		float aim = gun.eulerAngles.z;
		for (int i = 0; i < 5; i++)
		{
			Game.Run(1);
			Assert.Equal(aim, gun.eulerAngles.z);
		}
		Assert.Equal("PlayingScreen", Game.Screen);
	}
}

public class RulesFisicaJugando
{
	// A body keeps its own gravity and motion in play; a pause freezes it and play gives them
	// back; one that comes to rest in play stays at rest.
	[Fact]
	public void FreezesOffPlay_GivesBackItsMotion_LeavesARestingBodyAtRest()
	{
		Game.Fresh();
		Game.StartRun();
		GameObject box = new GameObject("Caja");
		Rigidbody2D body = box.AddComponent<Rigidbody2D>();
		box.AddComponent<FisicaJugando>();
		body.gravityScale = 0.5f;
		body.velocity = new Vector2(-1, 2);
		Game.Run(2);
		Assert.Equal(0.5f, body.gravityScale);

		Game.Tap("Pause_Btn");
		Game.Run(1);
		Assert.True(body.IsSleeping());
		Game.Tap("Pause_pause_Btn");
		Game.Run(1);
		Assert.Equal(0.5f, body.gravityScale);
		Assert.Equal(-1f, body.velocity.x, 2);

		body.velocity = Vector2.zero;
		body.Sleep();
		Game.Run(2);
		Assert.True(body.IsSleeping());
		Assert.Equal(0f, body.velocity.x);
	}
}
