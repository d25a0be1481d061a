using UnityEngine;

public class IconoVisionNocturna : MonoBehaviour {

	/// <summary>
	/// If left unassigned, Update does nothing.
	/// </summary>
	public SpriteRenderer m_icono;

	// Update is called once per frame
	void Update () {
		// Utiliza para controlar la vision del nivel de noche
		if (m_icono && !m_icono.enabled && GameManager.m_curPlayer == (int)GameManager.ePersonajes.Batpig && GameManager.CurrentScreen == "PlayingScreen" && GameManager.m_bNivelDeNoche) {
			m_icono.enabled = true;
		}
		else if (m_icono && m_icono.enabled) {
			// Hiding ignores the current screen; only the night flag or a player change turns it
			// off.
			if(!GameManager.m_bNivelDeNoche || GameManager.m_curPlayer != (int)GameManager.ePersonajes.Batpig)
				m_icono.enabled = false;
		}
	}
}
