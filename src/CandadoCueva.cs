/*
 * Drives a padlock for hero m_IdxHero. The first Update records whether the hero starts locked.
 * After that, the padlock shows on that hero's select screen, and the open animation and sound
 * play once when the lock value becomes zero. CandadoAbierto then marks it invisible, and the
 * object deactivates itself the next time it is off that screen.
 */
using UnityEngine;

public class CandadoCueva : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

		// The first frame only takes this snapshot and shows nothing. A hero that starts with lock
		// value zero has its padlock deactivated the following frame.
		if( m_EstadoRevisado == false )
		{
		    m_EstadoRevisado = true;
		    
			m_candadoVisible = GameManager.m_PersonajeBloqueado[m_IdxHero] != 0;
		    m_CandadoAbierto = GameManager.m_PersonajeBloqueado[m_IdxHero] == 0;
		}
		else
		if( GameManager.CurrentScreen == "Select_PlayerScreen" &&
		    GameManager.CurrentSecondScreenIdx == m_IdxHero && m_candadoVisible )
        {
          if( m_candadoVisible )
	          renderer.enabled = true;
	          
          // m_CandadoAbierto makes the open animation and sound fire only once, even though the
          // condition is checked every frame.
          if( GameManager.m_PersonajeBloqueado[m_IdxHero] == 0 && m_CandadoAbierto == false )
          {
              m_CandadoAbierto = true;
              transform.GetComponent<Animator>().
              Play("abrirCandado",0,0);
              
              PlayEffect();
          }
        }
     	else
     	{
	   	   renderer.enabled = false;		
	   	   if( m_candadoVisible == false )
	   	   {
	   	   	   // Deactivating stops Update from running, so the padlock stays gone until something
	   	   	   // reactivates it.
	   	   	   gameObject.SetActive(false);
	   	   }
		}
		
				
	}
	
	/// <summary>
	/// Hides the padlock and freezes its animation on the current frame.
	/// </summary>
	public void CandadoAbierto()
	{
	    m_candadoVisible = false;
		transform.GetComponent<Animator>().speed = 0;
	}
	
	private void PlayEffect()
	{
		if( GameManager.m_soundEnable)
	    {
		   AudioSource[] audios = transform.GetComponents<AudioSource>();
		   
		   if( audios.Length > 0)
		     if( audios[0].isPlaying == false ) 
		        audios[0].Play();
	    }
	}

	public int m_IdxHero;
	
	private bool m_CandadoAbierto;
	private bool m_EstadoRevisado;
	private bool m_candadoVisible = true;
}
