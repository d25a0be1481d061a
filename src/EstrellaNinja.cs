/*
 * Handles a thrown star's trigger contacts. On a Masilla or Enemigo it deals 10 damage. A Masilla
 * kill posts a game event through PlayerPrefs and counts a defeat. An Enemigo kill counts a defeat
 * and adds one diamond to every GameManager diamond counter and to the first store currency. An
 * Obstaculo pushes the star 6 units along x.
 */
using UnityEngine;

public class EstrellaNinja : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		
	}
	
        void OnTriggerEnter2D(Collider2D other)
        {
           if( other.tag == "Masilla" )
           {
               Masilla masilla = other.GetComponent<Masilla>();

               // The returned flag is taken as "this hit killed it" and decides whether the
               // rewards below apply.
               bool dead = masilla.HitSimple(10);
               
               if( dead )
			   {
                  PlayerPrefs.SetString("GameEvent","CreateEstrellaSuelta");
                  GameManager.m_EnemigosDerrotadosUltimaVez ++;
               }
           }
           
           if( other.tag == "Enemigo" )
           {
               Enemigo enemigo = other.GetComponent<Enemigo>();
			   bool dead = enemigo.HitSimple(10);
			   
			   if( dead )
               {
  	                  GameManager.m_contadorDiamonts ++ ;
					  GameManager.m_contadorDiamontsTotales ++;
					  GameManager.m_contadorDiamantesParcial ++;
					  GameManager.m_EnemigosDerrotadosUltimaVez ++ ;
  	                  
  	                  // Giving 1 to the first store currency keeps its balance moving with
  	                  // m_contadorDiamonts; this requires at least one currency.
  	                  Soomla.Store.StoreInfo.Currencies[0].Give(1);
   	           }
           }
           
           if( other.tag == "Obstaculo" )
           {
           	 // Jumps the star 6 units along positive x rather than stopping it at the obstacle.
           	 transform.position = new Vector3(
           	   transform.position.x + 6,
               transform.position.y,
               transform.position.z);
           } 
           
        }
}
