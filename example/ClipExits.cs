// Part of the start's scene data, not of the game: the exit transitions of an Animator's states,
// as a clip that does not loop hands over to the next state when it ends. The scene attaches it
// with an animation event "ExitTime" at the end of each such state (the engine stand-in's states
// otherwise play on as loops and fire their events again each loop).
using System.Collections.Generic;
using UnityEngine;

public class ClipExits : MonoBehaviour
{
	public List<string> m_From = new List<string>();
	public List<string> m_To = new List<string>();

	/// <summary>The state `from` goes on to `to` when it has played once.</summary>
	public static void Add(Animator anim, string from, string to, float seconds = 1f)
	{
		ClipExits exits = anim.GetComponent<ClipExits>();
		if (exits == null)
			exits = anim.gameObject.AddComponent<ClipExits>();
		exits.m_From.Add(from);
		exits.m_To.Add(to);
		anim.SetLength(from, seconds);
		anim.AddEvent(from, 1f, "ExitTime");
	}

	void ExitTime()
	{
		Animator anim = GetComponent<Animator>();
		AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
		for (int i = 0; i < m_From.Count; i++)
		{
			if (info.nameHash == Animator.StringToHash(m_From[i]))
			{
				anim.Play(m_To[i], 0, 0);
				return;
			}
		}
	}
}
