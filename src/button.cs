using UnityEngine;

//Funcionamiento:
// 1- El juego guarda en el momento de Awake el sprite del boton sin pulsar y al pulsar muestra el sprite de boton pulsado (propiedad) si existe
// 2- Guarda el nombre del boton en PlayerPrefs con el tag = LastButtonPressed, al pulsar si EnviarEventoAlPulsar esta a true y al soltar si esta a false
// 3- Tambien se puede activar a true ShowIfConnected de esta manera solo si el juego tiene sesion iniciada se mostrara el boton con SetEnable(true)
// Importante:
// Es necesario que en el Update de la clase que lo use se resetee a una cadena vacia el tag de LastButtonPressed

public class button : MonoBehaviour 
{
	/// <summary>
	/// Set only when a press is registered. Update clears it once the LastButtonPressed key no
	/// longer holds this object's name, so the screen that reads the key must reset it to an empty
	/// string each frame.
	/// </summary>
	private bool buttonPressed = false;				//Indica si el boton esta pulsado
	public Sprite SpriteButtonPressed = null;		//Sprite para mostrar cuando se pulse
	public string screen_name = string.Empty;		//Panatalla en la que aparece
	public bool IgnoreScreen = false;				//Indica si el boton tiene que aparecer en todas las pantalla
	private int m_ParamBoton = -1;					//Parametro añadido al boton
	public bool EnviarEventoAlPulsar = false;		//Indica si el boton envia el pulsado al Mouse down up o al mouse down

	public bool ShowIfConnected = false;			//Indica que se muestra si el juego esta conectado a facebook
	//Evitar que se pueda pulsar varias veces el boton en un tiempo determinado
	public float m_TimeDisabled = 0f;				//Cantidad de tiempo que no esta pulsable
	float m_CurrentTimeAfterClick = 0f;				//Indica el tiempo pasado desde que se pulso
	bool m_ButtonDisablePerTime = false;			//Indica si estan disabled los botones
	
	/// <summary>
	/// Taken in Awake. It is null when there is no SpriteRenderer, and then every restore of the
	/// released sprite is skipped.
	/// </summary>
	Sprite SpriteButtonReleased = null;				//Sprite del boton sin pulsar
	/// <summary>
	/// When set, SetEnable does nothing. The digit's own sprite decides whether this button shows.
	/// </summary>
	number m_IsNumber = null;						//Indica si es de tipo numeno cuando es de este tipo se comporta de diferente manera para seleccionar el enable
	Renderer	m_renderer = null;

	public void SetParam(int param)
	{
		m_ParamBoton = param;
	}

	public int GetParam()
	{
		return m_ParamBoton;
	}

	void Awake()
	{
		//Guardamos el sprite del estado de soltado
		if (transform.GetComponent<SpriteRenderer>())
		{
			SpriteButtonReleased = transform.GetComponent<SpriteRenderer>().sprite;
		}
		//Comprobamos si es de tipo Numero
		if (transform.GetComponent<number>())
		{
			m_IsNumber = transform.GetComponent<number>();
		}
		//Comprobamos si el objeto tiene un componente de renderer
		if (renderer)
		{
			m_renderer = renderer;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Comprobamos que la ventana es en la que se puendan aceptar los eventos si lo es activamos o desactivamos la pulsacion.
		if (!IgnoreScreen)		//Si el objeto esta en todas las pantalla no entrara nunca...
		{
			if (m_renderer)			//Si el boton tiene renderer ejecuta esto...
			{
				if (screen_name == GameManager.CurrentScreen)	//si el boton pertenece a la pantalla actual, se activa o desactiva el boton
				{
					// Visibility is rebuilt only while hidden. A visible button keeps its state,
					// except that ShowIfConnected re-checks the login every frame.
					if (!renderer.enabled)
					{
						if (SpriteButtonReleased)		//Copiamos el sprite del boton no pulsado
						{
								transform.GetComponent<SpriteRenderer>().sprite = SpriteButtonReleased;
						}
						//Unico caso que solo se desactiva el boton
						if (m_IsNumber)
						{
							if (m_IsNumber.GetEnable())
								SetEnable(true);
							else
								SetEnable(false);
						}
						else
						{
							SetEnable(true);
						}

					}else
					{
						// Calling SetEnable again lets a ShowIfConnected button hide as soon as
						// FB.IsLoggedIn turns false.
						if (ShowIfConnected)		//Siempre si el juego esta en la pantalla actual y el boton tiene visible como true y ShowIfConnected lo activa
						{
							SetEnable(true);
						}
					}

					//Esto es conveniente que este fuera, por que puede que el boton no se ajuste a ningun caso pero el delay funcione igual
					//Evitamos que el boton se pueda pulsar varias veces controlando el tiempo
					if ((m_CurrentTimeAfterClick < m_TimeDisabled))
					{
						SetEnable (false);
						m_CurrentTimeAfterClick += Time.deltaTime;
					}
				}
				else
				{
					// Leaving the button's screen also drops the pressed state, so it comes back
					// unpressed.
					SetEnable(false);
					buttonPressed = false;
					if (SpriteButtonReleased)		//Copiamos el sprite del boton no pulsado
					{
						transform.GetComponent<SpriteRenderer>().sprite = SpriteButtonReleased;
					}
				}
			}
		}

		if (buttonPressed)		//Si el boton esta pulsado reseteamos cuando el tag no es el mismo
		{
			if (PlayerPrefs.GetString("LastButtonPressed") != transform.name)
			{
				buttonPressed = false;
				if (SpriteButtonReleased)		//Copiamos el sprite del boton no pulsado
				{
					transform.GetComponent<SpriteRenderer>().sprite = SpriteButtonReleased;
				}
			}
		}

		//Miramos si existe collider y si el estado de renderer es true o peta el alma
		if (transform.GetComponent<BoxCollider>())
		{
			if (m_renderer)
			{
				if (renderer.enabled)
				{
					transform.GetComponent<BoxCollider>().enabled = true;
				}
				else
				{
					transform.GetComponent<BoxCollider>().enabled = false;
				}
			}
			else
			{
				//Se supone que si alguien no pone renderer en el getComponent, es porque quiere que funcione siempre
				//Por eso tenemos que mirar que este en la pantalla correcta
				if (isInScreen())
				{
					transform.GetComponent<BoxCollider>().enabled = true;
				}
				else
				{
					transform.GetComponent<BoxCollider>().enabled = false;			//Los botones siempre desactivados no tienen collider
				}
			}
		}
	}

	//Funciones para el tratamiento de los botones//
	void OnMouseDown ()
	{
		if (GameManager.DebugLevel>1)
			Debug.Log("Button " + transform.name + " pressed, screen:" + screen_name);

		//Si exite un sprite que sea de cuando se ha pulsado le cambiamos el sprite
		if (SpriteButtonPressed && transform.GetComponent<SpriteRenderer>())
		{
			transform.GetComponent<SpriteRenderer>().sprite = SpriteButtonPressed;
		}

		//Si el evento se activa en el mouse down salta al pulsado
		if (EnviarEventoAlPulsar)
		{
			//Si el boton tiene renderer y el boton esta activo
			if (m_renderer && renderer.enabled)
			{
				PlayerPrefs.SetString("LastButtonPressed",transform.name);
				// Readers take both keys together. The param stays -1 unless SetParam was called.
				PlayerPrefs.SetInt("LastButtonPressedParam",m_ParamBoton);			//Guardamos un param que nos indica alguna propiedad del boton
								buttonPressed = true;
				// Restarts the lockout countdown that Update runs.
				m_CurrentTimeAfterClick = 0f;

				//Bloque de sonido
				if (GameManager.m_soundEnable)
				{
					AudioSource[] AudioButton = transform.GetComponents<AudioSource>();
					
					if (AudioButton.Length > 0)
					{					
						// Only the first AudioSource plays, and it is not restarted while playing,
						// so rapid taps do not stack sounds.
						if (!AudioButton[0].isPlaying)
						{
							AudioButton[0].Play();
						}
					}
				}
			}
			//Si el componente de render no existe y ademas el boton esta en la pantalla
			else if (m_renderer == null && isInScreen())
			{
				PlayerPrefs.SetString("LastButtonPressed",transform.name);
				PlayerPrefs.SetInt("LastButtonPressedParam",m_ParamBoton);			//Guardamos un param que nos indica alguna propiedad del boton
								buttonPressed = true;
				m_CurrentTimeAfterClick = 0f;
				//Bloque de sonido
				if (GameManager.m_soundEnable)
				{
					AudioSource[] AudioButton = transform.GetComponents<AudioSource>();
					
					if (AudioButton.Length > 0)
					{					
						if (!AudioButton[0].isPlaying)
						{
							AudioButton[0].Play();
						}
					}
				}
			}
		}
	}

	void OnMouseUp()
	{
		if (GameManager.DebugLevel>1)
			Debug.Log("Button " + transform.name + " released");

		//Bloque de corrección de error
		//Esto soluciona el problema de que un objeto este en una pantalla y tenga un script añadido que crea otro objeto pero en otra pantalla
		//no se desactivan los botones y el flujo de juego puede bloquearse, así que ponemos la comprobación del botón que esta en la pantalla actual
		if (!EnviarEventoAlPulsar)
		{
			//Si el boton tiene renderer y el boton esta activo
			if (m_renderer && renderer.enabled)
			{
				PlayerPrefs.SetString("LastButtonPressed",transform.name);
				PlayerPrefs.SetInt("LastButtonPressedParam",m_ParamBoton);			//Guardamos un param que nos indica alguna propiedad del boton
				buttonPressed = true;
				m_CurrentTimeAfterClick = 0f;
				//Bloque de sonido
				if (GameManager.m_soundEnable)
				{
					AudioSource[] AudioButton = transform.GetComponents<AudioSource>();
					
					if (AudioButton.Length > 0)
					{					
						if (!AudioButton[0].isPlaying)
						{
							AudioButton[0].Play();
						}
					}
				}
			}
			//Si el componente de render no existe y ademas el boton esta en la pantalla
			else if (m_renderer == null && isInScreen())
			{
				PlayerPrefs.SetString("LastButtonPressed",transform.name);
				PlayerPrefs.SetInt("LastButtonPressedParam",m_ParamBoton);			//Guardamos un param que nos indica alguna propiedad del boton
				buttonPressed = true;
				m_CurrentTimeAfterClick = 0f;
				//Bloque de sonido
				if (GameManager.m_soundEnable)
				{
					AudioSource[] AudioButton = transform.GetComponents<AudioSource>();
					
					if (AudioButton.Length > 0)
					{					
						if (!AudioButton[0].isPlaying)
						{
							AudioButton[0].Play();
						}
					}
				}
			}
		}

		//Devolvemos el sprite a estado de no presionado
		if (SpriteButtonReleased)
		{
			transform.GetComponent<SpriteRenderer>().sprite = SpriteButtonReleased;
		}
	}

	//Para los botones que no son numeros
	public void SetEnable(bool enabled)
	{
		// Number buttons are skipped. Their visibility comes from number.SetValue and
		// number.SetNull.
		if (m_IsNumber == null && m_renderer)
		{
			//Miramos el estado inicial y el ShowIfConnected
			if (!ShowIfConnected && enabled)		//Porque siempre que sea visible se mostrara
			{
					m_renderer.enabled = enabled;
			}else if ((ShowIfConnected) && (FB.IsLoggedIn) && (enabled))		//Si esta conectado a facebook y se puede mostrar
			{
					m_renderer.enabled = enabled;
			}else if (ShowIfConnected)
			{
				m_renderer.enabled = false;
			}else
			{
					m_renderer.enabled = enabled;
			}
		}
	}

	//Para todos los botones
	public bool GetEnable()
	{
		// Without a renderer, "enabled" means being on the current screen.
		if (m_renderer)
		{
			return m_renderer.enabled;
		}
		else
		{
			//Esto solo significa que el boton es de los inactivos pero tiene que estar en la pantalla actual
			//O el boton directamente esta desactivado pero el juego lo necesita identificar en otra pantalla
			if (isInScreen())
				return true;
			else
				return false;
		}
	}

	//Para todos los botones
	public bool isInScreen()
	{
			return screen_name == GameManager.CurrentScreen;
	}
}
