/*
 * Fades the alpha of a SpriteRenderer's material, or else a TextMesh's, back and forth between
 * m_MinAlpha and m_MaxAlpha at m_speedMultiplier units per second. The colour is always written as
 * white.
 */
using UnityEngine;

public class alpha_oscilation : MonoBehaviour
{
	public float m_MinAlpha = 0.0f;
	public float m_MaxAlpha = 1.0f;
	/// <summary>
	/// A negative value means the fade starts at m_MaxAlpha.
	/// </summary>
	public float m_InitValue = -1.0f;
	public float m_speedMultiplier = 1.0f;
	/// <summary>
	/// The direction of the fade, +1 or -1, shared by both branches of Update.
	/// </summary>
	private float m_Sentido = 1.0f;

	void Start () {
		
		if( m_InitValue < 0 )
		{
			m_InitValue = m_MaxAlpha;
		}
		
		if( transform.GetComponent(typeof(SpriteRenderer)) )
		{
			renderer.material.color = new Color( 1.0f, 1.0f, 1.0f, m_InitValue);
		}
		else if( transform.GetComponent(typeof(TextMesh)) )
		{ 
			GetComponent<TextMesh>().renderer.material.color = new Color( 1.0f, 1.0f, 1.0f, m_InitValue);
		}
	}
	
	void Update () {
		if( transform.GetComponent(typeof(SpriteRenderer)) && renderer.enabled )
		{
			float curAlpha = renderer.material.color.a;
			
			curAlpha += Time.deltaTime * m_speedMultiplier * m_Sentido;
			
			// On crossing a bound, the direction flips and alpha is clamped to that bound. With
			// bounds 0 and 1 and speed 1, one full fade down and back up takes two seconds.
			if( curAlpha > m_MaxAlpha || curAlpha < m_MinAlpha )
			{
				m_Sentido *=-1;
				if( curAlpha > m_MaxAlpha ) curAlpha = m_MaxAlpha;
				else curAlpha = m_MinAlpha;
			}
			
			renderer.material.color = new Color( 1.0f, 1.0f, 1.0f, curAlpha);
		}
		
		if( transform.GetComponent(typeof(TextMesh)) && GetComponent<TextMesh>().renderer.enabled )
		{
			float curAlpha = GetComponent<TextMesh>().renderer.material.color.a;
			
			curAlpha += Time.deltaTime * m_speedMultiplier * m_Sentido;
			
			if( curAlpha > m_MaxAlpha || curAlpha < m_MinAlpha )
			{
				m_Sentido *=-1;
				if( curAlpha > m_MaxAlpha ) curAlpha = m_MaxAlpha;
				else curAlpha = m_MinAlpha;
			}
			
			GetComponent<TextMesh>().renderer.material.color = new Color( 1.0f, 1.0f, 1.0f, curAlpha);
		}
		
	}
}
