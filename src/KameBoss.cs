using UnityEngine;

/// <summary>
/// The final boss's laser, fired by ArmaLaserBoss. A shot plays the "KameBoss" animation; the beam,
/// the child "traza_magia", shows and hurts only in the middle of it, and the shot ends when the
/// animation has played. ArmaLaserBoss pauses it by stopping this object's Animator.
/// </summary>
public class KameBoss : MonoBehaviour
{
	/// <summary>
	/// Part of the shot, in normalized animation time, during which the beam is on; before it the
	/// laser charges, after it the beam fades.
	/// </summary>
	public float m_InicioRayo = 0.2f;
	public float m_FinRayo = 0.9f;

	private bool m_Shooting;
	private bool m_RayoActivo;
	private Transform m_Traza;

	void Awake ()
	{
		m_Traza = transform.FindChild ("traza_magia");
		MuestraRayo (false);
	}

	void Update ()
	{
		if (!m_Shooting)
			return;

		// A stopped Animator (speed 0) holds the time, so a paused shot waits where it is.
		AnimatorStateInfo info = GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0);
		if (info.normalizedTime >= 1.0f)
		{
			EndKame ();
			return;
		}
		bool rayo = info.normalizedTime >= m_InicioRayo && info.normalizedTime < m_FinRayo;
		if (rayo != m_RayoActivo)
		{
			MuestraRayo (rayo);
		}
	}

	public void ShootKame ()
	{
		m_Shooting = true;
		if (renderer)
		{
			renderer.enabled = true;
		}
		GetComponent<Animator> ().Play ("KameBoss", 0, 0);
		MuestraRayo (false);
	}

	/// <summary>
	/// True from ShootKame until the shot has played.
	/// </summary>
	public bool IsShooting ()
	{
		return m_Shooting;
	}

	/// <summary>
	/// True while the beam is on.
	/// </summary>
	public bool isActiveKame ()
	{
		return m_Shooting && m_RayoActivo;
	}

	/// <summary>
	/// Ends the shot and hides the laser.
	/// </summary>
	public void EndKame ()
	{
		m_Shooting = false;
		MuestraRayo (false);
		if (renderer)
		{
			renderer.enabled = false;
		}
	}

	/// <summary>
	/// The beam's collider goes on and off with it, so the hero in its path is touched when it
	/// comes on; PlayerControlador also ignores an invisible trace.
	/// </summary>
	private void MuestraRayo (bool activo)
	{
		m_RayoActivo = activo;
		if (!m_Traza)
			return;
		if (m_Traza.renderer)
		{
			m_Traza.renderer.enabled = activo;
		}
		BoxCollider2D box = m_Traza.GetComponent<BoxCollider2D> ();
		if (box)
		{
			box.enabled = activo;
		}
	}
}
