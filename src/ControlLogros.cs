using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists achievements seven per page, rebuilding line clones on page changes and sending claim
/// events through PlayerPrefs.
/// </summary>
public class ControlLogros : MonoBehaviour {

	public GameObject m_LineaLogro;
	public GameObject m_waitMessage;
	
	public GameObject m_PaginaMas;
	public GameObject m_PaginaMenos;
	
	public DrawCounter m_TotalDiamantes;	
	private float tiempoRemensaje;
	
	private List<GameObject> LogrosCloned = new List<GameObject>();
	
	private List< LogroStruct > m_ListaLogros = null;
	
	private int PaginaActual;
	private int LogroMostradoActual;	
	private bool m_ShowWaitMessage = true;	
	
	// Update is called once per frame
	void Update () 
	{
		// Muestro la flecha subir si hay mas logros en la lista
		if(m_ListaLogros != null && LogroMostradoActual < m_ListaLogros.Count && !m_waitMessage.GetComponent<MeshRenderer>().enabled )
		{
			m_PaginaMas.GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			m_PaginaMas.GetComponent<SpriteRenderer>().enabled = false;
		}
		
		
		// Muestro la flecha bajar si hay mas logros en la lista
		if(LogroMostradoActual > 7 && !m_waitMessage.GetComponent<MeshRenderer>().enabled )
		{
			m_PaginaMenos.GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			m_PaginaMenos.GetComponent<SpriteRenderer>().enabled = false;
		}
		
		
		// Cada 3 segundos se actualiza el contenido de logros mientras este cargando.
		tiempoRemensaje += Time.deltaTime;
		// While the wait message is up, a refresh request is repeated every 3 seconds until the
		// data arrives.
		if(tiempoRemensaje>3f && m_waitMessage.GetComponent<MeshRenderer>().enabled)
		{
			tiempoRemensaje = 0f;
			PlayerPrefs.SetString("LastEventActualizaLogros","ActualizaLogros");
		}
		
		
		// Logica para cobrar logro o destruir solo logro.
		if(PlayerPrefs.GetString("LastButtonPressed") == "GetPrize_Btn")
		{		
			// The button event is cleared first so it is handled only once.
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			
			int ThisIdLogro = PlayerPrefs.GetInt("LastButtonPressedParam");	
		
			// Recorremos los clones para ocultar el logro del que hemos pulsado info.
			for(int idx=0; idx < LogrosCloned.Count; idx++)
			{	
				GameObject asset = LogrosCloned[idx];
					
				foreach(Transform child in asset.transform)
				{						
					if(child.name == "GetPrize_Btn")
					{								
						if( ThisIdLogro == child.GetComponent<button>().GetParam() )
						{						
							// El diamante de info lo desactivo
							child.GetComponent<SpriteRenderer>().enabled = false;
							
							// Evito que se muestren los diamantes del contador y la info en la pantalla de diamantes.
							GameManager.PreviousScreen = GameManager.CurrentScreen;
							// Switching screen keeps the counter and diamond info from showing on
							// the diamonds screen.
							GameManager.CurrentScreen = "ScreenDiamonds";
							
							for(int idx2=0; idx2 < m_ListaLogros.Count; idx2++)
							{	
								LogroStruct logro = m_ListaLogros[idx2];
								
								if(logro.Id == ThisIdLogro)
								{
									// The counter shows the reward of the claimed achievement,
									// matched by Id.
									m_TotalDiamantes.SetValue( m_ListaLogros[idx2].premio );
									
									// Informo al MainMenu de añadir el premio cobrado para que actualize los diamantes correctamente
									PlayerPrefs.SetInt("EventCobrarLogro", m_ListaLogros[idx2].Id);									
									break;
								}						
							}
							
							break;							
						}
					}
				}
			}			
		}
		
		
		// Logica boton subir pagina de logros
		if(PlayerPrefs.GetString("LastButtonPressed") == "Logros_Up_Btn")
		{
			// Page up builds from LogroMostradoActual, which already points past the last shown
			// entry.
			PaginaActual++;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			
			// Borro los clones de la página anterior (Pagina silimar a 7n+x siendo x la constante y n el multiple)
			int LogrosClonedCount = LogrosCloned.Count;
			for( int idx=0; idx < LogrosClonedCount; idx++)
			{
				// Always removes index 0, so the count is taken before the loop and the list
				// empties.
				DestroyImmediate(LogrosCloned[0]);
				LogrosCloned.RemoveAt(0);
			}
			
			// Borro cualquier objeto que es hijo padre.
			foreach(Transform child in transform)
			{
				if(child.name == "LineaLogro")
				{
					// Also removes line children not tracked in the list, so no stale rows remain.
					DestroyObject(child.gameObject);
				}
			}
						
			
			// Despues de eliminar los clones de 7 en 7 pagina por pagina, vuelvo a crear los mismos comenzando del anterior desplazado 7 mas
			int LogrosCreados = 0;
			for( int idx=LogroMostradoActual; idx<m_ListaLogros.Count; idx++)
			{
				Debug.Log("--- Logro "+m_ListaLogros[idx].Id+" = "+m_ListaLogros[idx].descripcion);
				
				// Creación de 7 logros por pagina comenzando desde LogroMostradoActual
				GameObject asset = (GameObject) Instantiate(m_LineaLogro, new Vector3(-3.6f,12.7f-(0.9f*LogrosCreados),-11), Quaternion.identity);
				
				foreach(Transform child in asset.transform)
				{						
					if(child.name == "GetPrize_Btn")
					{
						child.GetComponent<button>().SetParam(m_ListaLogros[idx].Id);					
				
						if( m_ListaLogros[idx].PremioCobrado)
						{
							child.GetComponent<SpriteRenderer>().enabled = false;
						}
						else if( m_ListaLogros[idx].Conseguido )
						{
							// Por cada logro conseguido que no hayamos cobrado, mostramos un boton de premio al lado
							child.GetComponent<SpriteRenderer>().enabled = true;
						}
						else
						{
							child.GetComponent<SpriteRenderer>().enabled = false;
						}
					}
					
					if(child.name == "LogroTexto")
					{
						// Page changes wrap Chinese text at 20 characters, as the first load does, and
						// others at 30.
						child.GetComponent<TextMesh>().text = ResolveTextSize(m_ListaLogros[idx].descripcion,GameManager.m_Language == "chinese" ? 20 : 30);
					}
						
					if(child.name == "Logro_checked") // Por cada logro conseguido, le añado el visto
					{
						if( m_ListaLogros[idx].Conseguido )
						{
							child.GetComponent<SpriteRenderer>().enabled = true;
						}
					}
				}
				
				asset.transform.parent = transform;
				
				// Los uso para el uso de botones de pagina
				LogrosCloned.Add(asset);
				LogroMostradoActual++;
				LogrosCreados++;
				
				if(LogrosCreados >= 7) // MAX 7 por pagina
				{
					break;
				}
			}
		}
		
		
		// Logica boton bajar pagina de logros
		if(PlayerPrefs.GetString("LastButtonPressed") == "Logros_Down_Btn")
		{
			PaginaActual--;
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			// Page down rewinds to the first entry of the page, e.g. page 1 starts at entry 7.
			LogroMostradoActual = 7*PaginaActual;
			
			// Borro los clones de la página anterior (Pagina silimar a 7n+x siendo x la constante y n el multiple)
			int LogrosClonedCount = LogrosCloned.Count;
			for( int idx=0; idx < LogrosClonedCount; idx++)
			{
				DestroyImmediate(LogrosCloned[0]);
				LogrosCloned.RemoveAt(0);
			}
			
			// Borro cualquier objeto que es hijo padre.
			foreach(Transform child in transform)
			{
				if(child.name == "LineaLogro")
				{
					DestroyObject(child.gameObject);
				}
			}
						
			
			// Despues de eliminar los clones de 7 en 7 pagina por pagina, vuelvo a crear los mismos comenzando del anterior desplazado 7 mas
			for( int idx=LogroMostradoActual; idx<m_ListaLogros.Count; idx++)
			{
				Debug.Log("--- Logro "+m_ListaLogros[idx].Id+" = "+m_ListaLogros[idx].descripcion);
				
				// Creación de 7 logros por pagina comenzando desde LogroMostradoActual
				GameObject asset = (GameObject) Instantiate(m_LineaLogro, new Vector3(-3.6f,12.7f-(0.9f*(idx % 7)),-11), Quaternion.identity);
				
				foreach(Transform child in asset.transform)
				{						
					if(child.name == "GetPrize_Btn")
					{
						child.GetComponent<button>().SetParam(m_ListaLogros[idx].Id);					
				
						if( m_ListaLogros[idx].PremioCobrado)
						{
							child.GetComponent<SpriteRenderer>().enabled = false;
						}
						else if( m_ListaLogros[idx].Conseguido )
						{
							// Por cada logro conseguido que no hayamos cobrado, mostramos un boton de premio al lado
							child.GetComponent<SpriteRenderer>().enabled = true;
						}
						else
						{
							child.GetComponent<SpriteRenderer>().enabled = false;
						}
					}
					
					if(child.name == "LogroTexto")
					{
						child.GetComponent<TextMesh>().text = ResolveTextSize(m_ListaLogros[idx].descripcion,GameManager.m_Language == "chinese" ? 20 : 30);
					}
						
					if(child.name == "Logro_checked") // Por cada logro conseguido, le añado el visto
					{
						if( m_ListaLogros[idx].Conseguido )
						{
							child.GetComponent<SpriteRenderer>().enabled = true;
						}
					}
				}
				
				asset.transform.parent = transform;
				
				// Los uso para el uso de botones de pagina
				LogrosCloned.Add(asset);
				LogroMostradoActual++;
				
				// Stops at the next multiple of 7, the end of the page.
				if(LogroMostradoActual%7 == 0) // MAX 7 ( 0 % 7 = 0 -> asset.transform.position.y = 12.7f )
				{
					break;
				}
			}
		}
		
		// Buscamos el evento que nos llega desde el MainMenu para actualizar los datos
		if(PlayerPrefs.GetString("LastEventLogros") == "ActualizaControlLogros")
		{
			// The list is taken from the main menu only when it posts its update event.
			m_ListaLogros = MainMenu.GetListaLogros() as List<LogroStruct>; 
			PlayerPrefs.SetString("LastEventLogros",string.Empty);
				
			// Rows are built only on the first update after showing the wait message; later
			// updates just refresh the data.
			if(m_waitMessage.GetComponent<MeshRenderer>().enabled)
			{
				m_waitMessage.GetComponent<MeshRenderer>().enabled = false;
				
				Debug.Log("[X]Control de logros actualizado");
				for( int idx=0; idx < m_ListaLogros.Count; idx++)
				{
					Debug.Log("--- Logro "+m_ListaLogros[idx].Id+" = "+m_ListaLogros[idx].descripcion);
				
					// Creación de los 7 primeros logros
					GameObject asset = (GameObject) Instantiate(m_LineaLogro, new Vector3(-3.6f,12.7f-(0.9f*(idx % 7)),-11), Quaternion.identity);
				
					foreach(Transform child in asset.transform)
					{						
						if(child.name == "GetPrize_Btn")
						{
							child.GetComponent<button>().SetParam(m_ListaLogros[idx].Id);					
				
							if( m_ListaLogros[idx].PremioCobrado)
							{
								child.GetComponent<SpriteRenderer>().enabled = false;
							}
							else if( m_ListaLogros[idx].Conseguido )
							{
								// Por cada logro conseguido que no hayamos cobrado, mostramos un boton de premio al lado
								child.GetComponent<SpriteRenderer>().enabled = true;
							}
							else
							{
								child.GetComponent<SpriteRenderer>().enabled = false;
							}
						}
						
						if(child.name == "LogroTexto")
						{
							// Chinese text wraps at 20 characters, others at 28.
							if(GameManager.m_Language == "chinese")
							{
								child.GetComponent<TextMesh>().text = ResolveTextSize(m_ListaLogros[idx].descripcion,20);
							}
							else
							{
								child.GetComponent<TextMesh>().text = ResolveTextSize(m_ListaLogros[idx].descripcion,28);
							}
						}
						
						if(child.name == "Logro_checked") // Por cada logro conseguido, le añado el visto
						{
							if( m_ListaLogros[idx].Conseguido )
							{
								child.GetComponent<SpriteRenderer>().enabled = true;
							}
						}
					}
					
					asset.transform.parent = transform;
					
					// Los uso para el uso de botones de pagina
					LogrosCloned.Add(asset);
					LogroMostradoActual++;
					
					if(LogroMostradoActual >= 7) // MAX 7 igual a 0 % 7
					{
						break;
					}
				}
			}
		}
		
		
		// Si no esta visible el objeto, no esta en pantalla. Destruimos los logros clonados para que al volver no se repitan.
		if(renderer.enabled == false)
		{
			int LogrosClonedCount = LogrosCloned.Count;
			
			m_ShowWaitMessage = true;
			
			for( int idx=0; idx < LogrosClonedCount; idx++)
			{
				DestroyImmediate(LogrosCloned[0]);
				LogrosCloned.RemoveAt(0);
			}
			
			// Borro cualquier objeto que es hijo padre.
			foreach(Transform child in transform)
			{
				if(child.name == "LineaLogro")
				{
					DestroyObject(child.gameObject);
				}
			}
			
			tiempoRemensaje = 0f;
			PaginaActual = 0;
			LogroMostradoActual = 0;
		}
		else if(m_ShowWaitMessage && m_ShowWaitMessage) // Para evitar que salga el mensaje de esperar del evento update
		{
			m_waitMessage.GetComponent<MeshRenderer>().enabled = true;
			m_ShowWaitMessage = false;
		}
		
	}
	
	/// <summary>
	/// Word-wraps input so each line keeps within lineLength characters where words allow; a single
	/// longer word still gets its own line.
	/// </summary>
	private string ResolveTextSize(string input, int lineLength) 
	{
		// 1 - Cortar cadena por palabras
		string[] words = input.Split(" "[0]);
		string result = string.Empty;
		
		string line = string.Empty;
		
		// 2 - Juntarla otra vez por lineas y añadir 
		foreach (string s in words) 		
		{
			// Every line starts with a space, including the first; the final Substring strips that
			// leading one.
			string lineWithWord = line + " " + s;
			if (lineWithWord.Length > lineLength) 
			{
				result += line + "\n";
				// The overflowing word starts the next line without a leading space.
				line = s;
			}
			else 
			{
				line = lineWithWord;
			}
		}
		
		result += line;
		
		return result.Substring(1, result.Length-1);
	}
}
