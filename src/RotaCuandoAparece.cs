/*
 * While this renderer is visible, eases each local Euler angle toward m_angleFinal. When it is
 * hidden, the angles snap back to m_angleOrin.
 */
using UnityEngine;

public class RotaCuandoAparece : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

		m_curAngle = transform.localEulerAngles;
     	 if( renderer.enabled )
       	 {
       	 	
       	 	if( m_curAngle.x != m_angleFinal.x ) 
       	 	    m_curAngle.x += (Mathf.Repeat(m_angleFinal.x, 360) - m_curAngle.x) / m_delay ; 
       	 	if( m_curAngle.y != m_angleFinal.y ) 
       	 	    m_curAngle.y += (Mathf.Repeat(m_angleFinal.y, 360) - m_curAngle.y) / m_delay ; 
       	 	if( m_curAngle.z != m_angleFinal.z ) 
       	 	    m_curAngle.z += (Mathf.Repeat(m_angleFinal.z, 360) - m_curAngle.z) / m_delay ; 
       	 }
       	 else
       	 {
       	 	   m_curAngle = m_angleOrin;			       	 		
		 }
						
			
		transform.localEulerAngles = m_curAngle;
		
	}
	
	public Vector3 m_angleOrin;
	public Vector3 m_angleFinal;
	private Vector3 m_curAngle; 
	
	
	public float m_delay = 15f;
}
