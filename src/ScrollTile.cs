/*
 * Scrolls the material's texture sideways on the listed screens, at a speed scaled by
 * GameManager.m_SpeedMultiplier, and holds it still while PlayerControlador.m_hit is set.
 */
using UnityEngine;

public class ScrollTile : MonoBehaviour
{
	public bool m_IgnoreScreen = false;
	public float scrollSpeed = 0.3f;
	private float offset;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		if( GameManager.CurrentScreen == "PlayingScreen" || GameManager.CurrentScreen == "LevelScreen" || GameManager.CurrentScreen == "CreditsScreen" || m_IgnoreScreen )
		{
			float scrollSpeed = this.scrollSpeed * GameManager.m_SpeedMultiplier;
			
			if( !PlayerControlador.m_hit )
			{
				// The offset comes from total elapsed time wrapped into 0 to 1, not from a running
				// sum.
				offset = Time.time * scrollSpeed;
				offset = offset % 1.0f;
				renderer.material.mainTextureOffset = new Vector2 (offset, 0.0f);
			}
		}
	}
}
