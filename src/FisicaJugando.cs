/*
 * On any screen other than PlayingScreen or LevelScreen, freezes this object's Rigidbody2D: it
 * saves the velocities, drags and gravity scale, zeroes gravity and puts the body to sleep. It
 * restores them on returning to either screen.
 */
using UnityEngine;

public class FisicaJugando : MonoBehaviour {

	Vector2 _currentVelocity;
	float _currentAngularVelocity;
	float _currentAngularDrag;
	float _currentDrag; 
	float _currentGravityScale;
	bool _congelado;

	// Update is called once per frame
	void Update () 
	{
		if (transform.rigidbody2D) {

			if(GameManager.CurrentScreen == "PlayingScreen" || GameManager.CurrentScreen == "LevelScreen")
			{
				// Only a body this script froze gets its saved motion and gravity back.
				if(_congelado)
				{
					transform.rigidbody2D.velocity = _currentVelocity;
					transform.rigidbody2D.angularVelocity = _currentAngularVelocity;
					transform.rigidbody2D.angularDrag = _currentAngularDrag;
					transform.rigidbody2D.drag = _currentDrag;
					transform.rigidbody2D.gravityScale = _currentGravityScale;
					transform.rigidbody2D.WakeUp();
					_congelado = false;
				}
			}
			else
			{
				// Saves only while the body is awake, so paused frames after Sleep keep the values
				// stored on the first frame.
				if(!transform.rigidbody2D.IsSleeping())
				{
					_currentVelocity = transform.rigidbody2D.velocity;
					_currentAngularVelocity = transform.rigidbody2D.angularVelocity;
					_currentAngularDrag = transform.rigidbody2D.angularDrag;
					_currentDrag = transform.rigidbody2D.drag;
					_currentGravityScale = transform.rigidbody2D.gravityScale;
					transform.rigidbody2D.gravityScale = 0;
					transform.rigidbody2D.Sleep();
					_congelado = true;
				}
			}
		}
	}
}
