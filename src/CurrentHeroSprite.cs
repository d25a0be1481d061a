/*
 * Keeps this object's sprite in step with GameManager.m_curPlayer. It uses heroes[index] when the
 * index is in range and heroes[0] otherwise, and acts only when the index differs from the cached
 * curHero, which starts at 0.
 */
using UnityEngine;

public class CurrentHeroSprite : MonoBehaviour {
	
	public	Sprite[]	heroes;
	
	private int			curHero;

	// Update is called once per frame
	void Update () 
	{
		if(GameManager.m_curPlayer != curHero)
		{
			if(heroes.Length > GameManager.m_curPlayer && GameManager.m_curPlayer >= 0 ) // limite
			{				
				curHero = GameManager.m_curPlayer;
				transform.GetComponent<SpriteRenderer>().sprite = heroes[curHero];
			}
			else
			{
				curHero = GameManager.m_curPlayer;
				transform.GetComponent<SpriteRenderer>().sprite = heroes[0];
			}
		}
	}
}
