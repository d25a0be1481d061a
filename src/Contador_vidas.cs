/*
 * Keeps a hero's lives, shows them as heart sprites with a padlock and an mm:ss countdown, and
 * regenerates lives over time. Other components fill its state through the setters (lives, start
 * time, clock level, lock value) and call DatosCargados; until then Update only syncs the switch
 * and heart visibility. Once loaded, whenever lives are below the heart count, Update adds one
 * life per SECONDS_PER_LIFE / m_NivelReloj seconds, measured from m_timeStart. Whenever lives or
 * the start time change, it writes "ForzarSave" to the PlayerPrefs key "LastButtonPressed".
 */
using UnityEngine;
using System;

public class Contador_vidas : MonoBehaviour {

	public	SpriteRenderer[]	m_Vidas;
	public	SpriteRenderer		m_Candado;
	public	TextMesh			m_Reloj;
	public	switchButton		m_RelojSwitch;
	
	public	int			m_IdxHero;			
		
	private	int			m_NumVidas;
	private	int			m_personajeBloqueado=-1;
	private	int			m_NivelReloj=1;
	private	bool		m_RelojActivado;
	
	private	DateTime	m_timeStart;
	
	private	int			SECONDS_PER_LIFE = 300;
	
	private bool		m_datosCargados;
	
	
	void Update () 
	{
		// Actualizando el switch
		if(m_RelojSwitch && m_RelojSwitch.GetSwitch() != m_NivelReloj-1)
		{
			// The switch options count from 0 while the clock level counts from 1, so level 1 maps
			// to option 0.
			m_RelojSwitch.SetOption(m_NivelReloj-1);
		}
		
		// Actualizando los corazones y el reloj respecto a la pantalla
		for(int idx=0; idx<m_Vidas.Length; idx++)
		{
			// Hearts and clock show on Select_PlayerScreen only for the hero currently selected
			// there, and on Select_PlayerScreen_Playing for any hero. In both cases the hero's
			// entry in GameManager.m_PersonajeBloqueado must be 0.
			if(GameManager.CurrentScreen == "Select_PlayerScreen" && GameManager.CurrentSecondScreenIdx == m_IdxHero && GameManager.m_PersonajeBloqueado[m_IdxHero] == 0)
			{
				m_Vidas[idx].enabled = (idx<m_NumVidas);				
				m_Reloj.renderer.enabled = true;
			}
			else if(GameManager.CurrentScreen == "Select_PlayerScreen_Playing" && GameManager.m_PersonajeBloqueado[m_IdxHero] == 0)
			{
				m_Vidas[idx].enabled = (idx<m_NumVidas);				
				m_Reloj.renderer.enabled = true;
			}
			else
			{
				m_Vidas[idx].enabled = false;				
				m_Reloj.renderer.enabled = false;
			}
		}
		
		
		//Controlo el reloj
		if(m_datosCargados) // Que no se actualice el reloj fin cargar datos del juego
		{
			if(m_NumVidas < m_Vidas.Length)
			{
				if(!m_RelojActivado)
				{
					m_RelojActivado = true;
					m_timeStart = DateTime.Now;
					PlayerPrefs.SetString("LastButtonPressed","ForzarSave");
				}
				
				// Candado
				if(m_Candado)
				{
					// Below full lives, the padlock shows when no lives are left or the lock value
					// is still negative (it starts at -1).
					if(m_NumVidas == 0 || m_personajeBloqueado<0)
					{
						m_Candado.enabled = true;
					}
					else 
					{
						m_Candado.enabled = false;
					}
				}
				// Fin Candado
			
				// Info Reloj
				if(renderer)
				{
					renderer.enabled = true;					
				}				
				// Fin Info Reloj
				
				
				int timepass = (int)(DateTime.Now - m_timeStart).TotalSeconds;
				// A negative elapsed time (the system clock moved back) sets
				// GameManager.m_TrucoDelTiempo and counts as 0 seconds.
				if(timepass < 0)
				{
					GameManager.m_TrucoDelTiempo = true;
					timepass = 0;
				}
				
				int LivesToAchieve = m_Vidas.Length - m_NumVidas;
				
				// Si el tiempo transcurrido es mayor al numero de segundos que corresponden a la creacion de 1 vida, pues se regenera.
				if(timepass >= SECONDS_PER_LIFE / m_NivelReloj)
				{
					// At level 2 the period is 150 s. With 2 of 5 lives and 320 s elapsed,
					// newLives = 2 and LivesToAchieve = 3, so lives become 4. The timer then
					// restarts, and the leftover 20 s is not carried over.
					int newLives = timepass / (SECONDS_PER_LIFE / m_NivelReloj);
					if(newLives >= LivesToAchieve)
					{
						SetNumVidas( m_Vidas.Length );
						m_RelojActivado = false;
					}
					else 
					{
						m_NumVidas += newLives;
					}
					
					m_timeStart = DateTime.Now;
					PlayerPrefs.SetString("LastButtonPressed","ForzarSave");
				}
				
				
				// Info Reloj
				int secs = (SECONDS_PER_LIFE / m_NivelReloj) - timepass;
				// Period 300 and 75 s elapsed leave 225 s, shown as "03:45".
				int minutes = secs / 60;
				secs = secs-(minutes*60);
				
				if(minutes == 0)
				{
					m_Reloj.text = "00";
				}
				else if(minutes < 10)
				{
					m_Reloj.text = "0"+minutes;
				}
				else
				{
					m_Reloj.text = minutes.ToString();
				}
				
				if(secs == 0)
				{
					m_Reloj.text += ":00";
				}
				else if(secs < 10)
				{
					m_Reloj.text += ":0"+secs;
				}
				else
				{
					m_Reloj.text += ":"+secs;
				}
				
				// Fin Info Reloj
			}
			else
			{
				
				// Candado
				if(m_Candado)
				{
					// At full lives the padlock hides only when the lock value is exactly 0.
					if(m_personajeBloqueado == 0)
					{
						m_Candado.enabled = false;
					}
					else 
					{
						m_Candado.enabled = true;
					}					
				}
				// Fin Candado
				
				m_RelojActivado = false;
				
				
				// Info Reloj
				if(renderer)
				{
					renderer.enabled = false;
				}
				m_Reloj.text = string.Empty;
				// Fin Info Reloj
			}
		}
	}
	
	public DateTime GetStartTime()
	{
		return m_timeStart;
	}
	
	public void SetStartTime( DateTime _time )
	{
		m_timeStart = _time;
	}
	
	public bool EstaRelojActivo()
	{
		return m_RelojActivado;
	}
	
	public void QuitarVida()
	{
		if( m_NumVidas>0 )
		{
			m_NumVidas--;
			PlayerPrefs.SetString("LastButtonPressed","ForzarSave");
		}
	}
	
	public int GetNumVidas()
	{
		return m_NumVidas;
	}
	
	public void SetNumVidas( int vidas )
	{
		m_NumVidas = vidas;
		
		if(m_NumVidas > m_Vidas.Length ) // Limites
		{
			m_NumVidas = m_Vidas.Length;
		}
		else if(m_NumVidas < 0 )
		{
			// Negative input becomes 5 without being checked against the heart count.
			m_NumVidas = 5; // _Init_
		}
		
		if(m_NumVidas < m_Vidas.Length)
		{
			// Setting the clock active here means Update will not reset m_timeStart, so a time
			// already given through SetStartTime is kept.
			m_RelojActivado = true;
		}
	}
		
	public void SetNivelReloj( int nivel )
	{
		// Levels outside 1..9 are ignored, so the divisor in SECONDS_PER_LIFE / m_NivelReloj stays
		// at least 1. At level 9 the period is 33 s.
		if(nivel>0 && nivel<10)
		{
			m_NivelReloj = nivel;
		}
	}
	
	public int GetNivelReloj()
	{
		return m_NivelReloj;
	}
	
	public void DatosCargados()
	{
		m_datosCargados = true;
	}
	
	public void SetPersonajeBloqueado( int value )
	{
		m_personajeBloqueado = value;
	}
	
	public int GetPersonajeBloqueado()
	{
		return m_personajeBloqueado;
	}
}
