using UnityEngine;

/// <summary>
/// Moves its object by a speed in units per second while playing, and can make it bounce between
/// two heights. Shots, mines, loose stars, scenery and the boss's legs and flight use it.
/// A positive speed moves left (x) and down (y), with the scroll: a loose star made at the right
/// edge with speed 10 comes towards the hero, and shield elements set to -4 spread out.
/// </summary>
public class Movible : MonoBehaviour
{
	public float m_SpeedX = 0.0f;
	public float m_SpeedY = 0.0f;
	/// <summary>
	/// Makes it move on any screen, not just while playing.
	/// </summary>
	public bool m_IgnorePlayingScreen = false;

	// Bounce margins, only used once MargenDeBote has been called.
	private bool m_Bote;
	private float m_MargenMin;
	private float m_MargenMax;

	void Update ()
	{
		// Like the other movers it stands still off the play screens, so pause freezes it too.
		if( GameManager.CurrentScreen != "PlayingScreen" && GameManager.CurrentScreen != "LevelScreen" && !m_IgnorePlayingScreen )
			return;

		Vector3 pos = transform.position;
		pos.x -= m_SpeedX * Time.deltaTime;
		pos.y -= m_SpeedY * Time.deltaTime;

		// The vertical speed turns round at each margin. It only turns when heading out, so an
		// object that starts above the top margin falls into the range before bouncing.
		if( m_Bote )
		{
			if( pos.y <= m_MargenMin && m_SpeedY > 0 )
			{
				m_SpeedY = -m_SpeedY;
			}
			else if( pos.y >= m_MargenMax && m_SpeedY < 0 )
			{
				m_SpeedY = -m_SpeedY;
			}
		}

		transform.position = pos;
	}

	public void SetSpeedX( float speed )
	{
		m_SpeedX = speed;
	}

	public void SetSpeedY( float speed )
	{
		m_SpeedY = speed;
	}

	public void SetIgnorePlayingScreen( bool ignore )
	{
		m_IgnorePlayingScreen = ignore;
	}

	/// <summary>
	/// Makes the object bounce between the heights min and max.
	/// </summary>
	public void MargenDeBote( float min, float max )
	{
		m_Bote = true;
		m_MargenMin = min;
		m_MargenMax = max;
	}

	public void DestroyMovible()
	{
		Destroy( gameObject );
	}
}
