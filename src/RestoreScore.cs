/*
 * While its renderer is visible, copies the current score, the restore price and the diamond count
 * from GameManager into the displays, and shows the accept button only when the player can pay.
 */
using UnityEngine;
public class RestoreScore : MonoBehaviour {

	public DrawCounter m_Score;
	public TextMesh m_Price;
	public TextMesh m_Diamantes;
	
	public GameObject m_BotonAcceptar;
	
	void Update ()
	{
		// Nothing is refreshed while hidden, so all values catch up on the first visible frame.
		if( renderer.enabled )
		{
			if( m_Score && m_Score.GetValue() != GameManager.m_CurScorePublic )
			{
				m_Score.SetValue(GameManager.m_CurScorePublic);
			}
			
			if( m_Price && m_Price.text != GameManager.m_RestoreScorePricePublic.ToString() )
			{
				m_Price.text = GameManager.m_RestoreScorePricePublic.ToString();
			}
			
			if( m_Diamantes && m_Diamantes.text != GameManager.m_contadorDiamonts.ToString() )
			{
				m_Diamantes.text = GameManager.m_contadorDiamonts.ToString();
			}
			
			if(m_BotonAcceptar)
			{
				// A price of 5 with 4 diamonds hides the button, and equal amounts show it.
				if( GameManager.m_RestoreScorePricePublic > GameManager.m_contadorDiamonts )
				{
					m_BotonAcceptar.SetActive(false);
				}
				else
				{
					m_BotonAcceptar.SetActive(true);
				}
			}
		}
	}
}
