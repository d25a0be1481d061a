using UnityEngine;

public class help_screen_2 : MonoBehaviour {
		
		public ParticleSystem sistemaParticulas;
		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {
		
		}

		public void StartParticulas()
		{
				sistemaParticulas.Play();
		}

		/// <summary>
		/// This only stops the system. StartParticulas plays it again.
		/// </summary>
		public void InitParticulas()
		{
				sistemaParticulas.Stop();
		}

}
