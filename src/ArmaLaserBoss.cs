/*
 * Swings a boss laser arm about its local z axis. When Dispara fires the KameBoss beam, Update
 * lowers the angle from m_InitAngle toward m_FinishAngle while the beam stays active. After the
 * shot it climbs back up and then picks up the beam's shooting state again. Pause and Continue
 * freeze and resume both the sweep and the beam's Animator.
 */
using UnityEngine;

public class ArmaLaserBoss : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		if( m_Laser )
		   m_Laser.EndKame();
		
		// Init angles
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y,
		                                         m_InitAngle);		
	}
	
	// Update is called once per frame
	void Update () {

		if( m_Paused )
		{
				// While paused, the beam animation is frozen and the rest of Update is skipped, so
				// the arm holds its angle.
				m_Laser.GetComponent<Animator>().speed = 0;
				
		     return;
		}
		else
		{
				m_Laser.GetComponent<Animator>().speed = 1;
		}
		
		// The arm only moves on the playing screen, although the pause check above still runs on
		// every screen.
		if( GameManager.CurrentScreen != "PlayingScreen")
		    return;


		
		float localAngle = transform.localEulerAngles.z;

		// Sweep down at 0.2 degrees per frame: going from 45 to 14 takes about 155 frames.
		if(m_Laser.isActiveKame() && m_Shooting )
		{
   		  if( localAngle > m_FinishAngle && m_Laser.isActiveKame() )
		   localAngle -= m_VelAngular;						
		}
		else
		if( localAngle < m_InitAngle )
		  localAngle += m_VelAngular;	
		else
		{
		  // When the return climb reaches or passes 45, the angle snaps to exactly 45 and
		  // m_Shooting is read again from the beam.
		  localAngle = m_InitAngle;
		  m_Shooting = m_Laser.IsShooting();
		}
		  
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y,
		                                         localAngle);			  
	}
	
	
	public KameBoss m_Laser;
	private bool m_Shooting;
	private bool m_Paused;
	private float m_InitAngle = 45f;
	private float m_FinishAngle = 14f;
	private float m_VelAngular = 0.2f;

	public void Dispara()
	{
		// Fires only when neither the arm nor the beam is already shooting. It restarts the first
		// AudioSource, so one must be attached.
		if( m_Shooting == false && m_Laser.IsShooting() == false)
		{
			m_Shooting = true;
			m_Laser.ShootKame();
			if( GameManager.m_soundEnable )
			{
		        AudioSource[] audios = transform.GetComponents<AudioSource>();
		        
		        if( audios[0].isPlaying )
		          audios[0].Stop();
		          
			    audios[0].Play();
			}
		}
	}
	
	public bool IsShooting()
	{
		return m_Shooting;
	}
	
	public void Pause()
	{
        if( m_Paused == false )
        {
      	  Debug.Log("Pause Laser weapon!!");
	  	  m_Paused = true;	
	  	}
	}

	public void Continue()
	{
		m_Paused = false;
	}
	
}
