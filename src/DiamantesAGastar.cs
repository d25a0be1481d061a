/*
 * Copies GameManager.m_DiamantesAGastar into the attached TextMesh each frame, and assigns the
 * text only when the string differs.
 */
using UnityEngine;

public class DiamantesAGastar : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

		if( GetComponent<TextMesh>() )
		{
		  TextMesh textmesh = GetComponent<TextMesh>();
		  
		  if( textmesh.text != GameManager.m_DiamantesAGastar.ToString() )
		     textmesh.text = GameManager.m_DiamantesAGastar.ToString();
		}
	}
}
