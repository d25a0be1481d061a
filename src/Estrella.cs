/*
 * Star pickup that destroys itself once it leaves x -8..8 or y 0..18. While the current player is
 * PIPISTRELLO and the star is untouched, it moves 0.06 per frame toward the player's height. After
 * StarTouched it flies to m_posDestino and is destroyed on reaching that height; ObjetoDestruido
 * lets callers poll for this.
 */
using UnityEngine;

public class Estrella : MonoBehaviour 
{
	private bool 		m_touched;
	private GameObject 	m_player;
	private Vector3		m_vectorMov;
	private Vector3 	m_posDestino = new Vector3(1.4f,16.3f,-5);
	private bool		m_ObjetoDestruido;

	float m_Fuerza = 0.06f;
	
	// Update is called once per frame
	void Update () {
		if(EstaFuera(this.transform.position))
		{
			m_ObjetoDestruido = true;
			DestroyImmediate(this.gameObject);
			return;
		}

		if (m_player && GameManager.m_curPlayer == (int)GameManager.pig.PIPISTRELLO && m_touched == false && this.gameObject) {
			if(this.transform.position.y > m_player.transform.position.y)
			{
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - m_Fuerza, this.transform.position.z);
			}
			else if(this.transform.position.y < m_player.transform.position.y)
			{
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + m_Fuerza, this.transform.position.z);
			}
		}


		if (m_touched && this.gameObject) {
			this.transform.position += m_vectorMov;
			if(this.transform.position.y >= m_posDestino.y)
			{
				Debug.Log("-------Estrella destruida 2----------");
				m_ObjetoDestruido = true;
				DestroyImmediate(this.gameObject);

			}
		}
	}

	private void DestroyStar()
	{
		Debug.Log("-------Estrella destruida----------");
		m_ObjetoDestruido = true;
		Destroy(this.gameObject);
	}

	public void StarTouched()
	{
		// Stops further collisions while the star is flying.
		transform.GetComponent<BoxCollider2D>().enabled = false;				
		m_touched = true;
		// One thirtieth of the path per frame, so the target is reached in about 30 frames; for
		// example, from (0,10,-5) the step is about (0.047, 0.21, 0).
		m_vectorMov = (m_posDestino - this.transform.position) / 30;
	}	

	public void SetPlayer(GameObject player)
	{
		m_player = player;
	}

	public bool ObjetoDestruido()
	{
		return m_ObjetoDestruido;
	}

	private bool EstaFuera(Vector3 pos)
	{
		if(pos.x > 8)return true;
		if(pos.x < -8)return true;
		if(pos.y > 18)return true;
		if(pos.y < 0)return true;
		return false;
	}
}
