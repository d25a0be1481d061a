/*
 * Activates this object when m_DePago is positive and m_Muestra_Si_De_Pago is set, or when
 * m_DePago is not positive and the flag is clear.
 */
using UnityEngine;

public class MuestraDePago : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		
		if( m_Muestra_Si_De_Pago )
		{
			if( GameManager.m_DePago > 0 )
				gameObject.SetActive(true);
			else
    			gameObject.SetActive(false);			
		}
		else
		{
			if( GameManager.m_DePago > 0 )
    			gameObject.SetActive(false);
			else
				gameObject.SetActive(true);			
		}
	}		
	
	public bool m_Muestra_Si_De_Pago;
}
