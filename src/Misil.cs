using UnityEngine;

/// <summary>
/// Missile, on the parent of its parts "BaseMisil" and "CabezaMisil". It flies with its Movible; a
/// hammer blow sends it back the way it came, and any other touch blows it up.
/// </summary>
public class Misil : MonoBehaviour
{
	/// <summary>
	/// Speed along x once it has been hit back (Movible's speeds move left, so negative is to the right).
	/// </summary>
	public float m_VelocidadVuelta = -12.0f;

	private bool m_Devuelto;
	private bool m_Explotado;

	void Update ()
	{
		if (!m_Explotado)
			return;

		// Once blown up it goes when the explosion has played, or at once with no animator.
		Animator anim = transform.GetComponent<Animator> ();
		if (!anim)
		{
			Destroy (gameObject);
			return;
		}
		AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo (0);
		if (info.nameHash == Animator.StringToHash ("Explosion") && info.normalizedTime >= 1.0f)
		{
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Turns the missile round and sends it back to the right. Only the first blow counts.
	/// </summary>
	public void GolpeaMisil ()
	{
		if (m_Devuelto || m_Explotado)
			return;
		m_Devuelto = true;

		Movible movible = transform.GetComponent<Movible> ();
		if (movible)
		{
			movible.SetSpeedX (m_VelocidadVuelta);
			movible.SetSpeedY (0);
		}
		// Mirrored on x so the head leads the way back.
		transform.localScale = new Vector3 (-transform.localScale.x, transform.localScale.y, transform.localScale.z);
	}

	/// <summary>
	/// Stops the missile, hides its parts so they touch nothing more, and plays the explosion.
	/// </summary>
	public void Explota ()
	{
		if (m_Explotado)
			return;
		m_Explotado = true;

		Movible movible = transform.GetComponent<Movible> ();
		if (movible)
		{
			movible.SetSpeedX (0);
			movible.SetSpeedY (0);
		}

		OcultaParte ("BaseMisil");
		OcultaParte ("CabezaMisil");

		Animator anim = transform.GetComponent<Animator> ();
		if (anim)
		{
			anim.Play ("Explosion", 0, 0);
		}

		if (GameManager.m_soundEnable)
		{
			AudioSource[] audios = transform.GetComponents<AudioSource> ();
			if (audios.Length > 0)
			{
				if (audios [0].isPlaying)
				{
					audios [0].Stop ();
				}
				audios [0].Play ();
			}
		}
	}

	private void OcultaParte (string nombre)
	{
		Transform parte = transform.FindChild (nombre);
		if (!parte)
			return;
		if (parte.renderer)
		{
			parte.renderer.enabled = false;
		}
		BoxCollider2D box = parte.GetComponent<BoxCollider2D> ();
		if (box)
		{
			box.enabled = false;
		}
	}
}
