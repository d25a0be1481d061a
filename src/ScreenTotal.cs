/*
 * Drives a totals panel while its renderer is visible. It plays a sound once for each showing and
 * counts the column display up toward PlayerControlador.m_ColumTotales, flagging
 * m_finishCounterEffect while it counts. Once the count is reached, it hands any pending diamonds
 * to ScreenDiamonds and may reveal the new-record label, and hiding the panel resets the sound and
 * the label.
 */
using UnityEngine;

public class ScreenTotal : MonoBehaviour
{
	public DrawCounter m_TotalColum; 
	public DrawCounter m_TotalBest;
	public TextMesh m_NewRecord;
	public DrawCounter m_TotalDiamantes;
	public button		m_Share_to_Fb_button;
	/// <summary>
	/// Set on the first visible frame and cleared when the panel is hidden, so the sound plays once
	/// for each showing.
	/// </summary>
	private bool	m_SoundPlayed = false;
	
	void Awake()
	{
		m_TotalColum.SetValue(0);
	}
	
	void Update ()
	{
		if( renderer.enabled )
		{
			if(GameManager.m_soundEnable && !m_SoundPlayed)
			{
				m_SoundPlayed = true;
				AudioSource[] audioSources = transform.GetComponents<AudioSource> ();
				if (audioSources.Length > 0) {
					if(audioSources [0].isPlaying)
					    audioSources [0].Stop ();
					audioSources [0].Play ();
				}
			}
			
			int nuevasColumnas = 	PlayerControlador.m_ColumTotales;
			
			if( m_TotalColum.GetValue() < nuevasColumnas )
			{
				PlayerControlador.m_finishCounterEffect = true;
				
				// Each frame adds a tenth of the remaining gap, using integer division, until the
				// gap falls below 10, and then it jumps to the target. From 0 toward 100 the
				// display reads 10, 19, 27 and so on.
				if( (nuevasColumnas - m_TotalColum.GetValue()) >= 10 )
				{
					m_TotalColum.SetValue(m_TotalColum.GetValue() + (nuevasColumnas - m_TotalColum.GetValue())/10);
				}
				else
				{
					m_TotalColum.SetValue(PlayerControlador.m_ColumTotales);
				}
				
			}
			else if( m_TotalColum.GetValue() > nuevasColumnas)
			{
				// A lower target is applied at once, with no counting down.
				PlayerControlador.m_finishCounterEffect = true;
				m_TotalColum.SetValue(nuevasColumnas);
			}
			else
			{
				PlayerControlador.m_finishCounterEffect = false;
				if(FB.IsLoggedIn)
					m_Share_to_Fb_button.renderer.enabled = true;
				
				// The partial count is zeroed after the handover, so the switch to ScreenDiamonds
				// happens once per batch.
				if( GameManager.m_contadorDiamantesParcial > 0 )
				{
					GameManager.PreviousScreen =	GameManager.CurrentScreen ;
					GameManager.CurrentScreen = "ScreenDiamonds";
					m_TotalDiamantes.SetValue(	GameManager.m_contadorDiamantesParcial );
					GameManager.m_contadorDiamantesParcial = 0;
				}
			}
			
			if( m_TotalBest.GetValue() != GameManager.m_CurrentRecord )
			{
				m_TotalBest.SetValue(GameManager.m_CurrentRecord);
			}
			
			// Waits until pending diamonds are handed over and the screen is RestartScreen, and
			// the enabled check makes it run once per showing.
			if( !m_NewRecord.renderer.enabled && GameManager.m_HayNuevoRecord 
			   && GameManager.m_contadorDiamantesParcial == 0 && GameManager.CurrentScreen == "RestartScreen" )
			{
				m_NewRecord.renderer.enabled = GameManager.m_HayNuevoRecord;
				if(FB.IsLoggedIn)
					PlayerPrefs.SetString("LastButtonPressed", "Share_New_Record_btn");
			}
			
		}
		else
		{
			m_NewRecord.renderer.enabled = false;
			if(GameManager.m_soundEnable && m_SoundPlayed)
			{
				m_SoundPlayed = false;
				AudioSource[] audioSources = transform.GetComponents<AudioSource> ();
				if (audioSources.Length > 0) {
					if(audioSources [0].isPlaying)
					    audioSources [0].Stop ();
				}
			}
			
		}
	}
}
