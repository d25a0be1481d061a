/*
 * Shows this renderer only on the player-select screen while hero m_IdxHero is selected and its
 * lock value is nonzero; otherwise it stays hidden.
 */
using UnityEngine;

public class BotonDesbloqueoPersonaje : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

		if( GameManager.CurrentScreen == "Select_PlayerScreen" &&
		    GameManager.CurrentSecondScreenIdx == m_IdxHero && 
		    GameManager.m_PersonajeBloqueado[m_IdxHero] != 0 )
        {
	   	   renderer.enabled = true;		 
        }
     	else
       	   renderer.enabled = false;			 
				
	}

	public int m_IdxHero;
}
