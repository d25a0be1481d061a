/*
 * Shows this renderer only on the player-select screen while hero m_IdxHero is selected and its
 * lock value is zero.
 */
using UnityEngine;

public class MuestraSiDesbloqueado : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

		if( GameManager.CurrentScreen == "Select_PlayerScreen" &&
		    GameManager.CurrentSecondScreenIdx == m_IdxHero && GameManager.m_PersonajeBloqueado[m_IdxHero] == 0 )
        {
	   	   renderer.enabled = true;		 
        }
     	else
       	   renderer.enabled = false;			 
				
	}

	public int m_IdxHero;
}
