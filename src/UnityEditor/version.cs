using UnityEngine;

namespace UnityEditor
{
public class version : MonoBehaviour {

	public TextMesh m_version;

	private float m_curTime;
	private float m_SumFrames;
	private float m_times;

	// Update is called once per frame
	void Update () {

		// Appends the m_DePago value to the version text, e.g. "Ver:  1.49_0".
		m_version.text = "Ver:  1.49_" + GameManager.m_DePago.ToString();
	}
}
}
