/*
 * Acts as a sprite toggle button. A click flips SwitchOn and writes the object's name to
 * PlayerPrefs "LastButtonPressed" for other code to read. When estados is above 2, the click
 * cycles through moreSprites instead of showing the on/off sprites. SetOn and SetOption change
 * state from code without posting a press. Update copies the parent renderer's visibility.
 */
using UnityEngine;

public class switchButton : MonoBehaviour {

  public Sprite  SpriteSwitchOn;
  public Sprite  SpriteSwitchOff;
  
  public Sprite[] moreSprites;
  
  private int m_CurState;

	private bool SwitchOn = true;
	
	public string screen_name = string.Empty;
	
	public int  estados = 2;

  public bool IsOn()
  {
    return SwitchOn;
  }
  
  public void SetOn( bool on )
  {
    SwitchOn = on;
    
    if (SwitchOn)
    {
      transform.GetComponent<SpriteRenderer>().sprite = SpriteSwitchOn;
    }
    else
    {
      transform.GetComponent<SpriteRenderer>().sprite = SpriteSwitchOff;
    }
  }
  
  /// <summary>
  /// state must be a valid index into moreSprites.
  /// </summary>
  public void SetOption(int state)
  {
  	m_CurState = state;
	transform.GetComponent<SpriteRenderer>().sprite = moreSprites[m_CurState];
  }
  
	// Update is called once per frame
	void Update () {

		// The parent's enabled flag is copied only when the parent has a renderer; otherwise this
		// renderer keeps its current state.
		if( transform.parent.renderer )
		{
			renderer.enabled = transform.parent.renderer.enabled;
		}
	}
	
	void OnMouseDown()
    {
      // SwitchOn flips even in multi-state mode, where it no longer picks the sprite.
      SwitchOn = !SwitchOn;
        
      if (GameManager.DebugLevel > 1)
        Debug.Log("Switch " + transform.name + " " + SwitchOn);

      // Set LastButtonPressed según este switch
      PlayerPrefs.SetString("LastButtonPressed", transform.name);

			if( estados > 2 )
			{
				// With estados 3 the state cycles 0, 1, 2, 0, so moreSprites needs at least
				// estados entries.
				m_CurState = ( m_CurState + 1 ) % estados;
				transform.GetComponent<SpriteRenderer>().sprite = moreSprites[m_CurState];
			}
			else
	      if (SwitchOn)
	      {
	        transform.GetComponent<SpriteRenderer>().sprite = SpriteSwitchOn;
	      }
	      else
	      {
	        transform.GetComponent<SpriteRenderer>().sprite = SpriteSwitchOff;
	      }
    }
    
    /// <summary>
    /// Returns the multi-state index set by clicks or SetOption, not the on/off flag.
    /// </summary>
    public int GetSwitch()
    {
		return m_CurState;
	}
		

}
