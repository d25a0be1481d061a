/*
 * Keeps the options screen's four switches in step with GameManager's sound, music, graphics and
 * language settings. On the first Update the switches are set from GameManager. From then on, each
 * frame, any switch that differs from its setting is copied back into GameManager, and the
 * SaveNow_btn marker is written to the LastButtonPressed PlayerPrefs key.
 */
using UnityEngine;

public class CfgScreen : MonoBehaviour {
	
	public switchButton m_SoundBtn;
	
	public switchButton m_MusicBtn;
	
	public switchButton m_GraphicsBtn;
	
	public switchButton m_LanguageBtn;
	
	/// <summary>
	/// Makes the load from GameManager happen once, on the first Update rather than in Start.
	/// </summary>
	private bool m_InitConf = false;

	public GameObject m_pantallaNegro;

	
	void Update()
	{
		if (m_InitConf == false)
		{
			m_InitConf = true;
			//Load options from gameManager
			m_SoundBtn.SetOn(GameManager.m_soundEnable);
			m_MusicBtn.SetOn(GameManager.m_musicEnable);
			m_GraphicsBtn.SetOn(GameManager.m_graphicsEnable);
			// Any language other than english or spanish shows as option 2.
			if (GameManager.m_Language == "english")
			{				
				m_LanguageBtn.SetOption(0);
			}else
			if (GameManager.m_Language == "spanish")
			{
				m_LanguageBtn.SetOption(1);
			}else
			{
				m_LanguageBtn.SetOption(2);
			}
		}
		
		//change audio state
		if (m_SoundBtn.IsOn() != GameManager.m_soundEnable)
		{
			GameManager.m_soundEnable = m_SoundBtn.IsOn();
			// GameManager may have saved this press before the switch was read here: save again.
			PlayerPrefs.SetString("LastButtonPressed", "SaveNow_btn");
		}
		
		// Options 0, 1 and 2 map to english, spanish and chinese; the marker is written only when
		// the language actually changes.
		switch(m_LanguageBtn.GetSwitch())
		{
		case 0:
			if (GameManager.m_Language != "english")
			{
				GameManager.m_Language = "english";
				// Save data...
				PlayerPrefs.SetString("LastButtonPressed", "SaveNow_btn");
				
			}
			break;
		case 1:
			if (GameManager.m_Language != "spanish")
			{
				GameManager.m_Language = "spanish";
				// Save data...
				PlayerPrefs.SetString("LastButtonPressed", "SaveNow_btn");
				
			}
			break;
		case 2:
			if (GameManager.m_Language != "chinese")
			{
				GameManager.m_Language = "chinese";
				// Save data...
				PlayerPrefs.SetString("LastButtonPressed", "SaveNow_btn");
				
			}
			break;
		}

		
		if (m_GraphicsBtn.IsOn() != GameManager.m_graphicsEnable)
		{
			GameManager.m_graphicsEnable = m_GraphicsBtn.IsOn();
			PlayerPrefs.SetString("LastButtonPressed", "SaveNow_btn");
			
			// A graphics change also shows m_pantallaNegro, sets m_timeNegro to 0.1 and clears
			// m_resolucionCambiada.
			m_timeNegro = 0.1f;
			m_pantallaNegro.SetActive(true);
			
			m_resolucionCambiada = false;
		}
		
		if (m_MusicBtn.IsOn() != GameManager.m_musicEnable)
		{
			GameManager.m_musicEnable = m_MusicBtn.IsOn();
			PlayerPrefs.SetString("LastButtonPressed", "SaveNow_btn");
		}
	}

	private float m_timeNegro = 0.0f;

	private bool m_resolucionCambiada = false;
}
