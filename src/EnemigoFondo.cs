/*
 * Background enemy that ResetY sends into one of four random routines. Three routines fly a path
 * on animator layer 1; the fourth falls until y = 4.5, explodes and stays there. Each LateUpdate
 * adds m_PosOffset to the position, and while m_Dispara is set the enemy fires every 1.3 s,
 * deleting shots past x = -6.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemigoFondo : MonoBehaviour 

{

	int 				m_CurAnim;
	float				curTime;

	public bool 		m_Dispara;
	public GameObject	m_Disparo;
	Vector3 			m_PosOffset =new Vector3(0,0,0);
	Vector3 			m_InitPos = new Vector3(0,0,0);
	Vector3 			m_LimitSuelo = new Vector3(0,4.5f,0);
	List<GameObject> 	m_ListaDisparos 	= new List<GameObject> ();


	// Use this for initialization
	void Start () {
		if (m_Disparo) {
			// Set on the prefab reference that every shot is spawned from.
			m_Disparo.GetComponent<Movible> ().SetIgnorePlayingScreen (true);
		}
		m_InitPos = transform.position;
		ResetY ();
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		bool recienExplotado = false;
		transform.position += m_PosOffset;
		if(m_CurAnim == 3)
		{
			if(transform.position.y < m_LimitSuelo.y)
			{
				transform.position = new Vector3(transform.position.x ,m_LimitSuelo.y, transform.position.z);
				GetComponent<Animator>().Play("Explosion",0);
				// From here m_PosOffset stores the pinned position, not a velocity.
				m_PosOffset = transform.position;
				m_CurAnim = -1;
				recienExplotado = true;
			}
		}
		else if(m_CurAnim == -1)
		{
			transform.position = m_PosOffset;
		}
		if (!recienExplotado && m_Disparo && m_Dispara) {

			curTime += Time.deltaTime;
			if(curTime > 1.3f)
			{
				curTime = 0;
				m_ListaDisparos.Add ((GameObject)Instantiate (this.m_Disparo, transform.position, Quaternion.identity));
			}
		}

		for (int i=m_ListaDisparos.Count-1; i>=0; i--) {
			if(m_ListaDisparos[i].transform.position.x < -6.0f){
				DestroyImmediate(m_ListaDisparos[i]);
				m_ListaDisparos.RemoveAt(i);
			}
		}
	}

	public void ResetY()
	{
		transform.position = m_InitPos;
		curTime = 0;
		// Range(0,4) gives 0 to 3; 3 is the falling routine that LateUpdate watches for.
		m_CurAnim = Random.Range(0,4);
		switch(m_CurAnim)
		{
		case 0:
			GetComponent<Animator>().Play("ovniSolo",0);
			GetComponent<Animator>().Play("movement_1",1);
			break;
		case 1:
			GetComponent<Animator>().Play("ovniSolo",0);
			GetComponent<Animator>().Play("movement_2",1);
			break;
		case 2:
			GetComponent<Animator>().Play("ovniSolo",0);
			GetComponent<Animator>().Play("movement_3",1);
			break;
		default:
			GetComponent<Animator>().Play("EnemigoMuerte",0);
			GetComponent<Animator>().Play("movement_4",1);
			break;
		}
		// Animation speed runs from 1.0 to 1.4 in steps of 0.1.
		GetComponent<Animator>().speed = Random.Range(10, 15) / 10.0f;

		m_PosOffset.x = 0;
		// Integer from -4 to 3, added to the position on every LateUpdate until the explosion.
		m_PosOffset.y = Random.Range(-4, 4);
		m_PosOffset.z = 0;
	}

}
