/*
 * Runs the player character each frame and turns its trigger contacts into game outcomes. Update
 * reads the jump from the Jump button or from the "LastButtonPressed" PlayerPrefs string, applies
 * a per-character jump speed, and integrates its own vertical speed into rigidbody2D.velocity.
 * OnTriggerEnter2D turns contacts into points, diamonds, broken blocks, enemy damage or a fatal
 * hit. Static flags (m_hit, m_Parado, m_MenuScreenRestore) and the string
 * GameManager.CurrentScreen gate this work, and only "PlayingScreen" runs movement. RestorePig
 * puts the stopped state back, the first jump press then starts play, and a hit freezes Update
 * until RestorePig runs again.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

public class PlayerControlador : MonoBehaviour {
	
	/// <summary>
	/// Stars collected, kept as a remainder: every time it reaches 50, 50 is taken off and one
	/// diamond is granted, so 51 stars leave 1 here.
	/// </summary>
	public static int m_puntosTotales = 0;
	/// <summary>
	/// Incremented on each "IncColum" trigger and copied into GameManager.m_ColumnasUltimaVez by
	/// RestorePig.
	/// </summary>
	public static int m_ColumTotales = 0;
	

	//Movimiento
	public float speed = 6f;
	/// <summary>
	/// Update overwrites this for each character on every frame that reaches its switch, so the
	/// inspector value acts only as a start value.
	/// </summary>
	public float jumpSpeed = 6f;
	/// <summary>
	/// Reset to m_initGravity on every jump and lowered to jumpSpeed while gliding or flying.
	/// </summary>
	public float gravity = 20f; 
	
	/// <summary>
	/// Only y carries motion: Update integrates it by hand and writes it to the rigidbody, while x
	/// is forced to 0.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero;
	
	//Animacion
	public GameObject m_Mierda;
	/// <summary>
	/// Seconds since the current m_InstanciaMierda was spawned; Update destroys that instance at 5
	/// s.
	/// </summary>
	float m_tiempoVidaMierda;
	GameObject m_InstanciaMierda;
	public GameObject m_EstrellaNinja;
	/// <summary>
	/// Two throw slots, so at most two stars exist at once; slot 1 is filled first, and each is
	/// destroyed once its x passes 6.
	/// </summary>
	GameObject m_InstanciaEstrellaNinja1;
	GameObject m_InstanciaEstrellaNinja2;
	public ParticleSystem m_chispas;
	[HideInInspector]
	public static bool m_hit = false;
	/// <summary>
	/// True from RestorePig until the first jump press, which starts play instead of jumping.
	/// </summary>
	public static bool m_Parado = true;
	private Animator m_animator;
	public static bool m_MenuScreenRestore = true;
	public static bool m_finishCounterEffect = false;
	/// <summary>
	/// Spawn point used by restore, ReadyScreen and tutorial reset; during play Update also pins x
	/// to this value every frame.
	/// </summary>
	public static Vector3 PosPlayerDefault = new Vector3(-3.5f, 11f, -6f);

	/// <summary>
	/// Parallel to Explosion: CreateRoquitas adds to both together, so index i in each list belongs
	/// to the same impact.
	/// </summary>
	List<ParticleSystem> Roquitas = new List<ParticleSystem>();
	List<Animator> Explosion = new List<Animator>();
	public Animator m_ExplosionHumo;

	//Audio
	public AudioClip m_Golpe;
	public AudioClip m_Star;
	public AudioClip m_Music;
	public AudioClip m_hammer;
	/// <summary>
	/// Step applied to the column sound's pitch; its sign flips when the pitch leaves 0.7–1.3.
	/// </summary>
	private float m_soundPitchIncrement = -0.03f;
	
	//Vuelo pipistrelo
	bool m_puedePlanear = false;
	bool m_puedeVolar = false;
	
	/// <summary>
	/// Saved in Awake so gravity can return here after gliding or flying lowers it.
	/// </summary>
	float m_initGravity; //Para recuperar la vel normal.
	/// <summary>
	/// Components by index: 0 for hit and star clips, 2 impact, 3 column, 4 stress, 5 ninja star,
	/// so the object needs at least six AudioSources for every effect to play.
	/// </summary>
	AudioSource[] sounds;
	/// <summary>
	/// Damage passed to HitSimple on Masilla and Enemigo contacts, set per character in Update.
	/// </summary>
	float m_daño;
	
	Contador_vidas m_ContadorVidas;
	bool  m_ModeTutorialEnable = false;
	
	
	//Daño Estress
	bool m_estressActivo = false;
	/// <summary>
	/// Time since the last jump press, compared against 0.2 s to count rapid presses.
	/// </summary>
	float m_TiempoEntrePulsaciones = 0f;
	float m_PulsacionesRapidas = 0f;

	//Roquitas
	ParticleSystem m_Roquitas;
	
	//Kame hameha
	bool m_HayEnemigoJefe = false;
	bool m_LanzandoKame = false;
	
	
	public void HayEnemigoJefe( bool value ) {
		m_HayEnemigoJefe = value;
	}
	
	public void SetContadorVidas( Contador_vidas Contador ) {
		m_ContadorVidas = Contador;
	}
	
	/// <summary>
	/// Caches the animator and audio sources and saves the starting gravity. If a child
	/// "degradado_Negro" exists, it starts fully transparent, ready for the fade in SetNoche.
	/// </summary>
	void Awake()
	{
		moveDirection = new Vector3( 0, 0, 0 );
		
		m_animator = GetComponent<Animator>();
		//Sonidos
		sounds = GetComponents<AudioSource>();
		sounds[0].clip = m_Golpe;
		m_initGravity = gravity;
		
		m_ModeTutorialEnable = false;
		
		m_estressActivo = false;
		m_PulsacionesRapidas = 0.0f;
		m_TiempoEntrePulsaciones = 0.0f;
		
		m_TiempoEstrellaNinja = 0.0f;
		
		//Vision Noche
		m_VisionNoche = transform.FindChild("degradado_Negro");
		if(m_VisionNoche){
			
			m_ColorActual = m_VisionNoche.renderer.material.color;
			m_InitColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			m_DestinoColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			m_VisionNoche.renderer.material.color = m_InitColor;
			
		}
	}
	
	public bool IsStopped() {
		
		return m_Parado;
	}
	
	/// <summary>
	/// Returns the world position of child "origenLaser" only when the current player is SAIYAN and
	/// the child exists; otherwise Vector3.zero, which callers cannot tell apart from a real
	/// position at the origin.
	/// </summary>
	public Vector3 GetOriginLaser() {
		
		Vector3 origin = Vector3.zero;
		if(GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN) {
			Transform origenLaser = transform.FindChild("origenLaser");
			if(origenLaser)
				origin = origenLaser.position;
		}
		return origin;
	}
	
	//Vision Noche
	Transform m_VisionNoche;
	Color m_ColorActual;
	Color m_InitColor;
	Color m_DestinoColor;
	float m_tiempo = 0.0f;
	/// <summary>
	/// Sets the fade direction for the night overlay: true fades alpha 0 to 1, false fades 1 to 0.
	/// With now false Update takes about 3.3 s (rate 0.3 per second). With now true m_tiempo starts
	/// at 1, so the first Lerp lands on the target. When fading out, the object stays active until
	/// Update sees alpha 0.
	/// </summary>
	public void SetNoche( bool value, bool now ) {
		if( value ) {
			if( m_VisionNoche ) {
				m_VisionNoche.gameObject.SetActive( true );
			}
			m_InitColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			m_DestinoColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
		else {
			m_InitColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			m_DestinoColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		}
		
		if( m_VisionNoche )
			m_VisionNoche.renderer.material.color = m_InitColor;
		
		if( !now ) {
			m_tiempo = 0.0f;
		}
		else {
			m_tiempo = 1.0f;
		}
	}
	
	/// <summary>
	/// The order matters: screen handling and timers run first, then the m_hit early return,
	/// per-character stats, input, manual physics, and finally cleanup of finished rock effects.
	/// </summary>
	void Update() {
		
		// Outside play the body ignores physics gravity, so menus don't let the player drop.
		if( GameManager.CurrentScreen != "PlayingScreen" ) {	
			rigidbody2D.gravityScale = 0.0f;
		}
		else {
			rigidbody2D.gravityScale = 1.0f;
		}
		
		if( m_InstanciaMierda ) {
			m_tiempoVidaMierda += Time.deltaTime;
			if ( m_tiempoVidaMierda >= 5.0f ) {
				m_tiempoVidaMierda = 0.0f;
				DestroyImmediate( m_InstanciaMierda );
				m_InstanciaMierda = null;
			}
		}
		
		//Fireball Comprobaciones
		if( m_InstanciaEstrellaNinja1 == null && GameManager.m_curPlayer == (int)GameManager.pig.NINJA && !m_hit && GameManager.CurrentScreen == "PlayingScreen" ) {
			m_TiempoEstrellaNinja += Time.deltaTime;
			if ( m_TiempoEstrellaNinja >= 2.0f ) {
				m_TiempoEstrellaNinja = 0.0f;
				m_animator.Play("Base.kame",0,0.0f);
			}
		}
		else if( m_InstanciaEstrellaNinja1 ) {
			if( m_InstanciaEstrellaNinja1.transform.position.x > 6.0f ){
				DestroyImmediate( m_InstanciaEstrellaNinja1 );
				m_InstanciaEstrellaNinja1 = null;
			}
		}
		// The second slot counts only while the first star is still flying, using the same timer,
		// so a throw comes every 2 s until both slots are busy.
		if( m_InstanciaEstrellaNinja2 == null && m_InstanciaEstrellaNinja1 != null && GameManager.m_curPlayer == (int)GameManager.pig.NINJA && !m_hit && GameManager.CurrentScreen == "PlayingScreen" ) {
			m_TiempoEstrellaNinja += Time.deltaTime;
			if ( m_TiempoEstrellaNinja >= 2.0f ) {
				m_TiempoEstrellaNinja = 0.0f;
				m_animator.Play("Base.kame",0,0.0f);
			}
		}
		else if( m_InstanciaEstrellaNinja2 ) {
			if( m_InstanciaEstrellaNinja2.transform.position.x > 6.0f ){
				DestroyImmediate( m_InstanciaEstrellaNinja2 );
				m_InstanciaEstrellaNinja2 = null;
			}
		}
		
		//Vision Noche
		if( m_VisionNoche && m_VisionNoche.gameObject.activeInHierarchy  ) {
			
			Color color = m_VisionNoche.renderer.material.color;
			
			// Advances the fade until the material exactly matches the target. After that the
			// overlay is switched off if the colour is fully transparent, and kept on otherwise.
			if( color != m_DestinoColor ) {
				m_tiempo += Time.deltaTime * 0.3f;
				m_ColorActual = Color.Lerp(m_InitColor, m_DestinoColor, m_tiempo);
				m_VisionNoche.renderer.material.color = m_ColorActual;
			}
			else {
				m_tiempo = 1.0f - Time.deltaTime * 0.3f;
				if( color.a == 0.0f )
					m_VisionNoche.gameObject.SetActive( false );
				else
					m_VisionNoche.gameObject.SetActive( true );
			}
		}
		
		// On credits the player drifts right by 0.2 units per second.
		if( GameManager.CurrentScreen == "CreditsScreen" ) {
			float x = transform.position.x + Time.deltaTime / 5.0f;
			transform.position = new Vector3( x, transform.position.y, transform.position.z);
		}
		else if( GameManager.CurrentScreen == "ReadyScreen" ) {

			transform.position = PosPlayerDefault;
		}

		//Si esta parado
		if ( m_hit || GameManager.CurrentScreen != "PlayingScreen" ) {
			if( GameManager.DebugLevel > 2 ) Debug.Log("Player Controlador en m_hit");	
			rigidbody2D.Sleep();
			if(m_hit)
				return;
		}
		
		#region Definicion vel y daño
		// Per-character table: PIPISTRELLO can glide and SAIYAN can fly, and each sets its jump
		// speed and damage. Any unknown index uses 6 and 15.
		switch (GameManager.m_curPlayer) {
		case (int)GameManager.pig.CANON:
			m_puedePlanear = false;
			m_puedeVolar = false;
			jumpSpeed = 6.5f;
			m_daño = 15.0f;
			break;
		case (int)GameManager.pig.PIPISTRELLO:
			m_puedePlanear = true;
			m_puedeVolar = false;
			jumpSpeed = 6.0f;
			m_daño = 20.0f;
			break;
		case (int)GameManager.pig.NINJA:
			m_puedePlanear = false;
			m_puedeVolar = false;
			jumpSpeed = 6.0f;
			m_daño = 25.0f;
			break;
		case (int)GameManager.pig.MARRO:
			m_puedePlanear = false;
			m_puedeVolar = false;
			jumpSpeed = 5.0f;
			m_daño = 35.0f;
			break;
		case (int)GameManager.pig.FLOWER:
			m_puedePlanear = false;
			m_puedeVolar = false;
			jumpSpeed = 6.5f;
			m_daño = 20.0f;
			break;
		case (int)GameManager.pig.SAIYAN:
			m_puedePlanear = false;
			m_puedeVolar = true;
			jumpSpeed = 7.0f;
			m_daño = 30.0f;
			break;
		default :
			m_puedePlanear = false;
			m_puedeVolar = false;
			jumpSpeed = 6.0f;
			m_daño = 15.0f;
			break;
		}
		#endregion
		//Si esta parado
		if( m_MenuScreenRestore ) {
			rigidbody2D.Sleep();
			rigidbody2D.velocity = Vector2.zero;
			return;
		}
		else {
			
			// Any state outside this list (for example a finished one-shot) is snapped back to
			// "Base.idle" each frame.
			if( m_animator && 
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.idle") && 
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.idle_estress") &&
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.idle_super_estress") &&
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.idle_super_saiyanpig") &&
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.SaiyanNormal") &&
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.NormalSaiyan") &&
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.kame") &&
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.hit_hammer_1") &&
			   m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.hit_hammer_2") ) {
				m_animator.Play("Base.idle");
			}
		}
		// Re-shows the sprite that RestorePig hid.
		renderer.enabled = true;
		
		//Daño Estress 
		m_TiempoEntrePulsaciones += Time.deltaTime;
		// A jump comes either from the touch area, which leaves "Jump_area_Btn" in PlayerPrefs, or
		// from the Jump button. Clearing the string below makes each touch count once.
		if( PlayerPrefs.GetString("LastButtonPressed") == "Jump_area_Btn" || Input.GetButtonDown("Jump")){
			if( m_Parado == false) {
				if( PlayerPrefs.GetString("LastButtonPressed") == "Jump_area_Btn" || Input.GetButtonDown("Jump") ) {
					
					// The first real jump ends the chance of entering tutorial mode and closes any
					// tutorial being shown.
					GameManager.m_PuedeSerNovato = false;
					
					if( m_ModeTutorialEnable ) {
						m_ModeTutorialEnable = false;
						GameManager.m_MuestraTutorial = false;
					}
					
					PlayerPrefs.SetString("LastButtonPressed","");
					
					// Above y 15 a press still counts for stress but gives no jump, which acts as
					// a ceiling.
					if( gameObject.transform.position.y < 15.0f){
						moveDirection.y = jumpSpeed * Time.timeScale;
						gravity = m_initGravity;
					}
					
					// Rapid-press counter: each press within 0.2 s of the previous one adds 1.
					// Example: presses at 0.0, 0.15, 0.3, 0.45 s give counts 0, 1, 2, 3, and the
					// fourth (count above 2) spawns the m_Mierda object and switches to
					// "Base.idle_estress" once.
					if( m_TiempoEntrePulsaciones < 0.2f && GameManager.CurrentScreen == "PlayingScreen") {	
						
						m_PulsacionesRapidas++;
						if( m_PulsacionesRapidas > 2 ) { 
							
							if( !m_estressActivo ) {
								Vector3 PosMierda = new Vector3(gameObject.transform.localPosition.x -0.63f, gameObject.transform.localPosition.y - 0.67f, -1.0f);
								CreateMierda( PosMierda );
								PlayPedoEffect();
								m_estressActivo = true;
								m_animator.Play("Base.idle_estress");
							}
							m_estressActivo = true;
						}
					}
					else {
						// A slow press resets the count and leaves the stress state.
						m_PulsacionesRapidas = 0.0f;
						if( m_estressActivo ) {
							m_estressActivo = false;
							m_animator.Play("Base.idle");
						}
					}
					m_TiempoEntrePulsaciones = 0.0f;
				}
				
			}
			else {
				// The first press while stopped only starts the game. It consumes the touch
				// string, switches to PlayingScreen and wakes the body, then returns, so this
				// press does not jump.
				if( PlayerPrefs.GetString("LastButtonPressed") == "Jump_area_Btn" ) {
					PlayerPrefs.SetString("LastButtonPressed","");
				}
				
				GameManager.CurrentScreen = "PlayingScreen";
				m_finishCounterEffect = false;
				m_Parado = false;
				rigidbody2D.WakeUp();
				
				return;
			}
		} 
		//Si no esta pulsado
		else {
			// Still waiting for the first press: keep the body asleep.
			if ( m_Parado == true ) {
				rigidbody2D.Sleep();
				return;
			}
			
			// More than 0.2 s without a press also ends stress, unless the player has been hit.
			if( m_TiempoEntrePulsaciones > 0.2f ) {
				if( m_estressActivo && !m_hit) {
					m_estressActivo = false;
					m_animator.Play("Base.idle");
				}
				m_PulsacionesRapidas = 0.0f;
			}
			
			// Gliding works only on the way down and while held. Fall speed is capped at -2, and
			// gravity drops to jumpSpeed. Releasing, or a new jump, restores the gravity saved in Awake.
			if( m_puedePlanear == true && moveDirection.y < 0.0f) {
				if (Input.GetMouseButton(0) || Input.GetButton("Jump")) {
					if( moveDirection.y < -2.0f) moveDirection.y = -2.0f;
					gravity = jumpSpeed;
				}
				else {
					gravity = m_initGravity;
				}
			}
			// Flying works like gliding but caps the fall at -0.2, so holding the button almost
			// hovers.
			if( m_puedeVolar == true && moveDirection.y < 0.0f) {
				if (Input.GetMouseButton(0) || Input.GetButton("Jump")) {
					if( moveDirection.y < -0.2f) moveDirection.y = -0.2f;
					gravity = jumpSpeed;
				}
				else {
					gravity = m_initGravity;
				}
			}			
		}
		
		// A right click asks for a hero change through the same PlayerPrefs channel used by the UI
		// buttons.
		if( Input.GetMouseButtonDown( 1 ) && GameManager.CurrentScreen == "PlayingScreen") {
			PlayerPrefs.SetString("LastButtonPressed","Change_Hero_Btn");
		}
		// A middle click toggles the credits screen and remembers the screen to return to.
		if( Input.GetMouseButtonDown( 2 ) ) {
			Debug.Log("Pressed middle click.");
			//Mostrar labor copyrigth.
			if( GameManager.CurrentScreen != "CreditsScreen" ) {
				GameManager.PreviousScreen = GameManager.CurrentScreen;
				GameManager.CurrentScreen = "CreditsScreen";
			}
			else if( GameManager.CurrentScreen == "CreditsScreen" ) {
				GameManager.CurrentScreen = GameManager.PreviousScreen;
			}
		}
		
		
		if( GameManager.CurrentScreen != "PlayingScreen" ) return;
		
		if( !m_Parado || m_MenuScreenRestore ) {
			// While GameManager.m_PuedeSerNovato is still set (no jump yet in play), falling
			// faster than 15 units per second enters tutorial mode. The player freezes, and on the
			// first such frame is moved back to the spawn point with no rotation.
			if( GameManager.m_PuedeSerNovato ) {
				if ( moveDirection.y < -15.0f || m_ModeTutorialEnable ) { //ModeTutorial
					
					moveDirection.y = 0.0f;
					moveDirection.x = 0.0f;
					m_ModeTutorialEnable = true;
					rigidbody2D.Sleep();
					
					if( GameManager.CurrentScreen == "PlayingScreen" && !GameManager.m_MuestraTutorial ) {
						GameManager.m_MuestraTutorial = true;
					
						Debug.Log("Demo enabled...");
						transform.position = PosPlayerDefault;
						moveDirection = new Vector3( 0, 0, 0 );
						transform.eulerAngles = new Vector3(0, 0, 0);
					}
				}
				else {
					// Manual integration: with gravity 20 and a 0.02 s frame, y speed drops by 0.4
					// per frame. The tilt is twice the speed in degrees, so -5 gives -10°.
					moveDirection.y -= gravity * Time.deltaTime;
					moveDirection.x = 0;
					transform.eulerAngles = new Vector3(0, 0, moveDirection.y * 2.0f );
					rigidbody2D.velocity = new Vector2(0, moveDirection.y);
				}
			}
			else {
				//Bajando...
				moveDirection.y -= gravity * Time.deltaTime;
				moveDirection.x = 0;
				transform.eulerAngles = new Vector3(0, 0, moveDirection.y * 2.0f );
				rigidbody2D.velocity = new Vector2(0, moveDirection.y);
			}
		}
		else {
			transform.position = PosPlayerDefault;
		}

		// Collisions can push the player sideways (the +0.5 nudges below), so x is snapped back
		// every playing frame.
		if( transform.position.x != PosPlayerDefault.x ) {
			transform.position = new Vector3( PosPlayerDefault.x, transform.position.y, transform.position.z);
		}
		
		//Destruye las roquitas una vez ha terminado el sonido....
		if( Roquitas.Count > 0 ) {
			for( int i=Roquitas.Count-1; i>=0; i-- ) {
				if( Roquitas[i].isStopped ) {
					DestroyObject( Roquitas[i].gameObject );
					Roquitas.RemoveAt( i );
					
					DestroyObject( Explosion[i].gameObject );
					Explosion.RemoveAt( i );
				}
			}
		}
		
	}
	
	/// <summary>
	/// Missiles and spike balls are handled before the hit/screen gate, so they react even after a
	/// hit or outside play. Everything below applies only during live play.
	/// </summary>
	void OnTriggerEnter2D( Collider2D other ) {
		
		if( other.name == "BaseMisil" || other.name == "CabezaMisil" ) {
			// MARRO and SAIYAN bat a missile away while alive, and restart the hammer state only
			// if it isn't already playing. If already hit, or for any other character, the missile
			// explodes.
			if( GameManager.m_curPlayer == (int)GameManager.pig.MARRO || GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN ) {
				if( m_hit == false ) {
					if( m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.hit_hammer_1" ) ) {
						m_animator.Play("Base.hit_hammer_1", 0 , 0.0f );
						PlayGolpeEffect();
					}
					other.transform.parent.GetComponent<Misil>().GolpeaMisil();
					return;
				}
				else {
					other.transform.parent.GetComponent<Misil>().Explota();
				}
			}
			else {
				other.transform.parent.GetComponent<Misil>().Explota();
			}
		}
		
		if( other.name == "BolaPinchos" ) {
			// FLOWER and SAIYAN destroy spike balls and play sparks at the contact point. For
			// other characters the contact falls through to the tag checks below.
			if( GameManager.m_curPlayer == (int)GameManager.pig.FLOWER || GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN ) {
				if( m_hit == false ) {
					Destroy(other.gameObject);
					
					if(m_chispas) {
						m_chispas.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, m_chispas.transform.position.z);
						m_chispas.Play();
					}
					return;
				}
			}
		}

		if( m_hit || GameManager.CurrentScreen != "PlayingScreen" ) return;
		
		if( other.name == "Estrella" || other.name == "EstrellaMovible" || other.name == "EstrellaMovible(Clone)" ) {
			m_puntosTotales++;
			Estrella estrella = other.GetComponent<Estrella>();
			if( estrella ) {
				estrella.StarTouched();
				sounds[0].clip = m_Star;
				if(GameManager.m_soundEnable){
					// Random.Range with ints excludes the top value, so the pitch is 0.8 to 1.1 in
					// steps of 0.1.
					float pitch = Random.Range(8,12)/10.0f; 
					sounds[0].pitch = pitch;
					sounds[0].Play();
				}
			}
			
			if( m_puntosTotales >= 50 ) {
				m_puntosTotales -= 50;
				GameManager.m_contadorDiamonts++;
				GameManager.m_contadorDiamontsTotales++;
				GameManager.m_contadorDiamantesParcial++;
				StoreInfo.Currencies[0].Give(1);
			}
			
			//Estrellas
			GameManager.m_EstrellasRecogidasUltimaVez++;
		}
		else if( other.name == "SuperEstrella" || other.name == "SuperEstrella(Clone)" ) {
			// Starts a star streak of 75 to 119 stars (integer range, top excluded) and moves the
			// pickup 20 units left.
			GameManager.m_RachaEstrellaActiva = true;
			GameManager.m_NumEstrellasTotal = Random.Range( 75, 120 );
			other.transform.position = new Vector3( other.transform.position.x-20.0f, other.transform.position.y, other.transform.position.z );
		}
		else if( other.name == "Piedrolo" && ( GameManager.m_curPlayer == (int)GameManager.pig.MARRO || GameManager.m_curPlayer == (int)GameManager.pig.NINJA || GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN ) ) {
			if( GameManager.m_curPlayer == (int)GameManager.pig.MARRO || GameManager.m_curPlayer == (int)GameManager.pig.NINJA || GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN ) {
				
				// Bounces only if upward speed is under half a jump. Example: jumpSpeed 5 at
				// timeScale 1 gives a threshold of 2.5, so y speed 1 becomes 5.
				if( moveDirection.y < jumpSpeed * Time.timeScale /2.0f) moveDirection.y = jumpSpeed * Time.timeScale;
				PlayerPrefs.SetString("GameEvent", "CreateEstrellaSuelta");
				
				CreateRoquitas( other.transform.position );
				Destroy( other.gameObject );
				PlayGolpeEffect();
				
				if( GameManager.m_curPlayer == (int)GameManager.pig.MARRO || GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN || GameManager.m_curPlayer == (int)GameManager.pig.NINJA ) {
					if( m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.hit_hammer_1" ) ) {
						m_animator.Play("Base.hit_hammer_1", 0 , 0.0f );
					}
				}
				
				//Piedrolos Estrellas
				GameManager.m_BloquesRotosUltimaVez++;
			}
		}
		else if( other.tag == "Obstaculo" ) {
			
			if( other.name == "BoxInferior" ) {
				
				transform.position = new Vector3( transform.position.x, transform.position.y - 0.5f, transform.position.z );
				transform.eulerAngles = new Vector3(0, 0, -90);
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "BoxRincon" ) {				
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "BoxLateral" ) {
				
				transform.position = new Vector3( transform.position.x + 0.5f, transform.position.y, transform.position.z );
				transform.eulerAngles = new Vector3(0, 0, 0);
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "BoxSuperior" ) {
				
				transform.position = new Vector3( transform.position.x, transform.position.y + 0.5f, transform.position.z );
				transform.eulerAngles = new Vector3(0, 0, 90);
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "Suelo" ) {
				transform.eulerAngles = new Vector3(0, 0, -90);
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "Disparo" ) {
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "traza_magia" ) {
				Debug.Log( "Golpe laser " + other.name + " visible "+ other.renderer.isVisible );
				if( !other.renderer.isVisible ) return;
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "Disparo(Clone)" ) {
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "Mina" || other.name == "Mina2" || other.name == "Mina3" || other.name == "Mina4" ) {
				m_animator.Play("hit_rincon");
			}
			else if( other.name == "Mina(Clone)" || other.name == "Mina2(Clone)" || other.name == "Mina3(Clone)" || other.name == "Mina4(Clone)" ) {
				m_animator.Play("hit_rincon");
			}
			else {
				transform.position = new Vector3( transform.position.x + 0.5f, transform.position.y, transform.position.z );
				m_animator.Play("hit_rincon");
			}
			
			
			
			//MUERE
			
			
			if( m_ContadorVidas != null )
				m_ContadorVidas.QuitarVida();
			
			rigidbody2D.velocity = new Vector2(0, 0);
			
			
			sounds[0].clip = m_Golpe;
			
			if(GameManager.m_soundEnable) sounds[0].Play();
			m_hit = true;
			m_HayEnemigoJefe = false;

			if( m_VisionNoche ) m_VisionNoche.gameObject.SetActive( false );
			if( m_InstanciaEstrellaNinja1 != null ) {
				DestroyObject( m_InstanciaEstrellaNinja1 );
				m_InstanciaEstrellaNinja1 = null;
			}
			if( m_InstanciaEstrellaNinja2 != null ) {
				DestroyObject( m_InstanciaEstrellaNinja2 );
				m_InstanciaEstrellaNinja2 = null;
			}

		}
		else if( other.tag == "IncColum") {
			Object.Destroy(other.gameObject);
			m_ColumTotales++;
			PlayPasaMarcaEffect();
		}
		else if( other.tag == "Masilla" ) {
			
			Masilla masilla = other.GetComponent<Masilla>();
			// Damages the target when landing on it from above while falling, or on any contact
			// for FLOWER, NINJA and SAIYAN. Otherwise it kills only if the target is untouched and
			// still has life, so touching a spent one does nothing.
			if((moveDirection.y < 0.0f && transform.position.y > other.transform.position.y) ||
			   (GameManager.m_curPlayer == (int)GameManager.pig.FLOWER || GameManager.m_curPlayer == (int)GameManager.pig.NINJA || GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN)){
				
				Debug.Log ( "Se ha chocado con masilla!!!! name: " + other.name );
				
				moveDirection.y = jumpSpeed * Time.timeScale;
				
				bool destruye = masilla.HitSimple(m_daño);
				PlayGolpeEffect();
				if( destruye ) {
					
					PlayerPrefs.SetString("GameEvent", "CreateEstrellaSuelta");
					GameManager.m_EnemigosDerrotadosUltimaVez++;
				}
				
				if( GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN || GameManager.m_curPlayer == (int)GameManager.pig.NINJA ) {
					if( m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.hit_hammer_1" ) ) {
						m_animator.Play("Base.hit_hammer_1", 0 , 0.0f );
					}
				}
			}
			else if( !masilla.EstaTocado() && masilla.GetVida() > 0.0f ) {
				
				m_animator.Play("hit_rincon");
				rigidbody2D.velocity = new Vector2(0, 0);
				
				sounds[0].clip = m_Golpe;
				
				if(GameManager.m_soundEnable) sounds[0].Play();
				m_hit = true;
				m_HayEnemigoJefe = false;
				
				if( m_VisionNoche ) m_VisionNoche.gameObject.SetActive( false );
				if( m_InstanciaEstrellaNinja1 != null ) {
					DestroyObject( m_InstanciaEstrellaNinja1 );
					m_InstanciaEstrellaNinja1 = null;
				}
				if( m_InstanciaEstrellaNinja2 != null ) {
					DestroyObject( m_InstanciaEstrellaNinja2 );
					m_InstanciaEstrellaNinja2 = null;
				}
				
			}
		}
		else if( other.tag == "Enemigo" ) {
			Enemigo enemigo = other.GetComponent<Enemigo>();
			
			if((moveDirection.y < 0.0f && transform.position.y > other.transform.position.y) ||
			   (GameManager.m_curPlayer == (int)GameManager.pig.FLOWER || GameManager.m_curPlayer == (int)GameManager.pig.NINJA || GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN)){
				
				
				// Defeating an enemy bounces twice as high as a normal jump and grants one
				// diamond.
				moveDirection.y = jumpSpeed * Time.timeScale *2.0f;
				
				bool destruye = enemigo.HitSimple(m_daño);
				PlayGolpeEffect();
				
				if( GameManager.m_soundEnable ) sounds[0].Play();
				
				if( destruye ) {
					
					GameManager.m_contadorDiamonts++;
					GameManager.m_contadorDiamontsTotales++;
					GameManager.m_contadorDiamantesParcial++;
					GameManager.m_EnemigosDerrotadosUltimaVez++; //Para las estrellas.
					StoreInfo.Currencies[0].Give(1);
				}
				
				if( GameManager.m_curPlayer == (int)GameManager.pig.SAIYAN || GameManager.m_curPlayer == (int)GameManager.pig.NINJA ) {
					if( m_animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base.hit_hammer_1" ) ) {
						m_animator.Play("Base.hit_hammer_1", 0 , 0.0f );
					}
				}
			}
			else if( !enemigo.EstaTocado() && enemigo.GetVida() > 0.0f ) {
				
				m_animator.Play("hit_rincon");
				rigidbody2D.velocity = new Vector2(0, 0);
				
				sounds[0].clip = m_Golpe;
				
				if(GameManager.m_soundEnable) sounds[0].Play();
				m_hit = true;
				m_HayEnemigoJefe = false;
				
				if( m_VisionNoche ) m_VisionNoche.gameObject.SetActive( false );
				if( m_InstanciaEstrellaNinja1 != null ) {
					DestroyObject( m_InstanciaEstrellaNinja1 );
					m_InstanciaEstrellaNinja1 = null;
				}
				if( m_InstanciaEstrellaNinja2 != null ) {
					DestroyObject( m_InstanciaEstrellaNinja2 );
					m_InstanciaEstrellaNinja2 = null;
				}
				
			}
		}
	}
	
	public int GetPuntosTotales() {
		
		return m_puntosTotales;
	}
	
	public int GetColumnasTotales() {
		
		return m_ColumTotales;
	}
	
	/// <summary>
	/// Lets other scripts reset or restore the shared column count.
	/// </summary>
	public void SetColumnasTotales( int val ) {
		
		m_ColumTotales = val;
	}
	
	public bool HayGolpe()  {
		
		return m_hit;
	}
	
	/// <summary>
	/// Returns the player to the stopped menu state. It clears m_hit, hides the sprite until Update
	/// shows it again, and sets the screen to "RestartScreen". It then publishes the column count
	/// and raises "LastEventActualizaLogros" through PlayerPrefs.
	/// </summary>
	public void RestorePig() {
		
		transform.position = PosPlayerDefault;
		moveDirection = new Vector3( 0, 0, 0 );
		transform.eulerAngles = new Vector3(0, 0, 0);
		
		m_MenuScreenRestore = true;
		m_Parado = true;
		
		GameManager.CurrentScreen = "RestartScreen";
		m_hit = false;
		renderer.enabled = false;
		m_ModeTutorialEnable = false;
		
		GameManager.m_ColumnasUltimaVez = m_ColumTotales;
		PlayerPrefs.SetString("LastEventActualizaLogros", "ActualizaLogros");
	}
	
	/// <summary>
	/// Keeps at most one instance alive and restarts its 5 s lifetime. It does nothing when no
	/// prefab is assigned.
	/// </summary>
	void CreateMierda( Vector3 Posicion ) {

		if( m_InstanciaMierda == null && m_Mierda ) {
			m_tiempoVidaMierda = 0.0f;
			m_InstanciaMierda = (GameObject)Instantiate(m_Mierda, Posicion, Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Needs the prefabs from SetRoquitas and SetExplosionHumo. It spawns both at the impact point
	/// and records them for the cleanup loop at the end of Update.
	/// </summary>
	void CreateRoquitas( Vector3 Posicion) {
		ParticleSystem Roquita = (ParticleSystem)Instantiate(m_Roquitas, Posicion, Quaternion.identity);	
		Roquita.Play();
		Roquitas.Add( Roquita );
		
		Animator ExplosionHumo = (Animator)Instantiate(m_ExplosionHumo, Posicion, Quaternion.identity);	
		ExplosionHumo.Play( "explosion", 0, 0.0f );
		Explosion.Add( ExplosionHumo );
	}
	
	public void SetExplosionHumo( Animator ExplosionHumo ) {
		m_ExplosionHumo = ExplosionHumo;
	}
	
	public void SetRoquitas( ParticleSystem Roquita ){
		m_Roquitas = Roquita;
	}
	
	//Kame hameha
	public void LanzaKame() {
		m_LanzandoKame = true;
	}
	public void StopKame() {
		m_LanzandoKame = false;
	}
	
	/// <summary>
	/// Plays the impact sound on source 2 at a random pitch of 0.7 to 1.2, without restarting it if
	/// it is already playing.
	/// </summary>
	void PlayGolpeEffect() {
		if( GameManager.m_soundEnable ) {
			AudioSource[] audios = GetComponents<AudioSource>();
			if( audios.Length > 0) {
				if( !audios[2].isPlaying ) {
					float pitch = Random.Range(7,13)/10.0f; 
					audios[2].pitch = pitch;
					audios[2].Play();
				}
			}
		}
	}
	//Estrella Ninja
	float m_TiempoEstrellaNinja = 0.0f;
	/// <summary>
	/// Fills the first free slot with a star one unit ahead at z -7. If both slots are busy no star
	/// spawns, but the sound still plays.
	/// </summary>
	public void LanzaEstrella() {
		
		if( m_InstanciaEstrellaNinja1 == null && m_EstrellaNinja ) {
			Vector3 Posicion = new Vector3(gameObject.transform.localPosition.x + 1.0f, gameObject.transform.localPosition.y, -7.0f);
			
			m_InstanciaEstrellaNinja1 = (GameObject)Instantiate(m_EstrellaNinja, Posicion, Quaternion.identity);
		}
		else if( m_InstanciaEstrellaNinja2 == null && m_EstrellaNinja ) {
			Vector3 Posicion = new Vector3(gameObject.transform.localPosition.x + 1.0f, gameObject.transform.localPosition.y, -7.0f);
			
			m_InstanciaEstrellaNinja2 = (GameObject)Instantiate(m_EstrellaNinja, Posicion, Quaternion.identity);
		}
		
		PlayEstrellaNinjaEffect();
		
	}
	
	void PlayPasaMarcaEffect() {
		
		
		if(GameManager.m_soundEnable) {
			AudioSource[] audios = GetComponents<AudioSource>();
			if( audios.Length > 0 ) {
				if( !audios[3].isPlaying) {
					// The pitch wanders back and forth: starting at 1.0 it drops 0.03 per column
					// to about 0.7. The first value below 0.7 still plays, then the step flips
					// upward.
					float newPitch = audios[3].pitch + m_soundPitchIncrement;
					
					if ( newPitch > 1.3f || newPitch < 0.7f ) {
						m_soundPitchIncrement *= -1.0f;
					}
					
					audios[3].volume = 1.0f;
					audios[3].pitch = newPitch;
					audios[3].Play();
				}
			}
		}
	}
	
	void PlayPedoEffect() {
		if(GameManager.m_soundEnable) {
			AudioSource[] audios = GetComponents<AudioSource>();
			if( audios.Length > 0 ) {
				if( ! audios[4].isPlaying ) {
					// Random pitch 0.5 to 1.4 on source 4, skipped while that source is playing.
					float pitch = Random.Range(5,15)/10.0f; 
					audios[4].pitch = pitch;
					audios[4].Play();
				}
			}
		}
	}
	
	void PlayEstrellaNinjaEffect() {
		if(GameManager.m_soundEnable) {
			AudioSource[] audios = GetComponents<AudioSource>();
			if( audios.Length > 0 ) {
					// Pitch 1.2 to 1.4. Unlike the other effects, it restarts even if already
					// playing.
					float pitch = Random.Range(12,15)/10.0f; 
					audios[5].pitch = pitch;
					audios[5].Play();
			}
		}	
	}
}
