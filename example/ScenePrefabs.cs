// The start's scene: the prefabs (heroes, the level script's objects, enemies, stars, effects).
using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// Each name is the hero at that index: Hero(i) builds gm.player[i] from HeroNames[i], and
	/// compares i with ePersonajes.SuperPig. The order here therefore decides which prefab gets the
	/// "cabeza rayos" child.
	/// </summary>
	public static readonly string[] HeroNames = { "Floppy", "Batpig", "SaiyanPig", "Fhor", "Forch", "SuperPig" };

	// The object events 0-48 of the level scripts (GameManager.LevelEvents), by colums[] index.
	static readonly string[] ColumNames = {
		"Colum_0", "Colum_1_1", "Colum_1_2", "Colum_2_1", "Colum_2_2", "Colum_3", "Colum_4", "Colum_5",
		"Colum_6", "Colum_7", "Colum_8", "Colum_9", "Colum_10", "Colum_11", "Colum_12", "Colum_13",
		"MasillaOvni_1", "Colum_14", "Colum_15", "Piedra_Flotante_1", "Piedra_Flotante_2",
		"Piedra_Flotante_3", "Piedra_Flotante_4", "Columna_Flotante_1", "Piedra_Flotante_horizontal_1",
		"Piedra_Flotante_horizontal_2", "Piedra_Flotante_peq_1", "Piedra_Flotante_peq_2",
		"Piedra_Flotante_peq_3", "Piedra_Flotante_peq_cannon_1", "Piedra_Flotante_peq_cannon_1_2", "Misil_1",
		"Piedra_Flotante_sierra", "Piedra_Flotante_sierra_2", "Piedra_Flotante_peq_laser_1",
		"Piedra_Flotante_peq_laser_1_2", "SuperEstrella", "ElementoEspecialRosillo", "Mina_1",
		"MasillaOvni_2", "MasillaOvni_3", "Mina_2", "Mina_3", "MasillaOvni_4", "EnemigoMoco", "Mina_4",
		"BossFinal", "Flecha_ayuda", "EnemigoMocoCarro" };

	// Speeds in units per second towards the hero.
	const float ScrollSpeed = 4f;

	/// <summary>
	/// These shared prefabs are read by later builders: Hero takes the ninja star and Mierda,
	/// CannonStone takes the shot, Boss takes the energy and spiked balls, and Enemy takes the shot
	/// and mine. They must be set before those builders run.
	/// </summary>
	static GameObject s_Disparo, s_Mina, s_BolaPinchos, s_BolaEnergia, s_EstrellaNinja, s_Mierda;

	/// <summary>
	/// The order matters. Effects and shots are built first because the heroes, columns and enemies
	/// store references to them when they are built.
	/// </summary>
	static void BuildPrefabs(GameManager gm)
	{
		// The effects are handed straight to GameManager. For the particle effects it gets the
		// ParticleSystem component, not the object.
		gm.m_Roquitas = Particles("Roquitas");
		gm.m_Pinchitos = Particles("Pinchitos");
		gm.m_ExplosionHumo = Explosion("ExplosionHumo", "explosion");

		s_Disparo = Shot("Disparo");
		s_Mina = Mine();
		s_BolaPinchos = SpikedBall();
		s_BolaEnergia = Shot("BolaEnergia");
		s_EstrellaNinja = NinjaStar();
		s_Mierda = Plain("Mierda");

		// The array is sized from HeroNames, one prefab per hero index.
		gm.player = new GameObject[HeroNames.Length];
		for (int i = 0; i < HeroNames.Length; i++)
			gm.player[i] = Hero(i);
		gm.MagiaPlayer = Kame();
		gm.LaserPlayer = Laser();

		// There are 50 slots. Indexes 0 to 48 follow ColumNames and so the level events, and slot
		// 49 holds the streak column, which has no star.
		gm.colums = new GameObject[ColumNames.Length + 1];
		for (int i = 0; i < ColumNames.Length; i++)
			gm.colums[i] = Colum(i, ColumNames[i]);
		// The streak column, last.
		gm.colums[ColumNames.Length] = Column("Colum_Racha", false);

		// This makes four lines of stars: i 0 gives 5 stars, and i 3 gives 5 × 4 = 20.
		gm.estrellas = new GameObject[4];
		for (int i = 0; i < 4; i++)
			gm.estrellas[i] = StarGroup("Estrellas_" + (i + 1), 5 * (i + 1));
		gm.m_EstrellaSuelta = LooseStar();

		// There are six enemy prefabs, built the same way and differing only in name.
		gm.enemigos = new GameObject[6];
		for (int i = 0; i < 6; i++)
			gm.enemigos[i] = Enemy("Enemigo_" + (i + 1));

		// Scenery; the last one is the special item shown first.
		gm.items_bgr = new GameObject[] { Scenery("Nube"), Scenery("Montana"), RandomPig(), Scenery("Rosillo") };
	}

	/// <summary>
	/// Every builder calls this last, after all of the object's children and components are in
	/// place.
	/// </summary>
	static void Done(GameObject prefab)
	{
		Engine.MakePrefab(prefab);
	}

	// ------------------------------------------------------------------ effects

	static ParticleSystem Particles(string name)
	{
		GameObject go = Prefab(name);
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		Done(go);
		return ps;
	}

	/// <summary>
	/// Both explosions share this: a sprite whose state `state` lasts 0.5 s. Nothing here ends the
	/// state; Kame adds an exit to its own explosion.
	/// </summary>
	static Animator Explosion(string name, string state)
	{
		GameObject go = Prefab(name);
		Spr(go);
		Animator a = go.AddComponent<Animator>();
		a.SetLength(state, 0.5f);
		Done(go);
		return a;
	}

	// ------------------------------------------------------------------ heroes and powers

	static GameObject Hero(int idx)
	{
		// The tag "Player" and gravityScale 0 are set on the prefab, so every copy of it has them.
		GameObject go = Prefab(HeroNames[idx]);
		go.tag = "Player";
		Spr(go);
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		Box(go, 0.8f, 0.8f);
		Animator anim = go.AddComponent<Animator>();
		// The hero starts in Base.idle. The kame, hit and hammer states below all return to it
		// through ClipExits.
		anim.Play("Base.idle");
		// SaiyanPig's kame pose throws a ninja star; the hit ends the run when it has played.
		anim.AddEvent("Base.kame", 0.5f, "LanzaEstrella");
		// The kame pose lasts 0.6 s. The star is thrown at its halfway point (0.5 × 0.6 = 0.3 s),
		// and idle follows at 0.6 s.
		ClipExits.Add(anim, "Base.kame", "Base.idle", 0.6f);
		// At the end of hit_rincon (1 s), both RestorePig and the ExitTime back to Base.idle are
		// fired.
		anim.AddEvent("hit_rincon", 1f, "RestorePig");
		ClipExits.Add(anim, "hit_rincon", "Base.idle", 1f);
		// Each hammer hit lasts 0.5 s, then returns to idle.
		foreach (string s in new[] { "Base.hit_hammer_1", "Base.hit_hammer_2" })
			ClipExits.Add(anim, s, "Base.idle", 0.5f);
		// The sounds PlayerControlador indexes: 0 hit and star, 2 blow, 3 column, 4 stress, 5 ninja star.
		Sounds(go, 6);

		// The child "degradado_Negro" starts inactive, so it shows only once something activates
		// it.
		GameObject night = Obj("degradado_Negro", go.transform);
		Spr(night);
		night.SetActive(false);
		// "origenLaser" is an empty child that serves only as a position, 0.6 units ahead of the
		// hero on x.
		Obj("origenLaser", go.transform, 0.6f, 0);
		// Only the SuperPig prefab gets the "cabeza rayos" sprite child.
		if (idx == (int)GameManager.ePersonajes.SuperPig)
			SprObj("cabeza rayos", go.transform);
		// The sparks live on a child object; PlayerControlador receives the ParticleSystem as
		// m_chispas.
		GameObject chispas = Obj("chispas", go.transform);
		ParticleSystem sparks = chispas.AddComponent<ParticleSystem>();

		// The controller is added after the children exist. Its references are set while the
		// prefab is inactive, so copies start with them.
		PlayerControlador pc = go.AddComponent<PlayerControlador>();
		pc.m_EstrellaNinja = s_EstrellaNinja;
		pc.m_Mierda = s_Mierda;
		pc.m_chispas = sparks;
		pc.m_Golpe = new AudioClip();
		pc.m_Star = new AudioClip();
		Done(go);
		return go;
	}

	/// <summary>
	/// A negative speedLeft moves the star right: -8 gives 8 units per second away from the hero,
	/// towards what lies ahead.
	/// </summary>
	static GameObject NinjaStar()
	{
		GameObject go = Prefab("EstrellaNinja");
		Spr(go);
		Box(go, 0.4f, 0.4f);
		go.AddComponent<Rigidbody2D>().gravityScale = 0;
		Mover(go, -8f);
		go.AddComponent<EstrellaNinja>();
		Done(go);
		return go;
	}

	/// <summary>
	/// Kame lasts 2 s, with its events at 0.1 s, 0.6 s and 1.8 s (0.05, 0.3 and 0.9 of the clip).
	/// No ClipExits entry is added, so no exit leaves kame.
	/// </summary>
	static GameObject Kame()
	{
		GameObject go = Prefab("Kame");
		Spr(go);
		Animator anim = go.AddComponent<Animator>();
		anim.Play("kame");
		anim.SetLength("kame", 2f);
		anim.AddEvent("kame", 0.05f, "StartAnimKame");
		anim.AddEvent("kame", 0.3f, "ActivaKame");
		anim.AddEvent("kame", 0.9f, "ApagaKame");
		kame k = go.AddComponent<kame>();
		// A hit's explosion plays once, then hides (kame removes it there).
		Animator boom = Explosion("ExplosionPequena", "ExplosionPequena");
		// The explosion is its own prefab (Explosion calls Done), not a child of Kame. After 0.5 s
		// it plays ExplosionPequenaHide, a state given no length or events here.
		ClipExits.Add(boom, "ExplosionPequena", "ExplosionPequenaHide", 0.5f);
		k.m_ExplosionHumo = boom.gameObject;
		Done(go);
		return go;
	}

	static GameObject Laser()
	{
		// The laser is a bare sprite prefab with no collider or script.
		GameObject go = Prefab("LaserPlayer");
		Spr(go);
		Done(go);
		return go;
	}

	// ------------------------------------------------------------------ the level script's objects

	static GameObject Colum(int idx, string name)
	{
		// The checks run in order. "Columna_Flotante_1" does not start with "Colum_", so it
		// reaches the switch. "EnemigoMocoCarro" starts with "EnemigoMoco", so it becomes a
		// masilla.
		if (name.StartsWith("Colum_"))
			return Column(name, true);
		if (name.StartsWith("MasillaOvni") || name.StartsWith("EnemigoMoco"))
			return Masilla(name);
		// The part's name comes from the event. Mina_1 gives "Mina", while Mina_2 gives "Mina" +
		// "Mina_2".Substring(5), that is "Mina2".
		if (name.StartsWith("Mina_"))
			return MineColumn(name, idx == (int)GameManager.LevelEvents.Mina_1 ? "Mina" : "Mina" + name.Substring(5));
		switch (name)
		{
			case "Columna_Flotante_1": return Block(name, "Columna", 1f, 4f);
			case "Piedra_Flotante_horizontal_1":
			case "Piedra_Flotante_horizontal_2": return Block(name, "Piedra", 3f, 1f);
			case "Piedra_Flotante_peq_cannon_1":
			case "Piedra_Flotante_peq_cannon_1_2": return CannonStone(name, true);
			case "Piedra_Flotante_peq_laser_1":
			case "Piedra_Flotante_peq_laser_1_2": return CannonStone(name, false);
			case "Piedra_Flotante_sierra":
			case "Piedra_Flotante_sierra_2": return Saw(name);
			case "Misil_1": return Missile(name);
			case "SuperEstrella": return SuperStar();
			case "BossFinal": return Boss();
			case "Flecha_ayuda":
			// These two are only moving sprites at the scroll speed, with no collider and no tag.
			case "ElementoEspecialRosillo": return Scenery(name, ScrollSpeed);
		}
		// The floating stones: a block the hammer heroes break.
		return Block(name, "Piedrolo", 1.5f, 1.5f);
	}

	/// <summary>
	/// This returns an inactive root that scrolls left at `speed`. Callers add their parts and then
	/// call Done themselves.
	/// </summary>
	static GameObject Moving(string name, float speed = ScrollSpeed)
	{
		GameObject go = Prefab(name);
		Mover(go, speed);
		return go;
	}

	/// <summary>
	/// An obstacle part is a child tagged "Obstaculo" with a w × h box centred on its position.
	/// </summary>
	static GameObject Solid(string name, Transform parent, float w, float h, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.tag = "Obstaculo";
		Spr(go);
		Box(go, w, h);
		return go;
	}

	/// <summary>
	/// A column: its foot and its top ("colum_up", which CreateColums raises by level) leave a gap
	/// around the spawn height; "IncColum" in the gap scores when the hero passes it.
	/// </summary>
	static GameObject Column(string name, bool star)
	{
		// The foot spans local y -13 to -1 and the top spans 1 to 13, which leaves a 2-unit gap
		// around the root until CreateColums raises colum_up.
		GameObject go = Moving(name);
		Solid("colum_down", go.transform, 1f, 12f, 0, -7f);
		Solid("colum_up", go.transform, 1f, 12f, 0, 7f);
		// The scoring strip sits 0.3 ahead of the column's centre and is 3 tall.
		GameObject inc = Obj("IncColum", go.transform, 0.3f, 0.5f);
		inc.tag = "IncColum";
		Box(inc, 0.2f, 3f);
		inc.AddComponent<LineRenderer>();
		if (star)
			StarObj(go.transform, -0.3f, 0.5f);
		Done(go);
		return go;
	}

	static GameObject Block(string name, string part, float w, float h)
	{
		GameObject go = Moving(name);
		Solid(part, go.transform, w, h);
		Done(go);
		return go;
	}

	static GameObject CannonStone(string name, bool cannon)
	{
		// Both kinds put the gun 0.8 above a 1 × 1 stone and give it a DisparaObjeto that fires
		// s_Disparo.
		GameObject go = Moving(name);
		Solid("Piedra", go.transform, 1f, 1f);
		GameObject gun = Obj(cannon ? "Canon" : "Laser", go.transform, 0, 0.8f);
		Spr(gun);
		gun.AddComponent<AudioSource>();
		if (cannon)
		{
			// A turret: it turns to the hero and its firing clip releases the shot.
			Animator anim = gun.AddComponent<Animator>();
			// On the 1 s firing clip, the shot is created at 0.3 s and FinDisparo runs at 0.8 s.
			// Idle follows at 1 s.
			anim.AddEvent("disparoCannonFuego", 0.3f, "CrearDisparo");
			anim.AddEvent("disparoCannonFuego", 0.8f, "FinDisparo");
			ClipExits.Add(anim, "disparoCannonFuego", "idle", 1f);
			gun.AddComponent<orienta_player>();
		}
		else
		{
			// The laser points at the hero's side.
			gun.transform.localEulerAngles = new Vector3(0, 0, 90);
		}
		DisparaObjeto d = gun.AddComponent<DisparaObjeto>();
		d.m_Municion = s_Disparo;
		Done(go);
		return go;
	}

	static GameObject Saw(string name)
	{
		GameObject go = Moving(name);
		GameObject saw = Solid("Sierra", go.transform, 1.5f, 1.5f);
		saw.AddComponent<RotacionContinuaJugando>();
		Done(go);
		return go;
	}

	static GameObject Missile(string name)
	{
		// The missile moves at 6 units per second, faster than the columns' 4. Its Explosion state
		// lasts 0.5 s and has no exit.
		GameObject go = Moving(name, 6f);
		Animator anim = go.AddComponent<Animator>();
		anim.SetLength("Explosion", 0.5f);
		go.AddComponent<AudioSource>();
		go.AddComponent<Misil>();
		// The base spans local x 0 to 0.8 and the head spans -0.4 to 0, so the head leads to the
		// left, the way the missile moves.
		Solid("BaseMisil", go.transform, 0.8f, 0.4f, 0.4f, 0);
		Solid("CabezaMisil", go.transform, 0.4f, 0.4f, -0.2f, 0);
		Done(go);
		return go;
	}

	static GameObject SuperStar()
	{
		GameObject go = Moving("SuperEstrella");
		Spr(go);
		Box(go, 0.8f, 0.8f);
		Done(go);
		return go;
	}

	static GameObject MineColumn(string name, string mine)
	{
		GameObject go = Moving(name);
		Solid(mine, go.transform, 0.8f, 0.8f);
		Done(go);
		return go;
	}

	/// <summary>A masilla (ovni / moco): the hero breaks it falling on it, else it kills.</summary>
	static GameObject Masilla(string name)
	{
		// A masilla takes the tag "Masilla" and 30 life. Steering reads that life through GetVida
		// when it picks the next one.
		GameObject go = Moving(name);
		go.tag = "Masilla";
		Spr(go);
		Box(go, 1.2f, 1.2f);
		Animator anim = go.AddComponent<Animator>();
		anim.Play("idle");
		// A hit flashes for 0.3 s and then returns to idle. The 0.5 s death state gets no event or
		// exit here.
		ClipExits.Add(anim, "hit_simple", "idle", 0.3f);
		anim.SetLength("EnemigoMuerte", 0.5f);
		go.AddComponent<Masilla>().m_vida = 30f;
		Done(go);
		return go;
	}

	/// <summary>
	/// The final boss: a walking body (Masilla, 400 life, loses its legs at 300) with a laser arm,
	/// five energy-ball guns and a spike cannon, driven by Movimiento.
	/// </summary>
	static GameObject Boss()
	{
		// The boss root does not scroll: its Movible has zero speeds and, like the legs' Movible,
		// starts disabled, so neither moves until it is enabled.
		GameObject go = Prefab("BossFinal");
		Animator anim = go.AddComponent<Animator>();
		anim.SetLength("muerte_cuerpo", 2f);
		ClipExits.Add(anim, "GolpeCuerpo", "idle", 0.3f);
		Sounds(go, 2);
		Movible fly = Mover(go, 0, 0);
		fly.enabled = false;

		GameObject body = Obj("cuerpo", go.transform);
		body.tag = "Masilla";
		Spr(body);
		Box(body, 2.5f, 3f);
		Animator bodyAnim = body.AddComponent<Animator>();
		ClipExits.Add(bodyAnim, "hit_simple", "idle", 0.3f);
		body.AddComponent<Masilla>().m_vida = 400f;

		GameObject legs = Obj("piernas", go.transform, 0, -1.5f);
		Spr(legs);
		legs.AddComponent<Animator>().Play("andar");
		legs.AddComponent<AudioSource>();
		Movible legsMove = Mover(legs, 1f);
		legsMove.enabled = false;

		GameObject boom = Obj("explosion", go.transform);
		Spr(boom);
		Animator boomAnim = boom.AddComponent<Animator>();
		boomAnim.SetLength("ExplosionSeta", 0.8f);

		GameObject head = Obj("cabeza", go.transform, 0, 1.2f);
		Spr(head);
		Animator headAnim = head.AddComponent<Animator>();

		GameObject arm = Obj("ArmaLaser", go.transform, -0.8f, 0.5f);
		Spr(arm);
		arm.AddComponent<AudioSource>();
		GameObject laser = Obj("KameBoss", arm.transform, -1f, 0);
		Spr(laser, false);
		laser.AddComponent<Animator>().SetLength("KameBoss", 3f);
		KameBoss kb = laser.AddComponent<KameBoss>();
		// The trace is 12 wide with offset -6, so it runs from the laser's origin 12 units to its
		// left.
		GameObject trace = Solid("traza_magia", laser.transform, 12f, 0.4f, -6f, 0);
		ArmaLaserBoss weapon = arm.AddComponent<ArmaLaserBoss>();
		weapon.m_Laser = kb;

		DisparaObjeto[] balls = new DisparaObjeto[5];
		for (int i = 0; i < 5; i++)
		{
			// The five guns step down from y 1 to -0.6 in 0.4 steps, and their angles fan from
			// 110° (i 0) through 90° (i 2) to 70° (i 4).
			GameObject gun = Obj("BolaEnergia_" + (i + 1), go.transform, -1f, 1f - 0.4f * i);
			gun.transform.localEulerAngles = new Vector3(0, 0, 90 - 10 * (i - 2));
			balls[i] = Gun(gun, s_BolaEnergia);
		}
		GameObject spikes = Obj("CanonPinchos", go.transform, -1f, -0.5f);
		spikes.transform.localEulerAngles = new Vector3(0, 0, 90);
		DisparaObjeto spikeGun = Gun(spikes, s_BolaPinchos);

		// Movimiento is added last, once every part it is handed exists.
		Movimiento mov = go.AddComponent<Movimiento>();
		mov.m_cuerpo = body;
		mov.m_animPiernas = legs.GetComponent<Animator>();
		mov.m_Explosion = boomAnim;
		mov.m_AnimCabeza = headAnim;
		mov.m_DisparoLaser = weapon;
		mov.m_BolasEnergia = balls;
		mov.m_CañonPinchos = spikeGun;
		Done(go);
		return go;
	}

	// A gun the boss fires itself (no automatic fire, no clip).
	static DisparaObjeto Gun(GameObject go, GameObject ammo)
	{
		go.AddComponent<AudioSource>();
		DisparaObjeto d = go.AddComponent<DisparaObjeto>();
		d.m_Municion = ammo;
		// Automatic fire is off, so these guns shoot only when called.
		d.m_DisparoAutomatico = false;
		return d;
	}

	// ------------------------------------------------------------------ shots

	static GameObject Shot(string name)
	{
		GameObject go = Moving(name, 5f);
		go.tag = "Obstaculo";
		Spr(go);
		Box(go, 0.4f, 0.4f);
		Done(go);
		return go;
	}

	static GameObject Mine()
	{
		// It drops and bounces between the heights its enemy sets (MargenDeBote).
		GameObject go = Moving("Mina", 2f);
		go.GetComponent<Movible>().m_SpeedY = 3f;
		go.tag = "Obstaculo";
		Spr(go);
		Box(go, 0.6f, 0.6f);
		Done(go);
		return go;
	}

	// The spiked ball: the part the hero touches is named "BolaPinchos".
	static GameObject SpikedBall()
	{
		// The root "Pinchos" has no collider; only the child "BolaPinchos" can be touched.
		GameObject go = Moving("Pinchos", 5f);
		Solid("BolaPinchos", go.transform, 0.6f, 0.6f);
		Done(go);
		return go;
	}

	// ------------------------------------------------------------------ stars

	static void StarObj(Transform parent, float x, float y)
	{
		// Stars are untagged and carry Estrella and a 0.5 box.
		GameObject s = Obj("Estrella", parent, x, y);
		Spr(s);
		Box(s, 0.5f, 0.5f);
		s.AddComponent<Estrella>();
	}

	/// <summary>A line of stars in a gentle wave, the first at the spawn point.</summary>
	static GameObject StarGroup(string name, int count)
	{
		GameObject go = Moving(name);
		for (int i = 0; i < count; i++)
			StarObj(go.transform, -0.6f * i, (i % 4 == 1 || i % 4 == 2) ? 0.5f : 0f);
		Done(go);
		return go;
	}

	static GameObject LooseStar()
	{
		GameObject go = Moving("EstrellaMovible");
		Spr(go);
		Box(go, 0.5f, 0.5f);
		go.AddComponent<Estrella>();
		Done(go);
		return go;
	}

	// ------------------------------------------------------------------ enemies

	/// <summary>
	/// A flying enemy: shots, mines and shield by its level; its path clips take it to the hero's
	/// column and back (straight, low, high) and pick the next path when they end, its death clip
	/// marks it destroyed.
	/// </summary>
	static GameObject Enemy(string name)
	{
		GameObject go = Prefab(name);
		go.tag = "Enemigo";
		Spr(go);
		Box(go, 1.5f, 1.5f);
		// Layer 0 holds the body's states (idle, hit, death) and layer 1 holds the paths, which
		// ClipPaths moves along.
		Animator anim = go.AddComponent<Animator>();
		anim.Play("idle", 0);
		anim.Play("pathSimpleIdle", 1);
		foreach (string path in new[] { "pathSimple_1", "pathSimple_2", "pathSimple_3", "pathSimpleIdle" })
		{
			// Every path lasts 2 s and calls PreparaProximaAnimacion at its end. pathSimpleIdle
			// has no ClipPaths entry, so it leaves the enemy still.
			anim.SetLength(path, 2f);
			anim.AddEvent(path, 1f, "PreparaProximaAnimacion");
		}
		// It comes in at x 3.5 (CreateEnemigo); the hero flies at x -3.5.
		ClipPaths.Add(anim, 1, "pathSimple_1", new Vector3(-7f, 0, 0));
		// This path also drops 3 at the far point, while pathSimple_3 rises 1.5.
		ClipPaths.Add(anim, 1, "pathSimple_2", new Vector3(-7f, -3f, 0));
		ClipPaths.Add(anim, 1, "pathSimple_3", new Vector3(-7f, 1.5f, 0));
		ClipExits.Add(anim, "hit_simple", "idle", 0.3f);
		anim.AddEvent("EnemigoMuerte", 1f, "DestruirObjeto");

		// The health bar sits 1.2 above the enemy. The three crack sprites start hidden.
		GameObject bar = Obj("BarraVida", go.transform, 0, 1.2f);
		SprObj("VidaScalable", bar.transform);
		SprObj("fondoVida", bar.transform);
		SpriteRenderer[] cracks = new SpriteRenderer[3];
		for (int i = 0; i < 3; i++)
			cracks[i] = SprObj("Raja_" + (i + 1), go.transform, false);

		Enemigo e = go.AddComponent<Enemigo>();
		e.m_Disparo = s_Disparo;
		e.m_Mina = s_Mina;
		e.m_VidaScalable = bar;
		e.Rajas = new GameObject[] { cracks[0].gameObject, cracks[1].gameObject, cracks[2].gameObject };
		Done(go);
		return go;
	}

	// ------------------------------------------------------------------ scenery

	static GameObject Scenery(string name, float speed = 1f)
	{
		// Scenery drifts at 1 unit per second by default, a quarter of the scroll speed.
		GameObject go = Moving(name, speed);
		Spr(go);
		Done(go);
		return go;
	}

	static GameObject RandomPig()
	{
		GameObject go = Moving("CerdoRandom", 1f);
		Spr(go);
		CerdoRandomBgr pig = go.AddComponent<CerdoRandomBgr>();
		pig.m_sombrero = SprObj("sombrero", go.transform);
		pig.m_gafas = SprObj("gafas", go.transform);
		// Only the hat and glasses lists hold sprites (two each). The others are empty arrays, not
		// null.
		pig.m_ListaSombreros = Sprites(2);
		pig.m_ListaBarbas = new Sprite[0];
		pig.m_ListaGafas = Sprites(2);
		pig.m_ListaTatus = new Sprite[0];
		pig.m_ListaCaras = new Sprite[0];
		pig.m_ListaRopas = new Sprite[0];
		Done(go);
		return go;
	}

	/// <summary>
	/// Mierda is a still sprite with no collider.
	/// </summary>
	static GameObject Plain(string name)
	{
		GameObject go = Prefab(name);
		Spr(go);
		Done(go);
		return go;
	}
}
