using UnityEngine;
using System.Collections.Generic;

public class kame : MonoBehaviour 
{
	public bool m_IgnoreScreen = false;
	/// <summary>
	/// The beam hits things only between ActivaKame and ApagaKame.
	/// </summary>
	bool m_KameActivo = false;			//Hasta que no se introduzca un objeto en su interior estara desactivado
	List<GameObject> Explosion = new List<GameObject>();
	public GameObject m_ExplosionHumo;

	/// <summary>
	/// While null, HayGolpe is never checked and the beam keeps working.
	/// </summary>
	PlayerControlador m_Player = null;		//Si es null estara mostrando el kame por el emulador.

	void Update () 
	{
		//Si la pantalla no es de Juego o no esta activado parar los spr
		if (GameManager.CurrentScreen != "PlayingScreen" && !m_IgnoreScreen)
		{
			// Freezes the animation outside PlayingScreen. The speed is restored only when it is
			// exactly 0, so other speeds are left alone.
			GetComponent<Animator>().speed = 0;
		}
		else
		{
			//Recuperar la velocidad
			if (GetComponent<Animator>().speed == 0)
			{
				GetComponent<Animator>().speed = 1;
			}

			//Atacar
			if (m_Player && m_Player.HayGolpe())
			{
				//Destruimos todas las explociones que hubieran en ese momento
				if (Explosion.Count > 0)
				{
					// Iterating backwards keeps the remaining indices valid after RemoveAt.
					for (int i = Explosion.Count - 1; i>= 0; i--)
					{
						DestroyObject(Explosion[i].gameObject);			//Destruimos la partículas
						Explosion.RemoveAt(i);
					}
				}
				renderer.enabled = false;
				return;
			}
			if (m_KameActivo)
			{
				TestRaycast(10f);
			}

			//Comprobamos lo que ocurre con las partículas
			if (Explosion.Count > 0)
			{
				for (int i = Explosion.Count - 1; i>= 0; i--)
				{
					// An explosion is removed once its animator reaches the ExplosionPequenaHide
					// state.
					if (Explosion[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("ExplosionPequenaHide"))
					{
						DestroyObject(Explosion[i].gameObject);			//Destruimos la partículas
						Explosion.RemoveAt(i);
					}
				}
			}
		}
	}

	public void SetPos(Vector3 NewPos)
	{
		transform.position = NewPos;
	}
	public void ActivaKame()
	{
		m_KameActivo = true;
	}
	public void ApagaKame()
	{
		m_KameActivo = false;
	}

	void CreateExplosion(Vector3 Posicion)
	{
		if (m_ExplosionHumo)
		{
			GameObject corona = (GameObject)Instantiate(m_ExplosionHumo, Posicion, Quaternion.identity);
			// The integer Range gives a whole-degree tilt from 0 to 359.
			corona.transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
			corona.GetComponent<Animator>().Play("ExplosionPequena", 0, 0f);			//Play the animation, is Animator.	
			Explosion.Add(corona);
		}

	}

	//Z value positive is up
	bool TestRaycast(float distancia)
	{
		return TestRaycast(transform.position, distancia, this);
	}

	// Also GameManager's laser test; explosions only when a kame is given.
	public static bool TestRaycast(Vector3 origen, float distancia, kame efecto)
	{
		//Vamos a usar el raycash los objetos en su interior si lo usamos
		Vector2 RealPos2D = new Vector2(origen.x + distancia,origen.y);
		// The ray runs along +x from the beam's position, distancia units long (10 per frame
		// here).
		Vector2 RayPos2D = new Vector2(origen.x,origen.y);

		RaycastHit2D[] hits;
		Vector2  Direccion = (RealPos2D - RayPos2D).normalized;
		hits = Physics2D.RaycastAll(RayPos2D, Direccion, distancia);


		//Mirar en la lista cual es el punto mas cercano.
		float distanceMinor = 1000f;			//La distancia máxima es mas que suficiente...
		GameObject NowActive =null;

		// Returns on the first hit tagged Obstaculo, Enemigo or Masilla, so at most one object is
		// affected per call.
		foreach (RaycastHit2D hit in hits)
		{
			//Si es obstaculo o enemigo 
			if ((hit.transform.gameObject.tag == "Obstaculo") || (hit.transform.gameObject.tag == "Enemigo") || (hit.transform.gameObject.tag == "Masilla"))
			{
				//Mira que su distancia a nosotros es menor que la mas peque que tengamos creada
				//lo guardamos como buen valor
				if (Vector2.Distance(RayPos2D, hit.point) < distanceMinor)
				{
					distanceMinor = Vector2.Distance(RayPos2D, hit.point);
					NowActive = hit.transform.gameObject;
				}
			}

			//Si tenemos almenos un objeto gurdado, sacamos su valor
			if (NowActive != null)
			{
				//Si es enemigo, hacer daño
				if (NowActive.tag == "Enemigo")
				{
					Enemigo enemigo = NowActive.GetComponent<Enemigo>();
					// Only living enemies take damage, 5 per frame while the beam touches them.
					if (enemigo && enemigo.GetVida() > 0)
					{
						//Creamos la partícula de golpeo en el enemigo
						if (!enemigo.EstaTocado() && efecto)
							efecto.CreateExplosion(hit.point);

						bool DerrotaEnemigo = enemigo.HitSimple(5f);			//Hacemos daño

						//Sumamos diamantes al derrotar al enemigo
						if (DerrotaEnemigo)
						{
							GameManager.m_contadorDiamonts++;
							GameManager.m_contadorDiamontsTotales++;
							GameManager.m_contadorDiamantesParcial++;
							GameManager.m_EnemigosDerrotadosUltimaVez++;		//Para medir la eficacia de jugador
						}

					}
				}
				//Si es Masilla o gordi
				if (NowActive.tag == "Masilla")
				{
					Masilla masilla = NowActive.GetComponent<Masilla>();
					if (masilla && masilla.GetVida() > 0)
					{
						//Creamos la partícula de golpeo en el enemigo
						if (!masilla.EstaTocado() && efecto)
							efecto.CreateExplosion(hit.point);

						masilla.HitSimple(5f);			//Hacemos daño
					}
				}
				//Si es un objeto y destruible y se llama mina o disparo
				if (NowActive.tag == "Obstaculo")
				{
					// Matches both the prefab name and the name Instantiate gives its clones.
					if ((NowActive.name == "Disparo") || (NowActive.name == "Disparo(Clone)") ||
					    (NowActive.name == "Mina") || (NowActive.name == "Mina(Clone)"))
					{
						//Recogerlo y destruirlo
						Movible movible = NowActive.GetComponent<Movible>();
						if (movible)
						{
							movible.DestroyMovible();
							if (efecto) efecto.CreateExplosion(hit.point);
						}
						
					}
				}
				return true;
			}
		}
		return false;
	}

	public void SetPlayer(PlayerControlador player)
	{
		m_Player = player;
	}

	public void StartAnimKame()
	{
		if (m_Player)
			m_Player.LanzaKame();
	}
}
