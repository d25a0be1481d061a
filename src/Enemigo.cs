/*
 * Runs one enemy during "PlayingScreen": it updates its health bar and crack sprites, culls
 * spawned projectiles that leave the play area, and every 1.3 seconds fires shots, drops mines or
 * raises a rotating shield, depending on m_Nivel. Nothing fires until PreparaProximaAnimacion has
 * picked a path, and the shield only forms on the idle path. HitSimple applies damage with a short
 * cooldown; at zero health the enemy stops firing and sinks. Each spawned object is tracked in a
 * list and destroyed along with the enemy.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enemigo : MonoBehaviour 
{
	/// <summary>
	/// Set by HitSimple and cleared by Update 0.7 s later; while it is set, further hits deal no
	/// damage.
	/// </summary>
	bool 			m_Tocado;
	public float	m_vida =100.0f;
	float			m_curTime;
	public GameObject m_Disparo;
	public GameObject m_VidaScalable;
	public GameObject m_Mina;
	GameObject	m_CurDisparo; 

	float			m_tiempoEscudo;
	/// <summary>
	/// Shield phase: 0 none, 1 expanding, 2 orbiting, 3 launched. It returns to 0 only after every
	/// shield piece has been culled.
	/// </summary>
	int 			m_estadoEscudo;
	float			m_curAngleEscudo;
	float			m_DistanciaEscudo = 1.7f;
	float			m_DistanciaEscudoActual;
	int				m_numElementosEscudoBase=10;
	int				m_numElementosEscudo;
	float			m_VidaInicial;
	public int 		m_Nivel = 1;
	float			m_LastAnimSpeed=1;
	bool				m_enemigoDestruido;
	public GameObject[] 		Rajas;
	Vector3			m_LastPosition;
	/// <summary>
	/// LastAnim is -1 until a path is chosen. Values at or above this mark the idle path (3 or 4),
	/// so CrearEscudo only acts while idle.
	/// </summary>
	int				TOP_ANIM=3;

	int				LastAnim=-1;
	List<GameObject> 	m_ListaDisparos 	= new List<GameObject> ();
	List<GameObject> 	m_Escudo 			= new List<GameObject> ();
	List<GameObject> 	m_ListaMinas 		= new List<GameObject> ();


	/// <summary>
	/// Spawns the pieces at the enemy's centre, because the radius starts at 0, and zeroes their
	/// Movible speeds so Update places them. The count grows with level: level 8 gives 10 + 8/3 =
	/// 12 pieces, spaced 2π/12 apart.
	/// </summary>
	void CrearEscudo()
	{
		if (m_estadoEscudo == 0 && LastAnim >= TOP_ANIM) {
			m_numElementosEscudo = m_numElementosEscudoBase + (m_Nivel / 3);
			m_estadoEscudo = 1;
			m_curAngleEscudo = 0f;
			m_DistanciaEscudoActual = 0;
			m_tiempoEscudo = 0;
			float paso = (Mathf.PI * 2) / m_numElementosEscudo;
			for (int i=0; i<m_numElementosEscudo; i++) {
				float _angle = paso * i + m_curAngleEscudo;
				m_Escudo.Add ((GameObject)Instantiate (this.m_Disparo, new Vector3 (
					transform.position.x + (m_DistanciaEscudoActual * Mathf.Cos (_angle)),
					transform.position.y + (m_DistanciaEscudoActual * Mathf.Sin (_angle)),
					transform.position.z
				), Quaternion.identity));

				m_Escudo [i].GetComponent<Movible> ().SetSpeedX (0f);
				m_Escudo [i].GetComponent<Movible> ().SetSpeedY (0f);
			}
		}
	}

	public void SetNivel(int Nivel)
	{
		m_Nivel = Nivel;

	}

	void Start () {
		LastAnim = -1;
		m_LastPosition = new Vector3();
		m_VidaInicial = this.m_vida;
	}

	public void SetVida(float vida)
	{
		m_vida = vida;
		m_VidaInicial = vida;
	}

	void OnDestroy ()
	{
		// Removes index 0 a fixed number of times, which empties each list and destroys every
		// spawned object with the enemy.
		if (m_CurDisparo) {
			DestroyImmediate (m_CurDisparo);
			m_CurDisparo = null;
		}
		int cantidad = m_ListaDisparos.Count;
		for (int i=0; i<cantidad; i++) {
			DestroyImmediate (m_ListaDisparos[0]);
			m_ListaDisparos.RemoveAt(0);

		}
		cantidad = m_Escudo.Count;
		for (int i=0; i<cantidad; i++) {
			DestroyImmediate (m_Escudo[0]);
			m_Escudo.RemoveAt(0);
		}
		cantidad = m_ListaMinas.Count;
		for (int i=0; i<cantidad; i++) {
			DestroyImmediate (m_ListaMinas[0]);
			m_ListaMinas.RemoveAt(0);
		}
	}

	void CrearDisparo()
	{
		m_ListaDisparos.Add ((GameObject)Instantiate (this.m_Disparo, transform.position, Quaternion.identity));
	}

	void CrearMina()
	{
		m_ListaMinas.Add ((GameObject)Instantiate (this.m_Mina, new Vector3 (transform.position.x ,transform.position.y, transform.position.z - 2), Quaternion.identity));
		m_ListaMinas [m_ListaMinas.Count - 1].GetComponent<Movible> ().MargenDeBote (4.3f, 4.3f + Random.Range (2, 5));
	}

	/// <summary>
	/// The same bounds apply to all three culling loops: x from -8 to 8 and y from 0 to 18.
	/// </summary>
	bool EstaFuera(Vector3 pos)
	{
		if (pos.x > 8f)
			return true;
		if (pos.x < -8f)
			return true;
		if (pos.y > 18f)
			return true;
		if (pos.y < 0)
			return true;
		return false;
	}



	float				curTime;

	// Update is called once per frame
	void Update () 
	{
		// The animator speed is saved only when it is non-zero, so repeated paused frames don't
		// overwrite it with 0; it is restored on the first playing frame.
		if (GameManager.CurrentScreen != "PlayingScreen") {
			Animator anim = this.transform.GetComponent<Animator> ();
			if (anim.speed != 0) {
				m_LastAnimSpeed = anim.speed;
			}
			anim.speed = 0;
			return;
		}


		this.transform.GetComponent<Animator> ().speed = m_LastAnimSpeed;

		if (m_VidaScalable) {
			Transform t = m_VidaScalable.transform.FindChild("VidaScalable");
			
			if(m_vida <= 0)
			{
				(t.GetComponent<SpriteRenderer>()).enabled = false;
				(m_VidaScalable.transform.FindChild("fondoVida").GetComponent<SpriteRenderer>()).enabled = false;
			}
			else
			{
				// Bar width is the fraction of full health left; for example, 40 of 100 gives an x
				// scale of 0.4.
				float realScale = (m_vida / m_VidaInicial);
				
				t.localScale = new Vector3(realScale,1,1);
			}
		}

		curTime += Time.deltaTime;

		int cantidad = m_ListaDisparos.Count;
		for (int i=cantidad-1; i>=0; i--) {
			if(EstaFuera(m_ListaDisparos[i].transform.position)){
				DestroyImmediate(m_ListaDisparos[i]);
				m_ListaDisparos.RemoveAt(i);
			}
		}
		cantidad = m_ListaMinas.Count;
		for (int i=cantidad-1; i>=0; i--) {
			if(EstaFuera(m_ListaMinas[i].transform.position)){
				DestroyImmediate(m_ListaMinas[i]);
				m_ListaMinas.RemoveAt(i);
			}
		}
		cantidad = m_Escudo.Count;
		for (int i=cantidad-1; i>=0; i--) {
			if(EstaFuera(m_Escudo[i].transform.position)){
				DestroyImmediate(m_Escudo[i]);
				m_Escudo.RemoveAt(i);
			}
		}



		// Firing needs a chosen path, the enemy right of x = 2 and alive, and 1.3 s since the last
		// volley.
		if (LastAnim >= 0) 
		{
			if(transform.position.x > 2 && m_vida > 0 && curTime > 1.3f)
			{
				curTime = 0;
				// Level 1 does nothing. Any level above 20 or below 1 uses all three attacks.
				switch(m_Nivel)
				{
					case 1: 
						break;
					case 2: 
						CrearDisparo();
						break;
					case 3: 
						CrearDisparo();
						break;
					case 4: 
						CrearMina();
						break;
					case 5: 
						CrearMina();
						break;
					case 6: 
						CrearMina();
						CrearDisparo();
						break;
					case 7: 
						CrearMina();
						CrearDisparo();
						break;
					case 8: 
						CrearEscudo();
						break;
					case 9: 
						CrearEscudo();
						break;
					case 10: 
						CrearMina();
						CrearDisparo();
						break;
					case 11: 
						CrearMina();
						CrearEscudo();
						break;
					case 12: 
						CrearDisparo();
						CrearMina();
						break;
					case 13: 
						CrearDisparo();
						CrearEscudo();
						break;
					case 14: 
						CrearMina();
						CrearEscudo();
						break;
					case 15: 
						CrearMina();
						CrearDisparo();
						CrearEscudo();
						break;
					case 16: 
						CrearEscudo();
						break;
					case 17: 
						CrearMina();
						CrearEscudo();
						break;
					case 18: 
						CrearMina();
						break;
					case 19: 
						CrearMina();
						CrearEscudo();
						break;
					case 20: 
						CrearMina();
						CrearEscudo();
						break;
					default: 
						CrearDisparo();
						CrearMina();
						CrearEscudo();
						break;
				}
				// Re-arms CrearEscudo once every launched piece is gone.
				if(m_Escudo.Count == 0)
					m_estadoEscudo = 0;

			}
		}


		// In phases 1 and 2, the shield turns 0.02 rad per frame and each piece is put back on its
		// circle around the enemy's current position.
		if (m_estadoEscudo >= 1 && m_estadoEscudo < 3 && m_Escudo.Count > 0 && GameManager.CurrentScreen == "PlayingScreen") 
		{

			m_tiempoEscudo += Time.deltaTime;

			m_curAngleEscudo += 0.02f;
			if (m_curAngleEscudo >= (Mathf.PI * 2))
				m_curAngleEscudo -= (Mathf.PI * 2);
			float paso = (Mathf.PI * 2) / m_numElementosEscudo;
			for (int i=0; i<m_Escudo.Count; i++) 
			{
				if(m_Escudo[i].transform.position.x > -8)
				{
					float _angle = paso * i + m_curAngleEscudo;
					Vector3 newPos = new Vector3(
						transform.position.x + (m_DistanciaEscudoActual * Mathf.Cos (_angle)),
						transform.position.y + (m_DistanciaEscudoActual * Mathf.Sin (_angle)),
						transform.position.z
						);
					m_Escudo[i].transform.position = newPos;
				}
			}

			// After 5 s, each piece gets speed 4 opposite to its offset from the enemy. Phase 3
			// skips the placement above, so the pieces travel freely.
			if(m_tiempoEscudo > 5.0f)
			{
				m_estadoEscudo = 3;

				//Desplegar escudo
				for (int i=0; i<m_Escudo.Count; i++) 
				{
					float _angle = paso * i + m_curAngleEscudo;

					m_Escudo[i].GetComponent<Movible>().SetSpeedX(-4*Mathf.Cos (_angle));
					m_Escudo[i].GetComponent<Movible>().SetSpeedY(-4*Mathf.Sin (_angle));
				}
			}
			
		}

		// The radius grows 0.02 per frame and reaches 1.7 after about 85 frames.
		if (m_estadoEscudo == 1 && m_Escudo.Count > 0 && GameManager.CurrentScreen == "PlayingScreen") 
		{
			m_DistanciaEscudoActual += 0.02f;
			if(m_DistanciaEscudoActual >= m_DistanciaEscudo)
			{
				m_DistanciaEscudoActual = m_DistanciaEscudo;
				m_estadoEscudo = 2;
			}			
		}


		if (m_Tocado) {
			m_curTime += Time.deltaTime;
			if(m_curTime > 0.7f)
			{
				m_curTime = 0;
				m_Tocado = false;
			}
		}

		int numRajas = Rajas.Length;
		if (m_vida > 0) {
			m_LastPosition = transform.position;
			float realvida = (m_vida / m_VidaInicial);
			// Cracks are enabled in array order by health lost; for example, 5 cracks at 40%
			// health shows (int)(5 × 0.6) = 3. None are hidden again while the enemy is alive.
			int mostrarRaja = (int)(numRajas * (1.0f - realvida));
			for (int i=0; i<mostrarRaja; i++)
			{
				Rajas[i].renderer.enabled = true;
			}

		} else {
			// Once dead, the enemy is pinned to its last living position and sinks 0.15 per frame
			// above y = 5, or 0.3 above y = 10.
			if(m_LastPosition.y > 5.0f)
				m_LastPosition.y -= 0.15f;
			if(m_LastPosition.y > 10.0f)
				m_LastPosition.y -= 0.15f;

			transform.position = m_LastPosition;
			for (int i=0; i<numRajas; i++)
			{
				Rajas[i].renderer.enabled = false;
			}
		}

	}

	/// <summary>
	/// Returns true only on the call whose damage takes health to 0 or below. Hits during the
	/// cooldown or after death return false.
	/// </summary>
	public bool HitSimple(float damage)
	{
		if (m_vida <= 0) {
			return false;
		}
		if (m_Tocado == false) {
			transform.GetComponent<Animator> ().Play ("hit_simple");
			m_curTime = 0;
			m_Tocado = true;
			m_vida -= damage;
		}
		if (m_vida <= 0) {

			transform.GetComponent<Animator>().Play("EnemigoMuerte");
			transform.GetComponent<Animator>().SetLayerWeight(1, 0);

			return true;
		}
		return false;
	}
	
	public float GetVida()
	{
		return m_vida;
	}

	public bool EstaTocado()
	{
		return m_Tocado;
	}

	public void DestruirObjeto()
	{
		m_enemigoDestruido = true;
	}
	public bool EstaDestruido()
	{
		return m_enemigoDestruido;
	}

	/// <summary>
	/// Picks a path from 0 to 4 that differs from the last one and plays it on layer 1; 3 and 4
	/// both play the idle path.
	/// </summary>
	public void PreparaProximaAnimacion()
	{
		int nextAnim = Random.Range (0, 5); 
		while(LastAnim == nextAnim)
		{
			nextAnim = Random.Range (0, 5); 
		}
		LastAnim = nextAnim;
		Animator anim = this.transform.GetComponent<Animator> ();
		switch (nextAnim) {
				case 0:					
					anim.Play ("pathSimple_1", 1);
					break;
				case 1:
					anim.Play ("pathSimple_2", 1);
					break;
				case 2:
					anim.Play ("pathSimple_3", 1);
					break;
				default:
					anim.Play ("pathSimpleIdle", 1);
					break;
		}

	}

}
