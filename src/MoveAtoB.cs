using UnityEngine;

/// <summary>
/// Slides a counter by local position between its place on screen (pointA) and its place off
/// screen (pointB). It starts off screen; show and hide start the slide.
/// </summary>
public class MoveAtoB : MonoBehaviour
{

	public Vector3	pointA;
	public Vector3	pointB;
	/// <summary>
	/// Slides per second: with 2 a slide lasts half a second.
	/// </summary>
	public float	m_speed = 2.0f;

	private bool	moving;
	private bool	shown;
	private float	_progress;
	private Vector3	pointOrig, pointDest;

	void Awake()
	{
		transform.localPosition = pointB;
	}

	void Update ()
	{

		if(moving)
		{
			_progress += Time.deltaTime * m_speed;
			// At the end the place is set exactly, so the lerp never overshoots.
			if(_progress >= 1)
			{
				transform.localPosition = pointDest;
				moving = false;
			}
			else
			{
				transform.localPosition = Vector3.Lerp(pointOrig, pointDest, _progress);
			}
		}
	}

	public void show()
	{
		if(!shown)
		{
			shown = true;
			Slide(pointA);
		}
	}

	public void hide()
	{
		if(shown)
		{
			shown = false;
			Slide(pointB);
		}
	}

	/// <summary>
	/// Starts from where the counter is now, so a slide can turn back half way.
	/// </summary>
	private void Slide(Vector3 dest)
	{
		pointOrig = transform.localPosition;
		pointDest = dest;
		_progress = 0;
		moving = true;
	}
}
