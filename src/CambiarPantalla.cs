/*
 * Sets GameManager's current screen to m_pantalla when CambiarAhora is called.
 */
using UnityEngine;

public class CambiarPantalla : MonoBehaviour {
	public string m_pantalla = "MainScreen";

    public void CambiarAhora()
    {
        GameManager.CurrentScreen = m_pantalla;
    }
	
}
