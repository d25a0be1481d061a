/*
 * Fades the material's alpha back and forth between its starting value and 0.15, keeping the
 * colour channels as they are.
 */
using UnityEngine;

public class CambiaMaterialColor : MonoBehaviour {
	private Color m_ColorActual;
	
	private Color m_InitColor;
	
	private Color m_DestinoColor;
	
	private Color m_a;
	private Color m_b;
	
	private float m_tiempo;
	
	// Use this for initialization
	void Start () {
		m_InitColor = renderer.material.color;
		m_ColorActual = renderer.material.color;
		m_DestinoColor = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0.15f);
		
		m_a = m_InitColor;
		m_b = m_DestinoColor;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Lerp clamps t at 1, so after about a third of a second it returns m_b exactly; the
		// equality checks below then swap the two ends and restart the timer.
		m_tiempo += Time.deltaTime*3;
		
		m_ColorActual = Color.Lerp(m_a, m_b, m_tiempo); 
		
		renderer.material.color = m_ColorActual;
		
		if (m_ColorActual == m_DestinoColor)
		{
			m_b = m_InitColor;
			m_a = m_DestinoColor;
			m_tiempo = 0;
		}else
		if (m_ColorActual == m_InitColor)
		{
			m_a = m_InitColor;
			m_b = m_DestinoColor;
			m_tiempo = 0;
		}
	}
	
}
