using UnityEngine;

/// <summary>
/// The hero's speech bubble. GameManager keeps it beside the hero, sets the phrase of a level
/// script message and hides it when the hero is hit. It starts hidden.
/// </summary>
public class PigMessage : MonoBehaviour
{
	private bool m_Visible;

	void Awake ()
	{
		SetVisible (false);
	}

	/// <summary>
	/// Writes the phrase into the TextMesh on this object or on one of its children.
	/// </summary>
	public void SetText (string text)
	{
		TextMesh mesh = BuscaTexto (transform);
		if (mesh)
		{
			mesh.text = text;
		}
	}

	/// <summary>
	/// Shows or hides the bubble and its text, through every renderer below it.
	/// </summary>
	public void SetVisible (bool visible)
	{
		m_Visible = visible;
		MuestraRenderers (transform, visible);
	}

	public bool IsVisible ()
	{
		return m_Visible;
	}

	private TextMesh BuscaTexto (Transform t)
	{
		TextMesh mesh = t.GetComponent<TextMesh> ();
		if (mesh)
		{
			return mesh;
		}
		foreach (Transform child in t)
		{
			mesh = BuscaTexto (child);
			if (mesh)
			{
				return mesh;
			}
		}
		return null;
	}

	private void MuestraRenderers (Transform t, bool visible)
	{
		if (t.renderer)
		{
			t.renderer.enabled = visible;
		}
		foreach (Transform child in t)
		{
			MuestraRenderers (child, visible);
		}
	}
}
