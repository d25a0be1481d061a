/*
 * Shows this renderer only on the player-select screen while hero m_IdxHero is selected, its lock
 * value equals m_PersonajeBloqueado, and its clock level is below 5.
 */
using UnityEngine;

public class BotonComprarReloj : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

		if( GameManager.CurrentScreen == "Select_PlayerScreen" &&
		    GameManager.CurrentSecondScreenIdx == m_IdxHero && 
		    GameManager.m_PersonajeBloqueado[m_IdxHero] == m_PersonajeBloqueado &&
		    GameManager.m_NivelRelojPersonaje[m_IdxHero-1] < 5 )
        {
	   	   renderer.enabled = true;		 
    
        }
     	else
       	   renderer.enabled = false;			 
				
	}

	public int m_IdxHero;
	public int m_PersonajeBloqueado;
}
