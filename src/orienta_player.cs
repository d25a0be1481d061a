using UnityEngine;

public class orienta_player : MonoBehaviour
{
	public float m_anguloCorreccion = 0;					//Cuando se mide el angulo del jugador hay una discrepancia
															// en el eje y del jugador, esta variable corrige esa posición.
	public SpriteRenderer m_ImagenFinAngulo;
	public float m_VelocidadAngular = 2f;					//Indica cuanto se mueve en grados por frame de update.
	public Vector2 m_limitesAngulosRadianes = new Vector2(3.14f,0);		//Indica el angulo máximo que puede efectuar el cañon en caso de 180 eje a la izquierda lo contrario eje a la dereccha

	//Para el enemigo bicho volador
	public bool m_PersuguirPlayer;					//Si es true, el objeto empezara a avanzar
	public float m_VelocidadAvance = 1f;			//La velocidad que intenta llegar a su target
	public float m_DistanciaMinimaBuscaAngulo = 4f;	//La distancia mínima a la que se vuelve a calcular el angulo de pesonalidad.
	bool m_Orientar = true;							//Si es false el objeto no se orientara apuntado a su target

	GameObject m_player;					//Objeto al cual queremos que mire el cañon
	Vector2 m_lastPos;						//Última posición del player para minimizar el cálculo del seguimiento asi como suavizar el movimiento.

	public void SetPerseguirPlayer(bool value)
	{
		m_PersuguirPlayer = value;
	}

	public void SetOrientar(bool value)
	{
		m_Orientar = value;
	}
	public void SetVelocidadAvance(float value)
	{
		m_VelocidadAvance = value;
	}
	public float GetVelocidadAvance()
	{
		return m_VelocidadAvance;
	}
	public bool GetOrientar()
	{
		return m_Orientar;
	}
	// Use this for initialization
	void Start () 
	{
		GameObject[] player = GameObject.FindGameObjectsWithTag("Player");
		if (player.Length>0)
		{
			m_player = player[0];
		}
		// Until a player is found, the object aims at (0,10).
		m_lastPos = new Vector2(0f,10f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		bool DentroParida = false;


		bool SalidaDeEjeRotacion = false;
		if (gameObject.activeInHierarchy)
		{
			// Measured against the target position stored on the previous frame, before it is
			// refreshed below.
			float DistanciaUltimoFrame = Vector2.Distance(m_lastPos, transform.position);
			Vector2 enemyPos = new Vector2(transform.position.x, transform.position.y);

			if (m_player != null)
			{
				m_lastPos = new Vector2(m_player.transform.position.x, m_player.transform.position.y + m_anguloCorreccion);
			}
			else
			{
				GameObject[] player = GameObject.FindGameObjectsWithTag("Player");
				if (player.Length>0)
				{
					m_player = player[0];
					Debug.Log("Player target encontrado------------>");
				}
			}

			// The angle points from the target to this object. Adding 90 gives the z rotation
			// whose up axis faces the target. For example, a target to the right gives 180, so the
			// rotation is 270 and up is +x.
			float angle = Mathf.Atan2(enemyPos.y - m_lastPos.y, enemyPos.x - m_lastPos.x) * Mathf.Rad2Deg;
			Vector3 cross = Vector3.Cross(m_lastPos, enemyPos);
			float finalAngle = angle + 90;

			// Atan2 returns -180 to 180, so the result is -90 to 270 and only the negative case
			// wraps. For example, -30 becomes 330.
			if (finalAngle > 360)
			{
				finalAngle -= 360;
			}
			if (finalAngle < 0) 
			{
				finalAngle = 360 + finalAngle;
			}

			//Calculamos la diferencia absoluta entre el ángulo actual y el final
			float AbsoluteAngleDifference = Mathf.Abs(transform.eulerAngles.z - finalAngle);

			// While chasing, turning stops within m_DistanciaMinimaBuscaAngulo of the target.
			if (m_PersuguirPlayer && DistanciaUltimoFrame < m_DistanciaMinimaBuscaAngulo)
			{
				DentroParida = true;
			}

			if (!m_Orientar)
			{
				DentroParida = true;
			}
			// Outside PlayingScreen and LevelScreen the object neither turns nor chases.
			if (GameManager.CurrentScreen != "PlayingScreen" && GameManager.CurrentScreen != "LevelScreen")
			{
				SalidaDeEjeRotacion = true;
				DentroParida = true;
			}
			if (!DentroParida)
			{
				//Rotación
				float actualizarRotacion = transform.eulerAngles.z;

				//supuesta solucion de que a veces se quedan pillados, si la distancia del objeto a la ultima posición es 
				//más del doble que cuando intento pillarla lo obligo a mirar ella, esto debe pasar porque hay un frame de update en que 
				//el player esta muerto y otro vivo
				if (DistanciaUltimoFrame >15f)
				{
					actualizarRotacion = finalAngle;
					AbsoluteAngleDifference = 0f;
				}

				//Conseguimos la mejor rotación
				if (AbsoluteAngleDifference >= 330f)
				{
					actualizarRotacion = finalAngle;
					AbsoluteAngleDifference = 0f;
				}
				//Si el angulo absoluto es igual o menor que la velocidad significa que tenemos que actualizar a lo ultimo, para acelerar la fase final
				//de forma que no se va a velocidad del lamparon...
				if (AbsoluteAngleDifference <= m_VelocidadAngular)
				{
					actualizarRotacion = finalAngle;
					AbsoluteAngleDifference = 0f;
				}
				else if (actualizarRotacion > finalAngle)
				{
					actualizarRotacion -= m_VelocidadAngular;
				}
				else
				{
					actualizarRotacion += m_VelocidadAngular;
				}
				transform.eulerAngles = new Vector3(0, 0, actualizarRotacion);

				//Si existe el objeto indicador, le mostramos que el angulo ha llegado a su fin, si no lo ocultamos
				if (m_ImagenFinAngulo)
				{
					// The indicator shows only on frames where the angle was snapped to the
					// target.
					if (AbsoluteAngleDifference == 0)
					{
						m_ImagenFinAngulo.enabled = true;
					}
					else
					{
						m_ImagenFinAngulo.enabled = false;
					}
				}
			}

			//Si nos tenemos que mover a nuestro player
			if (m_PersuguirPlayer && !SalidaDeEjeRotacion)
			{
				float Rotacion = transform.transform.eulerAngles.z - 180f;
				Vector3 posisionPipas = new Vector3(transform.position.x + Mathf.Cos(Rotacion * Mathf.Deg2Rad) * 3,
				                                    transform.position.y + Mathf.Sin(Rotacion * Mathf.Deg2Rad) * 3,
				                                    transform.position.z);

				Vector3 DirectorVec = new Vector3(transform.position.x - posisionPipas.x, transform.position.y - posisionPipas.y, 0).normalized;
				// Moves along the up axis at m_VelocidadAvance units per second, so the heading
				// comes from the rotation. When turning is skipped, the current heading is kept.
				transform.Translate(transform.up * Time.deltaTime * m_VelocidadAvance, Space.World);
			}
		}
	}
}
