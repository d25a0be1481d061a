/*
 * Spins the object about its z axis at m_velocidadGiro degrees per second while on PlayingScreen,
 * or on any screen when m_IgnoraPantalla is set, and starts its first AudioSource at Start if
 * sound is enabled.
 */
using UnityEngine;

public class RotacionContinuaJugando : MonoBehaviour
{
	public bool m_IgnoraPantalla = false;
	public float m_velocidadGiro = 3.0f;
	private float m_curAngle;
	
	void Start () {
		if(GameManager.m_soundEnable)
		{
			AudioSource[] audioSources = transform.GetComponents<AudioSource> ();
			if (audioSources.Length > 0) {
			 	if (!audioSources [0].isPlaying) {
					audioSources [0].Play ();
				}
			}	
		}
	}
	
	void Update ()
	{
		if( GameManager.CurrentScreen == "PlayingScreen" || m_IgnoraPantalla )
		{
			m_curAngle = transform.eulerAngles.z + Time.deltaTime * m_velocidadGiro; 	
			
			// For example, z of 359 plus a 1.5-degree step gives 360.5, which wraps to 0.5.
			if( m_curAngle > 360 )
			{
				m_curAngle -= 360;
			}
			
			transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,m_curAngle);
		}
	}
}
