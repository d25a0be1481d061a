/*
 * Freezes the attached Animator while this renderer is hidden by saving its speed and setting it
 * to zero, then restores the saved speed once the renderer shows again.
 */
using UnityEngine;

public class AnimaSoloVisible : MonoBehaviour {

  private float _animSpeed = 1;


	// Update is called once per frame
	void Update () {

		if( transform.GetComponent<Animator>() )
		{
			Animator anim = transform.GetComponent<Animator>();
			
			if( renderer.enabled)
			{
			  if( anim.speed == 0 )
			    anim.speed = _animSpeed;
			}
			else
			if( anim.speed != 0 )
			{
			  _animSpeed = anim.speed;
			  anim.speed =  0;
			}
		}
		
	}
}
