/*
 * Drives a boss that walks on legs, loses them at low health, then lets its own Movible move it,
 * and finally sinks and explodes. Start sets the spawn point, two attack scripts (one for the
 * legged phase, one for after the legs are gone) and a duration for each state. Update steps
 * through the active script and fires the laser, the spike cannon or the energy orbs when a state
 * is entered. Health is read each frame from the body's Masilla component; it drives the hit
 * animation, the leg loss at 300 and the death sequence at zero. Movement, attacks and timers
 * advance only while the screen is PlayingScreen.
 */
using UnityEngine;
using System.Collections.Generic;

public class Movimiento : MonoBehaviour {
	/// <summary>
	/// Horizontal step in world units per frame, not scaled by deltaTime; Idle also uses twice this
	/// value as its arrival tolerance.
	/// </summary>
	private float const_speed = 0.05f;
	/// <summary>
	/// Signed per-frame x step: negative moves left, positive moves right, 0 stands still. Update
	/// clears it when x would pass the -12 or 2 bounds.
	/// </summary>
	private float m_speed;
	
	public Animator m_animPiernas;
	
	public ArmaLaserBoss m_DisparoLaser;
	
	public GameObject m_cuerpo;
	public Animator m_Explosion;
	
	/// <summary>
	/// Holds an EstadosEnemigo value as an int because TiempoEstados is keyed by int; Start
	/// replaces this initial Avanza with Idle.
	/// </summary>
	private int m_estado = (int)EstadosEnemigo.Avanza;
	
	/// <summary>
	/// Rest point that Idle walks to. Update overwrites its y each frame with the current body
	/// height, so bobbing does not count as distance.
	/// </summary>
	private Vector3 m_PosIdle;
	/// <summary>
	/// The explosion's starting local position, restored when death starts, because the leg
	/// explosion moves it to where the legs were.
	/// </summary>
	private Vector3 m_PosInitExplosion;
	
	private float m_AlturaCuerpoInicial;
	/// <summary>
	/// Scale for the walking bob: Update adds up to 0.25 of this (0.2 units) to the starting
	/// height.
	/// </summary>
	private float m_MaxDeltaAlturaCuerpo = 0.8f;
	
	/// <summary>
	/// Movible on the boss itself. Update enables it only while the legs are gone and death has not
	/// started, and its enabled flag chooses which script is followed.
	/// </summary>
	private Movible m_ObjetoVolando;
	
	public Animator m_AnimCabeza;
	
	/// <summary>
	/// Set once, when the death sequence starts. It stops state advancing, bobbing and Idle
	/// movement, and makes the body descend.
	/// </summary>
	private bool m_MovMuerte = false;
	
	/// <summary>
	/// Needs at least five entries: the single-shot states fire indices 0 to 4, and the volley
	/// states fire every entry.
	/// </summary>
	public DisparaObjeto[] m_BolasEnergia;
	/// <summary>
	/// Position in whichever script is active; it is not reset when the script changes.
	/// </summary>
	private int m_estadoIdx;
	public DisparaObjeto m_CañonPinchos;
	
	private enum EstadosEnemigo
	{
		Idle,
		Laser,
		CañonPinchos,
		Avanza_poco,
		Avanza,
		Retrocede_poco,
		Retrocede,
		Muere,
		Pausa1Sec,
		Pausa2Sec,
		Pausa3Sec,
		DisparaEnergiaMismoTiempo,
		DisparoEnergia1,
		DisparoEnergia2,
		DisparoEnergia3,
		DisparoEnergia4,
		DisparoEnergia5,
		DisparaEnergiaMismoTiempoVolando,
		DisparoEnergia1Volando,
		DisparoEnergia2Volando,
		DisparoEnergia3Volando,
		DisparoEnergia4Volando,
		DisparoEnergia5Volando,
		total
	}

	/// <summary>
	/// Attack scripts are played in order and wrap at the end: the first while the legs are on, the
	/// second once m_ObjetoVolando is enabled.
	/// </summary>
	private List<EstadosEnemigo> m_EstadosBoss = new List<EstadosEnemigo>();
	private List<EstadosEnemigo> m_EstadosBossVolando = new List<EstadosEnemigo>();
	/// <summary>
	/// Seconds each state lasts. Every state the scripts or the death branch can set has an entry;
	/// a state without one makes the per-frame lookup throw KeyNotFoundException.
	/// </summary>
	private Dictionary<int, float> TiempoEstados;

	private float m_estadoTiempo;
	
	// Use this for initialization
	void Start () {
		// Spawns at x = 2, the right bound, with a negative speed, so it walks left toward the
		// rest point at x = -2.
		transform.position = new Vector3(2,8,-4.5f);
		m_PosIdle = new Vector3(-2,8,-4.5f);
		m_AlturaCuerpoInicial = transform.position.y;
		m_ObjetoVolando = transform.GetComponent<Movible>();
		
		TiempoEstados = new Dictionary<int, float>();
		
		m_estado = (int)EstadosEnemigo.Idle;
		m_speed = -const_speed;

		m_EstadosBoss = new List<EstadosEnemigo>();
		m_EstadosBossVolando = new List<EstadosEnemigo>();

		// Hidden until a leg or death explosion; its local position is captured first so it can be
		// put back.
		m_Explosion.gameObject.SetActive(false);
		m_PosInitExplosion = m_Explosion.transform.localPosition;
		
		// 19 states. Start already sets Idle, so the first timed advance moves to index 1, Laser.
		m_EstadosBoss.Add(EstadosEnemigo.Idle);
		m_EstadosBoss.Add(EstadosEnemigo.Laser);
		m_EstadosBoss.Add(EstadosEnemigo.CañonPinchos);
		m_EstadosBoss.Add(EstadosEnemigo.CañonPinchos);
		m_EstadosBoss.Add(EstadosEnemigo.CañonPinchos);
		
		m_EstadosBoss.Add(EstadosEnemigo.Avanza);
		m_EstadosBoss.Add(EstadosEnemigo.Retrocede);
		
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia1);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia2);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia3);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia4);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia5);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia5);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia4);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia3);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia2);
		m_EstadosBoss.Add(EstadosEnemigo.DisparoEnergia1);
		
		m_EstadosBoss.Add(EstadosEnemigo.DisparaEnergiaMismoTiempo);
		
		m_EstadosBoss.Add(EstadosEnemigo.Pausa2Sec);
		
		//volando
		m_EstadosBossVolando.Add(EstadosEnemigo.Idle);
		// 35 states. They begin like the legged script but with faster orb shots, then add a
		// second round of cannon, laser, sweeps and volleys.
		m_EstadosBossVolando.Add(EstadosEnemigo.Laser);
		m_EstadosBossVolando.Add(EstadosEnemigo.CañonPinchos);
		m_EstadosBossVolando.Add(EstadosEnemigo.CañonPinchos);
		m_EstadosBossVolando.Add(EstadosEnemigo.CañonPinchos);
		
		m_EstadosBossVolando.Add(EstadosEnemigo.Avanza);
		m_EstadosBossVolando.Add(EstadosEnemigo.Retrocede);
		
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia1Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia2Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia3Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia4Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia5Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia5Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia4Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia3Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia2Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia1Volando);
		
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparaEnergiaMismoTiempoVolando);

		m_EstadosBossVolando.Add(EstadosEnemigo.Idle);
		m_EstadosBossVolando.Add(EstadosEnemigo.CañonPinchos);
		m_EstadosBossVolando.Add(EstadosEnemigo.CañonPinchos);
		m_EstadosBossVolando.Add(EstadosEnemigo.Laser);
		m_EstadosBossVolando.Add(EstadosEnemigo.CañonPinchos);
		
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia1Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia2Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia3Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia4Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia3Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia2Volando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparoEnergia1Volando);
		
		m_EstadosBossVolando.Add(EstadosEnemigo.Retrocede);

		m_EstadosBossVolando.Add(EstadosEnemigo.DisparaEnergiaMismoTiempoVolando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparaEnergiaMismoTiempoVolando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparaEnergiaMismoTiempoVolando);
		m_EstadosBossVolando.Add(EstadosEnemigo.DisparaEnergiaMismoTiempoVolando);

		// 0 seg idle
		TiempoEstados.Add((int)EstadosEnemigo.Idle,3); 
		
		// A state's value is how long it holds before the next one is entered. Entry actions fire
		// once, so a 4 s Laser is one Dispara followed by a wait.
		TiempoEstados.Add((int)EstadosEnemigo.Pausa1Sec,1); 
		TiempoEstados.Add((int)EstadosEnemigo.Pausa2Sec,2); 
		TiempoEstados.Add((int)EstadosEnemigo.Pausa3Sec,3); 
		
		// 1 seg laser
		TiempoEstados.Add((int)EstadosEnemigo.Laser,4); 
		
		TiempoEstados.Add((int)EstadosEnemigo.CañonPinchos,1); 
		TiempoEstados.Add((int)EstadosEnemigo.Avanza_poco,1); 
		
		// 4 seg avanza
		TiempoEstados.Add((int)EstadosEnemigo.Avanza,4); 
		
		TiempoEstados.Add((int)EstadosEnemigo.Retrocede_poco,1);
		
		//6 seg retrocede
		TiempoEstados.Add((int)EstadosEnemigo.Retrocede,4);
		
		//7 seg muere
		TiempoEstados.Add((int)EstadosEnemigo.Muere,10);

		TiempoEstados.Add((int)EstadosEnemigo.DisparaEnergiaMismoTiempo,2);

		// Single orb shots are 0.3 s apart with legs and 0.2 s without, so the ten-shot
		// 1-to-5-to-1 sweep takes 3 s or 2 s.
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia1,0.3f);
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia2,0.3f);
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia3,0.3f);
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia4,0.3f);
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia5,0.3f);

		//17 disparo todos mismo tiempo
		TiempoEstados.Add((int)EstadosEnemigo.DisparaEnergiaMismoTiempoVolando,1);

		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia1Volando,0.2f);
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia2Volando,0.2f);
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia3Volando,0.2f);
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia4Volando,0.2f);
		TiempoEstados.Add((int)EstadosEnemigo.DisparoEnergia5Volando,0.2f);

		// Caches health so Update can detect a drop by comparison.
		m_CurVida = m_cuerpo.GetComponent<Masilla>().GetVida();
	}

	private float m_CurVida;

	// Update is called once per frame
	void Update () 
	{
		// This runs before any screen check. Any decrease in health restarts GolpeCuerpo from its
		// first frame.
		if (m_CurVida > m_cuerpo.GetComponent<Masilla>().GetVida())
		{
			GetComponent<Animator>().Play("GolpeCuerpo",0,0);
			m_CurVida = m_cuerpo.GetComponent<Masilla>().GetVida();
			
			Debug.Log("Se ha golpeado boss final.... vida: "+m_CurVida);
		}

		if (m_animPiernas.gameObject.activeInHierarchy)
		{
			// Leg animation and footsteps freeze outside PlayingScreen and LevelScreen unless
			// PlayerControlador.m_hit is set. Returning here also skips the rest of Update.
			if (GameManager.CurrentScreen != "PlayingScreen" && GameManager.CurrentScreen != "LevelScreen" && !PlayerControlador.m_hit)
			{
				if (m_animPiernas.speed != 0)
				{
					m_animPiernas.speed = 0;
					if (GameManager.m_soundEnable)
					{
						// Index 0 requires at least one AudioSource on the legs object.
						AudioSource[] audios = m_animPiernas.transform.GetComponents<AudioSource>();
						if (audios[0].isPlaying)
						{
							audios[0].Stop();
						}
					}
				}
				return;
			}else
			{
				// A leg animator speed of 0 marks the frozen state, so resuming restarts the
				// footstep sound at normal pitch.
				if (m_animPiernas.speed == 0)
				{
					m_animPiernas.speed = 2;
					if (GameManager.m_soundEnable)
					{
						AudioSource[] audios = m_animPiernas.transform.GetComponents<AudioSource>();
						if (audios[0].isPlaying)
						{
							audios[0].Stop();
						}

						audios[0].Play();
						audios[0].pitch = 1;
					}
				}
			}
		}
		
		// Reached in LevelScreen or while m_hit is set. The laser pauses, and movement, timers and
		// attacks wait for PlayingScreen.
		if (GameManager.CurrentScreen != "PlayingScreen")
		{
			m_DisparoLaser.Pause();
			return;
		}else
		{
			m_DisparoLaser.Continue();

			// At 300 health or less the legs come off in two steps. First their Movible is enabled
			// and an explosion plays. Then, once they reach local x -1.5, they are hidden and the
			// boss's own Movible takes over.
			if (m_cuerpo.GetComponent<Masilla>().GetVida() <= 300 && m_animPiernas.gameObject.activeInHierarchy)
			{
				if (!m_animPiernas.GetComponent<Movible>().enabled)
				{
					m_animPiernas.GetComponent<Movible>().enabled = true;
					m_Explosion.gameObject.SetActive(true);
					m_Explosion.Play("ExplosionSeta", 0, 0);
					if (GameManager.m_soundEnable)
					{
						AudioSource[] audios = transform.GetComponents<AudioSource>();
						if (audios[0].isPlaying)
						{
							audios[0].Stop();
						}
						// Random.Range with ints excludes 16, so the pitch is between 0.6 and 1.5
						// in steps of 0.1.
						audios[0].pitch = Random.Range(6, 16) / 10.0f;
						audios[0].Play();
					}
				}
				
				if (m_animPiernas.transform.localPosition.x <= -1.5f)
				{
					m_animPiernas.gameObject.SetActive(false);
					m_Explosion.gameObject.SetActive(true);
					m_Explosion.Play("ExplosionSeta", 0, 0);
					// Moves the explosion to where the legs vanished; the death branch below puts
					// it back.
					m_Explosion.transform.localPosition = m_animPiernas.transform.localPosition;
					m_ObjetoVolando.enabled = true;
					if (GameManager.m_soundEnable)
					{
						AudioSource[] audios = transform.GetComponents<AudioSource>();
						if (audios[0].isPlaying)
						{
							audios[0].Stop();
						}
						audios[0].pitch = Random.Range(6, 16) / 10.0f;
						audios[0].Play();
					}
				}
			}

			// Death waits until the legs are gone and their explosion has finished, even if health
			// reached zero earlier. Meanwhile the health check on the state timer keeps states
			// from advancing.
			if (m_cuerpo.GetComponent<Masilla>().GetVida() <= 0 && !m_animPiernas.gameObject.activeInHierarchy && !m_Explosion.gameObject.activeInHierarchy &&
			    !m_MovMuerte)
			{
				m_MovMuerte = true;
				
				m_AnimCabeza.Play("cabeza_muerta",0,0);
				GetComponent<Animator>().Play("muerte_cuerpo",0,0);
				m_Explosion.transform.localPosition = m_PosInitExplosion;
			}
			
			if (!m_animPiernas.gameObject.activeInHierarchy && !m_MovMuerte)
			{
				
				m_ObjetoVolando.enabled = true;
			}
			else
			{
				
				m_ObjetoVolando.enabled = false;
			}
			
			if (m_Explosion.gameObject.activeInHierarchy)
			{
				
				AnimatorStateInfo info = m_Explosion.GetCurrentAnimatorStateInfo(0);
				
				// Hides the explosion once 95% of its clip has played. After the final explosion
				// this also deactivates the boss and clears GameManager.m_HayEnemigo.
				if (info.normalizedTime > 0.95f)
				{
					
					m_Explosion.gameObject.SetActive(false);
					if (m_MovMuerte)
					{
						
						gameObject.SetActive(false);
						GameManager.m_HayEnemigo = false;
					}
				}
			}
			
			// Keeps the current height once the legs' Movible is on or death has started; only the
			// legged phase bobs.
			float curHeight = transform.position.y;
			
			if (m_cuerpo && !m_MovMuerte && !m_animPiernas.GetComponent<Movible>().enabled)
			{
				AnimatorStateInfo info = m_animPiernas.GetCurrentAnimatorStateInfo(0);
				// Turns the legs' clip progress into a triangle wave that peaks twice per loop.
				// E.g. normalizedTime 3.3 gives 30, stays 30 after %50, folds to 20, then becomes
				// 0.2, so height is 8 + 0.8 × 0.2 = 8.16.
				float fase = ((info.normalizedTime % 1)*100);
				fase = fase%50;
				if (fase > 25) fase = 50 - fase;
				fase = fase/100;
				curHeight = m_AlturaCuerpoInicial + m_MaxDeltaAlturaCuerpo * fase;
			}
			
			m_PosIdle = new Vector3(m_PosIdle.x,curHeight,m_PosIdle.z);
			Vector3 pos2 = new Vector3(transform.position.x,curHeight,transform.position.z);
			
			
			// While dying, the body sinks 0.1 per frame, so from y 8 it gets here in about 30
			// frames. It then hides the body and plays the final explosion on the boss's second
			// AudioSource, so two sources are needed.
			if (m_MovMuerte && pos2.y <= 5 && !m_Explosion.gameObject.activeInHierarchy)
			{
				
				m_Explosion.gameObject.SetActive(true);
				m_Explosion.Play("ExplosionSeta",0,0);
				m_cuerpo.gameObject.SetActive(false);
				if (GameManager.m_soundEnable)
				{
					AudioSource[] audios = transform.GetComponents<AudioSource>();
					if (audios[1].isPlaying)
					{
						audios[1].Stop();
					}
					audios[1].pitch = Random.Range(6, 16) / 10.0f;
					audios[1].Play();
				}
				
				Debug.Log("[][][][][]Enemigo final boss muerto");
			}
			
			if (m_speed != 0)
			{
				// The step is per frame. E.g. at 60 frames per second, starting from the rest
				// point at x -2, the walk reaches the -12 bound after 200 frames, about 3.3 s of
				// the 4 s Avanza.
				pos2 = new Vector3(transform.position.x+m_speed,curHeight,transform.position.z);
				
				// Retreating plays the legs faster with higher-pitched steps; advancing plays them
				// slower and lower.
				if (m_speed > 0)
				{
					if (m_animPiernas && m_animPiernas.gameObject.activeInHierarchy)
					{
						
						m_animPiernas.speed = 2.7f;
						if (GameManager.m_soundEnable)
						{
							AudioSource[] audios = m_animPiernas.transform.GetComponents<AudioSource>();
							if (!audios[0].isPlaying)
							{
								audios[0].Play();
							}
							audios[0].pitch = 1.4f;
						}
					}
				}else
				{
					if (m_animPiernas && m_animPiernas.gameObject.activeInHierarchy)
					{
						
						m_animPiernas.speed = 1.2f;
						if (GameManager.m_soundEnable)
						{
							AudioSource[] audios = m_animPiernas.transform.GetComponents<AudioSource>();
							if (!audios[0].isPlaying)
							{
								audios[0].Play();
							}
							audios[0].pitch = 0.7f;
						}
					}
				}
				
				// Crossing either bound stops movement without applying this frame's step, so this
				// code never moves x past -12 or 2.
				if (pos2.x < -12)
				{
					m_speed = 0;
					
					if (m_animPiernas && m_animPiernas.gameObject.activeInHierarchy)
					{
						
						m_animPiernas.speed = 2;
						if (GameManager.m_soundEnable)
						{
							AudioSource[] audios = m_animPiernas.transform.GetComponents<AudioSource>();
							if (!audios[0].isPlaying)
							{
								audios[0].Play();
							}
							audios[0].pitch = 1;
						}
					}
				}
				else if (pos2.x > 2)
				{
					
					m_speed = 0;
					
					if (m_animPiernas && m_animPiernas.gameObject.activeInHierarchy)
					{
						
						m_animPiernas.speed = 2;
						if (GameManager.m_soundEnable)
						{
							AudioSource[] audios = m_animPiernas.transform.GetComponents<AudioSource>();
							if (!audios[0].isPlaying)
							{
								audios[0].Play();
							}
							audios[0].pitch = 1;
						}
					}
				}else
				{
					// The death descent also applies here, on the frame death starts, before the
					// speed is cleared below.
					if (m_MovMuerte)
					{
						pos2.x -= 0.1f;
						pos2.y -= 0.1f;
					}

					transform.position = pos2;
				}
				
			}else
			{
				// Standing still resets leg speed and pitch to normal; the transform is still
				// written so the bob height applies.
				if (m_animPiernas && m_animPiernas.gameObject.activeInHierarchy)
				{
					
					m_animPiernas.speed = 2;
					if (GameManager.m_soundEnable)
					{
						AudioSource[] audios = m_animPiernas.transform.GetComponents<AudioSource>();
						if (!audios[0].isPlaying)
						{
							audios[0].Play();
						}
						audios[0].pitch = 1;
					}
				}
				
				if (m_MovMuerte)
				{
					pos2.x -= 0.1f;
					pos2.y -= 0.1f;
				}

				transform.position = pos2;
			}
			
			// Idle walks left until within 0.1 of the rest point, then snaps there and stands.
			// Both points share the current height, so only horizontal offset counts.
			if (m_estado == (int)EstadosEnemigo.Idle && !m_MovMuerte)
			{
				float distanciaIdle = Vector3.Distance(pos2,m_PosIdle);
				if (distanciaIdle > const_speed*2)
				{
					m_speed = -const_speed;
				}else
				if (distanciaIdle < -(const_speed*2))
				{
					m_speed = const_speed;
				}else
				{
					transform.position = m_PosIdle;
					m_speed = 0;
				}
			}

			// The timer pauses with the screen because this code runs only in PlayingScreen.
			// States stop advancing once health is 0 or death has begun.
			m_estadoTiempo += Time.deltaTime;
			if (m_estadoTiempo >= TiempoEstados[m_estado] && !m_MovMuerte && m_cuerpo.GetComponent<Masilla>().GetVida() > 0)
			{
				m_estadoTiempo = 0;
				
				// Wraps with the active script's length. E.g. leaving legged index 18 (Pausa2Sec)
				// after the legs are lost continues at flying index 19, a CañonPinchos.
				m_estadoIdx++;
				if (m_ObjetoVolando.enabled)
				{
					m_estadoIdx = m_estadoIdx % m_EstadosBossVolando.Count;
					m_estado = (int)m_EstadosBossVolando[m_estadoIdx];
				}
				else
				{
					m_estadoIdx = m_estadoIdx % m_EstadosBoss.Count;
					m_estado = (int)m_EstadosBoss[m_estadoIdx];
				}
				
				Debug.Log("Current boss status: "+(EstadosEnemigo)m_estado);
				
				// Only Avanza and Retrocede set a speed here; other states keep the previous
				// speed, apart from Idle's own handling, so a retreat continues to the x = 2
				// bound.
				if (m_estado == (int)EstadosEnemigo.Avanza)
				{
					m_speed = -const_speed;
				}
				
				if (m_estado == (int)EstadosEnemigo.Retrocede)
				{
					m_speed = const_speed;
				}
				
				// These actions fire on entering a state, not on every frame of it.
				if (m_estado == (int)EstadosEnemigo.DisparaEnergiaMismoTiempo ||
				    m_estado == (int)EstadosEnemigo.DisparaEnergiaMismoTiempoVolando)
				{
					for (int i = 0; i < m_BolasEnergia.Length; i++)
					{
						m_BolasEnergia[i].Dispara();
					}
				}
				if (m_estado == (int)EstadosEnemigo.DisparoEnergia1 ||
				    m_estado == (int)EstadosEnemigo.DisparoEnergia1Volando)
				{
					m_BolasEnergia[0].Dispara();
				}
				if (m_estado == (int)EstadosEnemigo.DisparoEnergia2 ||
				    m_estado == (int)EstadosEnemigo.DisparoEnergia2Volando)
				{
					m_BolasEnergia[1].Dispara();
				}
				if (m_estado == (int)EstadosEnemigo.DisparoEnergia3 ||
				    m_estado == (int)EstadosEnemigo.DisparoEnergia3Volando)
				{
					m_BolasEnergia[2].Dispara();
				}
				if (m_estado == (int)EstadosEnemigo.DisparoEnergia4 ||
				    m_estado == (int)EstadosEnemigo.DisparoEnergia4Volando)
				{
					m_BolasEnergia[3].Dispara();
				}
				if (m_estado == (int)EstadosEnemigo.DisparoEnergia5 ||
				    m_estado == (int)EstadosEnemigo.DisparoEnergia5Volando)
				{
					m_BolasEnergia[4].Dispara();
				}
				
				if (m_estado == (int)EstadosEnemigo.Laser)
				{
					m_DisparoLaser.Dispara();
				}
				
				if (m_estado == (int)EstadosEnemigo.CañonPinchos)
				{
					m_CañonPinchos.Dispara();
				}
			}else
			if (m_MovMuerte)
			{
				m_estadoTiempo = 0;
				m_estado = (int)EstadosEnemigo.Muere;
				m_speed = 0;
			}
		}
	}
}
