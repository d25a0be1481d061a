/*
 * Gives a character a random look at startup: for each of six sprite slots it picks one sprite
 * from that slot's list or hides the slot. Every slot repeats the same draw-then-apply pattern in
 * Start, and nothing changes afterwards.
 */
using UnityEngine;

public class CerdoRandomBgr : MonoBehaviour {
	
	public SpriteRenderer m_sombrero;
	public SpriteRenderer m_barba;
	public SpriteRenderer m_gafas;
	public SpriteRenderer m_tatu;
	public SpriteRenderer m_cara;
	public SpriteRenderer m_ropa;
	
	public Sprite[] m_ListaSombreros;
	public Sprite[] m_ListaBarbas;
	public Sprite[] m_ListaGafas;
	public Sprite[] m_ListaTatus;
	public Sprite[] m_ListaCaras;
	public Sprite[] m_ListaRopas;
	
	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the max, so idx runs from 0 to Length and the extra
		// value Length means no sprite; e.g. three hats give a 1-in-4 chance of none, and an empty
		// list always hides the slot.
		int idx = Random.Range(0,m_ListaSombreros.Length+1);
		// The draw happens even when the slot is unassigned; an unassigned slot is simply skipped.
		if (m_sombrero)
		{
			if (idx == m_ListaSombreros.Length)
			{
				m_sombrero.renderer.enabled = false;
			}else
			{
				m_sombrero.sprite = m_ListaSombreros[idx];
				m_sombrero.renderer.enabled = true;
			}
		}
		
		idx = Random.Range(0,m_ListaBarbas.Length+1);
		if (m_barba)
		{
			if (idx == m_ListaBarbas.Length)
			{
				m_barba.renderer.enabled = false;
			}else
			{
				m_barba.sprite = m_ListaBarbas[idx];
				m_barba.renderer.enabled = true;
			}
		}
		
		idx = Random.Range(0,m_ListaGafas.Length+1);
		if (m_gafas)
		{
			if (idx == m_ListaGafas.Length)
			{
				m_gafas.renderer.enabled = false;
			}else
			{
				m_gafas.sprite = m_ListaGafas[idx];
				m_gafas.renderer.enabled = true;
			}
		}
		
		idx = Random.Range(0,m_ListaTatus.Length+1);
		if (m_tatu)
		{
			if (idx == m_ListaTatus.Length)
			{
				m_tatu.renderer.enabled = false;
			}else
			{
				m_tatu.sprite = m_ListaTatus[idx];
				m_tatu.renderer.enabled = true;
			}
		}
		
		idx = Random.Range(0,m_ListaCaras.Length+1);
		if (m_cara)
		{
			if (idx == m_ListaCaras.Length)
			{
				m_cara.renderer.enabled = false;
			}else
			{
				m_cara.sprite = m_ListaCaras[idx];
				m_cara.renderer.enabled = true;
			}
		}
		
		idx = Random.Range(0,m_ListaRopas.Length+1);
		if (m_ropa)
		{
			if (idx == m_ListaRopas.Length)
			{
				m_ropa.renderer.enabled = false;
			}else
			{
				m_ropa.sprite = m_ListaRopas[idx];
				m_ropa.renderer.enabled = true;
			}
		}
	}
}
