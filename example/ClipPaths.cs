// Part of the start's scene data, not of the game: the motion of an Animator's path clips, as the
// clips would key the object's position. Over a path the object goes from where it came in to the
// path's far point, reached at the middle of the clip, and back; nothing moves it while the path's
// layer has no weight (an enemy's death plays alone).
using System.Collections.Generic;
using UnityEngine;

public class ClipPaths : MonoBehaviour
{
	public int m_Layer;
	public List<string> m_Paths = new List<string>();
	public List<Vector3> m_Far = new List<Vector3>();

	Vector3 m_Home;

	/// <summary>The state `path` on `layer` takes the object `far` from where it came in, and back.</summary>
	public static void Add(Animator anim, int layer, string path, Vector3 far)
	{
		ClipPaths paths = anim.GetComponent<ClipPaths>();
		if (paths == null)
			paths = anim.gameObject.AddComponent<ClipPaths>();
		paths.m_Layer = layer;
		paths.m_Paths.Add(path);
		paths.m_Far.Add(far);
	}

	void Start()
	{
		m_Home = transform.position;
	}

	void LateUpdate()
	{
		Animator anim = GetComponent<Animator>();
		if (anim.GetLayerWeight(m_Layer) == 0)
			return;
		AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(m_Layer);
		for (int i = 0; i < m_Paths.Count; i++)
		{
			if (info.nameHash == Animator.StringToHash(m_Paths[i]))
				transform.position = m_Home + m_Far[i] * Mathf.Sin(Mathf.PI * (info.normalizedTime % 1f));
		}
	}
}
