/*
 * Moves and scales the object along a chain of five stations, a to e, each with a local position
 * and a scale. While GameManager.CurrentScreen equals MainScreen, Update takes one step toward the
 * station whose screen name matches CurrentSecondScreen, or drifts back from b, c or d when none
 * matches. next and prev each start a single linear step, and Update advances it. On any other
 * screen, the object snaps back to the m_letraOrigen station on every frame.
 */
using UnityEngine;

public class ZMove : MonoBehaviour {
	
	public Vector3  pointA;
	public Vector3  pointB;
	public Vector3 	pointC;  
	public Vector3	pointD;		
	public Vector3  pointE;	
	public Vector3  scaleA;
	public Vector3  scaleB;
	public Vector3 	scaleC;  
	public Vector3	scaleD;		
	public Vector3  scaleE;
	public string 	MainScreen = string.Empty;
	public string	Screen_name_B = string.Empty;
	public string	Screen_name_C = string.Empty;		
	public string	Screen_name_D = string.Empty;
	public float m_speed = 1.0f;
	public bool	m_HideInPosA_E = true;
	/// <summary>
	/// Only the first character is used, and a letter outside a to e leaves the transform where it
	/// is.
	/// </summary>
	public string m_letraOrigen = "e";
	
	private bool moving;
	private float _progress;
	private Vector3 pointOrig, pointDest;
	private Vector3	scaleOrig, scaleDest;	
	
	
	
	/// <summary>
	/// The station the object rests at; it changes only when a move finishes.
	/// </summary>
	private char curPos = 'a';	
	/// <summary>
	/// The station the running move ends at; it is copied into curPos when _progress reaches 1.
	/// </summary>
	private char nextPos = 'a';
	
	void Awake()
	{
		curPos = m_letraOrigen[0];
		
		switch(curPos)
		{
			case 'a':
				transform.localPosition = pointA;
				transform.localScale = scaleA;
				break;
			case 'b':
				transform.localPosition = pointB;
				transform.localScale = scaleB;
				break;
			case 'c':
				transform.localPosition = pointC;
				transform.localScale = scaleC;
				break;
			case 'd':
				transform.localPosition = pointD;
				transform.localScale = scaleD;
				break;
			case 'e':
				transform.localPosition = pointE;
				transform.localScale = scaleE;
				break;
		}
		nextPos = 'a';
	}
	
	void Update () {
	
		// No new step is chosen while a move runs, so a trip across several stations goes one
		// station per move.
		if(moving)
		{			
			// _progress runs from 0 to 1 across a move. With m_speed 2 a move lasts half a
			// second.
			_progress += Time.deltaTime * m_speed;
			// Any overshoot is dropped by snapping exactly onto the destination.
			if(_progress >= 1)
			{
				curPos = nextPos;
				transform.localPosition = pointDest;
				transform.localScale = scaleDest;
				moving = false;
			}
			else
			{
				transform.localPosition = Vector3.Lerp(pointOrig, pointDest, _progress);
				transform.localScale = Vector3.Lerp(scaleOrig, scaleDest, _progress);
			}
		}
		else
		{
			if( MainScreen == GameManager.CurrentScreen )
			{
				// For example, from a with CurrentSecondScreen equal to Screen_name_D, the object
				// steps from a to b, b to c and c to d, then stays at d, because d only moves back
				// for the B or C names.
				if( Screen_name_B == GameManager.CurrentSecondScreen || Screen_name_C == GameManager.CurrentSecondScreen|| Screen_name_D == GameManager.CurrentSecondScreen )
				{
					switch(curPos)
					{
						case 'a':
							next();
							break;
						case 'b':
							if( Screen_name_C == GameManager.CurrentSecondScreen || Screen_name_D == GameManager.CurrentSecondScreen )
							{
								next();
							}
							break;
						case 'c':
							if( Screen_name_D == GameManager.CurrentSecondScreen )
							{
								next();
							}
							else if( Screen_name_B == GameManager.CurrentSecondScreen )
							{
								prev();
							}
							break;
						case 'd':
							if( Screen_name_C == GameManager.CurrentSecondScreen || Screen_name_B == GameManager.CurrentSecondScreen )
							{
								prev();
							}
							break;
						case 'e':
							prev();
							break;
					}
				}
				else
				{
					// With no matching second screen, b and c step back toward a and d steps on to
					// e, while a and e stay put.
					switch(curPos)
					{
						case 'b':
							prev();
							break;
						case 'c':
							prev();
							break;
						case 'd':
							next();
							break;
					}
				}
			}
			else
			{
				// Reached only when no move is running, so a move in progress still finishes
				// before the snap back.
				curPos = m_letraOrigen[0];
		
				switch(curPos)
				{
					case 'a':
						transform.localPosition = pointA;
						transform.localScale = scaleA;
						break;
					case 'b':
						transform.localPosition = pointB;
						transform.localScale = scaleB;
						break;
					case 'c':
						transform.localPosition = pointC;
						transform.localScale = scaleC;
						break;
					case 'd':
						transform.localPosition = pointD;
						transform.localScale = scaleD;
						break;
					case 'e':
						transform.localPosition = pointE;
						transform.localScale = scaleE;
						break;
				}
				nextPos = 'a';
			}
		}
	}
	
	/// <summary>
	/// Starts a one-station move forward from curPos. It is ignored while a move runs and at e,
	/// which has no forward station.
	/// </summary>
	public void next()
	{
		if(!moving)
		{			
			switch(curPos)
			{
				case 'a':
					pointOrig = pointA;
					pointDest = pointB;
					scaleOrig = scaleA;
					scaleDest = scaleB;
					moving = true;
					_progress = 0;
	
					nextPos='b';
					break;
				case 'b':
					pointOrig = pointB;
					pointDest = pointC;
					scaleOrig = scaleB;
					scaleDest = scaleC;
					moving = true;
					_progress = 0;
					
					nextPos='c';
					break;
				case 'c':
					pointOrig = pointC;
					pointDest = pointD;
					scaleOrig = scaleC;
					scaleDest = scaleD;
					moving = true;
					_progress = 0;
					
					nextPos='d';
					break;
				case 'd':
					pointOrig = pointD;
					pointDest = pointE;
					scaleOrig = scaleD;
					scaleDest = scaleE;
					moving = true;
					_progress = 0;
					
					nextPos='e';
					break;
			}
		}
	}
	/// <summary>
	/// Mirrors next in the backward direction, and is ignored while a move runs and at a.
	/// </summary>
	public void prev()
	{
		if(!moving)
		{
			switch(curPos)
			{
				case 'e':
					pointOrig = pointE;
					pointDest = pointD;
					scaleOrig = scaleE;
					scaleDest = scaleD;
					moving = true;
					_progress = 0;
					
					nextPos='d';
					break;
				case 'b':
					pointOrig = pointB;
					pointDest = pointA;
					scaleOrig = scaleB;
					scaleDest = scaleA;
					moving = true;
					_progress = 0;
					
					nextPos='a';
					break;
				case 'c':
					pointOrig = pointC;
					pointDest = pointB;
					scaleOrig = scaleC;
					scaleDest = scaleB;
					moving = true;
					_progress = 0;
					
					nextPos='b';
					break;
				case 'd':
					pointOrig = pointD;
					pointDest = pointC;
					scaleOrig = scaleD;
					scaleDest = scaleC;
					moving = true;
					_progress = 0;
					
					nextPos='c';
					break;
			}
		}
	}
	
	
}
