using UnityEngine;

public class number : MonoBehaviour {
		public Sprite[] m_Sprites;
		public short m_value = 0;
		SpriteRenderer m_Sprite = null;
		button m_InScreen = null;		//Si el Number está en la screen suo con el renderer disabled se deshabilita
		
		// Use this for initialization
		void Start () 
		{
				m_Sprite = GetComponent<SpriteRenderer>();
				m_InScreen = transform.GetComponent<button>();
				// m_value must index into m_Sprites at Start, or this throws.
				m_Sprite.sprite = m_Sprites[m_value];
				m_Sprite.enabled = false;				//Todos los numeros empiezan desabilitados
		}
		
		// Update is called once per frame
		void Update () 
		{
				
		}
		public void SetValue(short value)
		{
				if (m_Sprite)
				{
						// Out-of-range values are logged and ignored, and the previous digit
						// stays. m_Sprites needs at least 10 entries.
						if ( (value >= 0) && (value < 10))
						{		//Si el numero de botón esta en ventana lo ponemos enabled en caso contrario no
								// With a button on the same object, the digit shows only on that
								// button's screen.
								if (m_InScreen)
								{
										if (m_InScreen.isInScreen())
											m_Sprite.enabled = true;
										else
											m_Sprite.enabled = false;
								}
								else		//Siempre habilitado
										m_Sprite.enabled = true;
								m_value = value;
								m_Sprite.sprite = m_Sprites[m_value];
						}
						else
						{
								Debug.Log("Wrong number: " + value);
						}

				}
		}

		public void SetNull()
		{
				if (m_Sprite)
				{
					m_Sprite.enabled = false;
				}
		}

		//Mira si el sprite esta enabled
		public bool GetEnable()
		{
			// m_Sprite is null until Start has run.
			return m_Sprite.enabled;
		}
}
