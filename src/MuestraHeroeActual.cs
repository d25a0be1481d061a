/*
 * Shows the renderer only on the player-select screen while the selected hero index equals
 * m_IdxHero.
 */
using UnityEngine;

public class MuestraHeroeActual : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

		if( GameManager.CurrentScreen == "Select_PlayerScreen" &&
		    GameManager.CurrentSecondScreenIdx == m_IdxHero ) 
        {
	   	   renderer.enabled = true;		 
        }
     	else
       	   renderer.enabled = false;			 
	}

	public int m_IdxHero;
}
