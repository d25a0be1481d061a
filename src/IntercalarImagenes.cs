/*
 * Cycles the renderers in m_Imagenes, enabling one at a time every m_tiempoEntreImagenes seconds
 * while this object's own renderer is visible. Start hides them all. While hidden, the current
 * image is turned off and the cycle restarts from the first image.
 */
using UnityEngine;

public class IntercalarImagenes : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
		if( m_Imagenes.Length > 0 )
        {
            for(int count=0;count<m_Imagenes.Length; count++)
				m_Imagenes[count].enabled = false;
        }
		
	}
	
	// Update is called once per frame
	void Update () {

		if( m_Imagenes.Length > 0 )
        {
		   if( renderer.enabled )
		   {
			   m_tiempoActual += Time.deltaTime;
			   
			   // The comparison is strictly greater: with an interval of 1 and frames of 0.4 s the
			   // total runs 0.4, 0.8, 1.2, so the image switches on the third frame. The 0.2
			   // excess is dropped.
			   if( m_tiempoActual > m_tiempoEntreImagenes)
			   {
			   	  m_tiempoActual = 0;
			   	  
			   	  m_Imagenes[m_curImagen].enabled = false;
			   	  
			   	  m_curImagen++;
			   	  
			   	  if( m_curImagen >= m_Imagenes.Length)
			   	  {
			   	  	m_curImagen = 0;
			   	  }
			   	  
			   	  m_Imagenes[m_curImagen].enabled = true;
			   }
			   else if( m_Imagenes[m_curImagen].enabled == false )
			   	      m_Imagenes[m_curImagen].enabled = true;
		   }
		   else
		   {
		   	  m_Imagenes[m_curImagen].enabled = false;
		   	  m_curImagen = 0;
		   	  m_tiempoActual = 0;
		   }
        }
	}
	
    public Renderer[] m_Imagenes;
	public float m_tiempoEntreImagenes;
	private float m_tiempoActual;
	private int m_curImagen;
}
