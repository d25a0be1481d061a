/*
 * Shows the icon only while its parent's renderer is visible, and whenever m_Switch changes state
 * it swaps between the on and off sprites and plays the matching animator state.
 */
using UnityEngine;

public class SwitchImg : MonoBehaviour {
	
	public switchButton m_Switch;
	public Sprite	m_spriteOn;
	public Sprite	m_spriteOff;
	
	Renderer	m_renderParent;
	
	/// <summary>
	/// Starts as true, so if the switch starts on, the sprite set in the scene stays until the
	/// first change.
	/// </summary>
	bool		m_isOn = true;
	
	Animator	m_Animator;
	
	void Start ()
	{
		m_renderParent = transform.parent.GetComponent<Renderer>();
		m_Animator = transform.GetComponent<Animator>();
	}
	
	
	void Update () {
		if(!m_renderParent.enabled)
		{
			renderer.enabled = false;
			return;
		}
		
		renderer.enabled = true;
		
		if( m_Switch.IsOn() != m_isOn )
		{
			m_isOn = m_Switch.IsOn();
			
			if( m_isOn )
			{
				(transform.GetComponent("SpriteRenderer") as SpriteRenderer).sprite = m_spriteOn;
				if(m_Animator)
					m_Animator.Play("pic_sound_on");
			}
			else
			{
				(transform.GetComponent("SpriteRenderer") as SpriteRenderer).sprite = m_spriteOff;
				if(m_Animator)
					m_Animator.Play("pic_sound_off");
			}
		}
	}
}
