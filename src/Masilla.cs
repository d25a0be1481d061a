using UnityEngine;

/// <summary>
/// Body of the ovni enemies and of the final boss (tag "Masilla"). It takes hits until its life runs
/// out, then plays its death and counts as destroyed once that has played.
/// </summary>
public class Masilla : MonoBehaviour
{
	public float	m_vida = 100.0f;

	bool			m_Tocado;
	float			m_curTime;
	bool			m_Muerto;
	bool			m_Destruido;
	float			m_LastAnimSpeed = 1;

	void Update ()
	{
		Animator anim = transform.GetComponent<Animator> ();

		// Off the playing screen the animation and the timers stand still, as in Enemigo.
		if (GameManager.CurrentScreen != "PlayingScreen")
		{
			if (anim)
			{
				if (anim.speed != 0)
				{
					m_LastAnimSpeed = anim.speed;
				}
				anim.speed = 0;
			}
			return;
		}
		if (anim)
		{
			anim.speed = m_LastAnimSpeed;
		}

		if (m_Tocado)
		{
			m_curTime += Time.deltaTime;
			// Hits are ignored for 0.7 seconds after a hit lands.
			if (m_curTime > 0.7f)
			{
				m_curTime = 0;
				m_Tocado = false;
			}
		}

		// Destroyed once the death animation has played to its end; with no animator, at once.
		if (m_Muerto && !m_Destruido)
		{
			if (!anim)
			{
				m_Destruido = true;
			}
			else
			{
				AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo (0);
				if (info.nameHash == Animator.StringToHash ("EnemigoMuerte") && info.normalizedTime >= 1.0f)
				{
					m_Destruido = true;
				}
			}
		}
	}

	/// <summary>
	/// Returns true when this hit leaves it with no life, so each death is counted once.
	/// </summary>
	public bool HitSimple (float damage)
	{
		if (m_vida <= 0)
		{
			return false;
		}
		if (m_Tocado == false)
		{
			Animator anim = transform.GetComponent<Animator> ();
			if (anim)
			{
				anim.Play ("hit_simple");
			}
			m_curTime = 0;
			m_Tocado = true;
			m_vida -= damage;
		}
		if (m_vida <= 0)
		{
			m_Muerto = true;
			Animator anim = transform.GetComponent<Animator> ();
			if (anim)
			{
				anim.Play ("EnemigoMuerte", 0, 0);
			}
			return true;
		}
		return false;
	}

	public float GetVida ()
	{
		return m_vida;
	}

	public bool EstaTocado ()
	{
		return m_Tocado;
	}

	public bool EstaDestruido ()
	{
		return m_Destruido;
	}
}
