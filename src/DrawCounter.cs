/*
 * Draws a value from 0 to 9999 on four digit components, blanking unused leading positions with
 * SetNull. It plays the first AudioSource, when sound is enabled, each time the value shown
 * changes.
 */
using UnityEngine;

public class DrawCounter : MonoBehaviour {

	public number unidades;
	public number decenas;
	public number centenas;
	public number millares;
	
	private int curValue;
	
	void Start()
	{
		// Starting at -1 makes the first SetValue with any value of 0 or more redraw.
		curValue = -1;
	}
	
	public int GetValue()
	{
		return curValue;
	}
	
	public void SetValue( int value )
	{
		if(Mathf.Min(value, 9999) != curValue)
		{
			// Values over 9999 show as 9999 (and redraw only once); negative values fall into the
			// one-digit branch.
			if(value > 9999) // Máximo 9999
			{
				curValue = 9999;	
			}
			else
			{
				curValue = value;
			}
			
			// The three- and four-digit branches strip leading digits off curValue while peeling
			// them. For 1234 this goes 1, then 234 gives 2, then 34 gives 3 and 4. The value is
			// saved here and restored afterwards.
			int shownValue = curValue;
		
			if(curValue < 10)
			{
				unidades.SetValue((short)(curValue));
				decenas.SetNull();
				centenas.SetNull();
				millares.SetNull();
			}
			else if(curValue < 100)
			{
				int digit = curValue/10;
				decenas.SetValue((short)(digit));
				
				digit = curValue-(digit*10);
				unidades.SetValue((short)(digit));
				
				centenas.SetNull();
				millares.SetNull();
			}
			else if(curValue < 1000)
			{
				int digit = curValue/100;
				centenas.SetValue((short)(digit));
				
				curValue = curValue-(digit*100);
				digit = curValue/10;
				decenas.SetValue((short)(digit));
				
				digit = curValue-(digit*10);
				unidades.SetValue((short)(digit));	
				
				millares.SetNull();
			}
			else if(curValue < 10000)
			{
				int digit = curValue/1000;
				millares.SetValue((short)(digit));
				
				curValue = curValue-(digit*1000);
				digit = curValue/100;
				centenas.SetValue((short)(digit));
				curValue = curValue-(digit*100);
				
				digit = curValue/10;
				decenas.SetValue((short)(digit));
				
				digit = curValue-(digit*10);
				unidades.SetValue((short)(digit));
			}
			
			// Restoring the full value keeps GetValue and the next change check correct.
			curValue = shownValue;
			
			PlayEffect();
		}
	}
	
	private void PlayEffect()
	{
		if(GameManager.m_soundEnable)
		{
			AudioSource[] sound = transform.GetComponents<AudioSource>();
		
			if(sound.Length > 0 )
			{
				if(sound[0].isPlaying)
				{
					sound[0].Stop();
				}
				
				sound[0].Play();
			}
		}
	}
}
