using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fires ammunition on a cadence while within an X range, and destroys each shot after its
/// lifetime.
/// </summary>
public class DisparaObjeto : MonoBehaviour {
	
	public	GameObject	m_Municion;	
	public	bool		m_Disparando;		// Uso para marcar el estado del disparo, como booleano nos ahorraremos usar el m_UltimoDisparo (evita alojar un objeto si no es necesario) 
		
	public	float		m_Cadencia		= 2.0f;
	public	float		m_FuerzaInicial = 60.0f;
	public	float		m_VidaMunicion	= 5.0f; // Tiempo que viven los objetos
	
	public	Vector2		m_LimiteXdeDisparo = new Vector2(-2.0f,4.0f);
	public	bool		m_StartReadyToFire = true;
	public	bool		m_DeltaCadenciaRandom = true;
	public	bool		m_DisparoAutomatico = true;
	
	private float			m_UltimoDisparo;
	private float			m_DeltaCadencia;
	
	private List<DisparoStruct> m_ListaDisparos = new List<DisparoStruct>();
	
	
	// Use this for initialization
	void Start () 
	{
		if(m_DeltaCadenciaRandom)
		{
			// A random offset keeps several cannons from firing in step.
			m_DeltaCadencia = Random.Range(-0.2f,0.8f);
		}
		
		
		if(m_StartReadyToFire)
		{
			// Disparo lo primero en cuanto llegue a la cadencia
			m_UltimoDisparo = m_Cadencia - m_DeltaCadencia;
		}
		
		// Resto el delta disparo despues de calcular el disparo inicial
		m_Cadencia -= m_DeltaCadencia;
	}
	
	
	void Update () 
	{
		// Controla la pantalla para disparar cuando esta en pantalla, si no no
		bool enRango = false;
		
		// Firing only happens strictly between the two X limits, i.e. on screen.
		if(transform.position.x > m_LimiteXdeDisparo.x && transform.position.x < m_LimiteXdeDisparo.y)
		{
			enRango = true;
		}
		
		int ListLength = m_ListaDisparos.Count;
		
		// Siempre, cuente o no tiempo, aumento el tiempo de vida.
		for(int idx=0; idx < ListLength; idx++ )
		{
			DisparoStruct disparo = m_ListaDisparos[idx];			
			disparo.TiempoVida += Time.deltaTime;			
			
			// Save changes
			m_ListaDisparos[idx] = disparo;
		}
		
		// Una vez actualizado el tiempo recorro la lista en busca del siguiente que listo para destruir
		for(int idx=0; idx < ListLength; idx++ )
		{			
			// At most one expired shot is removed per frame; the break avoids indexing past the
			// shortened list.
			if( m_ListaDisparos[idx].TiempoVida >= m_VidaMunicion)
			{
				DestroyImmediate(m_ListaDisparos[idx].ObjectMunicion);
				m_ListaDisparos.RemoveAt(idx);
				
				break;
			}
		}
		
		
		// Logica de disparo
		if(enRango && m_DisparoAutomatico && !m_Disparando)
		{
			m_UltimoDisparo += Time.deltaTime;
			
			// ¿Cadencia lista?
			if(m_UltimoDisparo >= m_Cadencia)
			{				
				// ¿Tiene animator preparado?
				if(transform.GetComponent<Animator>())
				{
					// Llamamos a la activación de animación, dentro de la animación activamos el disparo llamando al script de nuevo.
					transform.GetComponent<Animator>().Play("disparoCannonFuego",0,0);
				}
				else
				{	// Si no hay animator, creamos el disparo y finalizamos el proceso de disparo inmediatamente.
					CrearDisparo();
					FinDisparo();
				}
				
				m_UltimoDisparo = 0;
			}
		}
	}
	
	void OnDestroy()
	{
		// Borrar objetos del vector de disparos
		int size = m_ListaDisparos.Count;
		for(int idx=0; idx < size; idx++)
		{
			// Shots are destroyed together with the cannon.
			DestroyImmediate(m_ListaDisparos[0].ObjectMunicion);
			m_ListaDisparos.RemoveAt(0);
		}
	}
	

	// #################################################### FUNCIONES #############################################
	
	public void Dispara() // Añadida para disparar desde eventos de scripts
	{
		// ¿Tiene animator preparado?
		if(transform.GetComponent<Animator>())
		{
			// Llamamos a la activación de animación, dentro de la animación activamos el disparo llamando al script de nuevo.
			transform.GetComponent<Animator>().Play("disparoCannonFuego",0,0);
		}
		
		// A manual shot also restarts the automatic cadence.
		m_UltimoDisparo = 0;
		CrearDisparo();
		FinDisparo();
	}
	
	private void CrearDisparo()
	{
		// Control de disparo para funcionar con animaciones.
		if(!m_Disparando)
		{
			// The flag keeps a shot from being created twice while the animation runs.
			m_Disparando = true;
						
			// Calculo la nueva posición basada en el angulo del objeto.
			float angle = transform.transform.eulerAngles.z - 90;
			
			Vector2 NewPosition = new Vector2(transform.position.x+Mathf.Cos(angle*Mathf.Deg2Rad)*2.0f,transform.position.y+Mathf.Sin(angle*Mathf.Deg2Rad)*2.0f);
			// Points from the offset point back to the cannon, i.e. opposite to the rotation angle
			// minus 90 degrees.
			Vector2 ForceVector = new Vector2(transform.position.x-NewPosition.x,transform.position.y-NewPosition.y); // Vector FUERZA
			
			ForceVector.Normalize();
			
			// Creo el objeto de disparo
			DisparoStruct new_municion = new DisparoStruct();
			new_municion.ObjectMunicion = (GameObject) Instantiate(m_Municion,transform.position,Quaternion.identity);
								
			// Añado la direccion del disparo a la nueva municion
			new_municion.ObjectMunicion.transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z);
			
			// Lanzo el objeto otorgandole un impulso en la dirección calculada
			if(new_municion.ObjectMunicion.GetComponent<Rigidbody2D>()) // Mediante fisicas
			{
				new_municion.ObjectMunicion.GetComponent<Rigidbody2D>().AddForce( ForceVector * m_FuerzaInicial);
			}
			else // Mediante movibles
			{
				// Objects without physics get the reversed direction at speed 6.
				new_municion.ObjectMunicion.GetComponent<Movible>().SetSpeedX(ForceVector.x * -6);
				new_municion.ObjectMunicion.GetComponent<Movible>().SetSpeedY(ForceVector.y * -6);
				new_municion.ObjectMunicion.GetComponent<Movible>().SetIgnorePlayingScreen(true); // Siempre generamos objetos en limites de pantalla, asi que mejor que los coja siempre.
			}
			
			new_municion.TiempoVida = 0;
				
			// Una vez obtenida la munición la añado a la lista.
			m_ListaDisparos.Add(new_municion);
			
			if(GameManager.m_soundEnable)
			{
				AudioSource[] sound = transform.GetComponents<AudioSource>();
		
				if(sound.Length > 0 )
				{
					if(sound[0].isPlaying)
					{
						// Restarts the sound so rapid shots each play from the beginning.
						sound[0].Stop();
					}
					
					sound[0].Play();
				}
			}
		}
	}
	
	private void FinDisparo()
	{
		// Control de disparo para funcionar con animaciones.
		m_Disparando = false;
	}
	
	
	// #################################################### STRUCS #############################################
	public struct DisparoStruct
	{
		public GameObject ObjectMunicion;
		public float TiempoVida;
	}
}
