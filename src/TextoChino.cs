/*
 * Localizes a TextMesh label. Start takes the label's current text as the English source, looks it
 * up in two English-keyed tables for Chinese and Spanish, and can wrap it. Update then shows the
 * English, Spanish or Chinese string according to GameManager.m_Language, and writes the TextMesh
 * only when its text differs. Any language other than english or spanish selects the Chinese
 * string. ResolveTextSize wraps text at spaces to a given line width.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextoChino : MonoBehaviour {
	
	/// <summary>
	/// Keys are the English label texts, and lookups are exact and case-sensitive, so a key with a
	/// trailing space needs the same trailing space in the label.
	/// </summary>
	private Dictionary<string,string> m_EnglishChinese;
	private Dictionary<string,string> m_EnglishSpanish;
	/// <summary>
	/// Public, so a value set in the inspector is kept and shown when the English text has no
	/// Chinese entry.
	/// </summary>
	public  string m_TextoEnChino = string.Empty;
	/// <summary>
	/// Plays the same fallback role for Spanish when no entry matches.
	/// </summary>
	public  string m_TextoEnSpanish = "null text";
	
	/// <summary>
	/// A value of zero or less turns wrapping off.
	/// </summary>
	public int m_CaracteresPorLinea;

	
	/// <summary>
	/// Captured once in Start, so when English is selected, Update overwrites any later change to
	/// the TextMesh made by other code.
	/// </summary>
	string m_TextoEnIngles;
	
	void Start ()
	{
		
		// The tables are built for each component in Start. Dictionary.Add throws on a duplicate
		// key, so each English string may be added only once per table.
		m_EnglishChinese = new Dictionary<string, string>();
		m_EnglishSpanish = new Dictionary<string, string>();
		
		
		// HELP SCREEN
		m_EnglishChinese.Add("Help","帮助");
		
		m_EnglishChinese.Add("Get Prize","获得奖励");
			
		// CREDITS SCREEN
		m_EnglishChinese.Add("Thanks for playing!!","感谢游戏！");
		m_EnglishChinese.Add("Special thanks!","特别感谢！");
		
		
		// TIPS SCREENS
		m_EnglishChinese.Add("Credits","积分");
		m_EnglishChinese.Add("Infinite lives","无限条生命");
		m_EnglishChinese.Add("ATTRACTS STARS","吸引星星");
		m_EnglishChinese.Add("Divert missiles","转移导弹");
		m_EnglishChinese.Add("Breaks Rocks","打碎岩石");
		m_EnglishChinese.Add("Ranged damage ","远程伤害");
		m_EnglishChinese.Add("NIGHT VISION","夜视");
		m_EnglishChinese.Add("Jump","跳");
		m_EnglishChinese.Add("Strength","力量");
		
		// SHOP SCREEN
		m_EnglishChinese.Add("Unlock","解锁");
		m_EnglishChinese.Add("Buy Next Level","购买下一级别");
		m_EnglishChinese.Add("Buy!!","购买！");
		m_EnglishChinese.Add("YOU GET","你获得");
		m_EnglishChinese.Add("Buy Diamonds","购买钻石");
		m_EnglishChinese.Add("Pause","暂停");
		m_EnglishChinese.Add("Sound","声音");
		
		m_EnglishChinese.Add("Options","选项");
		
		// CREDITS SCREEN
		m_EnglishChinese.Add("Developers","开发者");
		
		
		m_EnglishChinese.Add("Dravonia Games S.A. Super Floppy pig and the characters are trademark of Dravonia Games S.A. and protected by international laws of copyright. All right reserved","Dravonia Games S.L. Super Floppy 小猪及人物乃 Dravonia Games S.L. 之注册商标并受国际版权法律保护 。 保留所有权利");
		m_EnglishChinese.Add("SHOP","购买");
		m_EnglishChinese.Add("CONTINUE","继续");
		m_EnglishChinese.Add("NEW GAME","新游戏");
		m_EnglishChinese.Add("LEVEL","级别");
		m_EnglishChinese.Add("Select Level","选择级别");
		m_EnglishChinese.Add("Please, wait!","请等待！");
		m_EnglishChinese.Add("Achievements","成就");
		m_EnglishChinese.Add("invite a friend","邀请好友");
		m_EnglishChinese.Add("Friends","好友");

		m_EnglishChinese.Add("New Record!!","新记录！！");
		m_EnglishChinese.Add("Game over","游戏结束");
				
		m_EnglishChinese.Add("How to destroy rocks?","如何摧毁岩石？");
		m_EnglishChinese.Add("How to attack?","如何攻击？");
		m_EnglishChinese.Add("Some heroes can destroy rocks","有些英雄可以摧毁岩石");
		m_EnglishChinese.Add("Jump over the enemy to defeat it","跳过敌人打败它");
				
		m_EnglishChinese.Add("Warning","警告");
		m_EnglishChinese.Add("Do you want spend?","你想购买？");
		
		m_EnglishChinese.Add("Restore score","恢复得分");
		m_EnglishChinese.Add("Continue your score","继续你的得分");
		
		m_EnglishChinese.Add("spending","购买");		
				
		
		
		m_EnglishChinese.Add("Hits Enemies","命中的敵人");
		
		m_EnglishChinese.Add("Language","語言");				
		
		m_EnglishChinese.Add("How to change hero?","如何改變英雄？");
		m_EnglishChinese.Add("During the game, push this button to change","在游戏过程中， 按下此按钮可以更改");
		
		
		
		// ESPAñOL
		m_EnglishSpanish.Add("Help","Ayuda");
		
		m_EnglishSpanish.Add("Get Prize","Coger Premio");
		
		
		// CREDITS SCREEN
		m_EnglishSpanish.Add("Thanks for playing!!","Gracias por jugar!"); 
		m_EnglishSpanish.Add("Special thanks!","agradecimiento especial");
		
		
		// TIPS SCREENS
		m_EnglishSpanish.Add("Credits","Creditos");
		m_EnglishSpanish.Add("Infinite lives","Vidas infinitas");
		m_EnglishSpanish.Add("ATTRACTS STARS","Atrae estrellas");
		m_EnglishSpanish.Add("Divert missiles","Desvia misiles");
		m_EnglishSpanish.Add("Breaks Rocks","Romper Piedras");
		m_EnglishSpanish.Add("Ranged damage ","Ataque lejano");
		m_EnglishSpanish.Add("NIGHT VISION","Vision nocturna");
		m_EnglishSpanish.Add("Jump","Salto");
		m_EnglishSpanish.Add("Strength","Fuerza");
		
		// SHOP SCREEN
		m_EnglishSpanish.Add("Unlock","Pagar");
		m_EnglishSpanish.Add("Buy Next Level","siguiente Nivel");
		m_EnglishSpanish.Add("Buy!!","Comprar!");
		m_EnglishSpanish.Add("YOU GET","HAS CONSEGUIDO");
		m_EnglishSpanish.Add("Buy Diamonds","Comprar Diamantes");
		m_EnglishSpanish.Add("Pause","Pausa");
		m_EnglishSpanish.Add("Sound","Sonido");
		
		m_EnglishSpanish.Add("Options","Opciones");
		
		// CREDITS SCREEN
		m_EnglishSpanish.Add("Developers","Desarrolladores");
		
		
		m_EnglishSpanish.Add("Dravonia Games S.A. Super Floppy pig and the characters are trademark of Dravonia Games S.A. and protected by international laws of copyright. All right reserved","Dravonia Games S.A. Super Floppy pig y sus personajes son una marca de Dravonia Games S.A. y estan protegidos por leyes internacionales sobre la propiedad intelectual. Todos los derechos reservados");
		m_EnglishSpanish.Add("SHOP","Tienda");
		m_EnglishSpanish.Add("CONTINUE","Continuar");
		m_EnglishSpanish.Add("NEW GAME","Nuevo Juego");
		m_EnglishSpanish.Add("LEVEL","Nivel");
		m_EnglishSpanish.Add("Select Level","Elegir nivel");
		m_EnglishSpanish.Add("Please, wait!","POR FAVOR, ESPERE!");
		m_EnglishSpanish.Add("Achievements","LOGROS");
		m_EnglishSpanish.Add("invite a friend","Invita amigos");
		m_EnglishSpanish.Add("Friends","AMIGOS");
		
		m_EnglishSpanish.Add("New Record!!","Nuevo record!");
		m_EnglishSpanish.Add("Game over","GAME OVER");
		
		
		m_EnglishSpanish.Add("How to destroy rocks?","¿Como destruir rocas?");
		m_EnglishSpanish.Add("How to attack?","¿Como atacar?");
		m_EnglishSpanish.Add("Some heroes can destroy rocks","Algunos heroes pueden romper rocas");
		m_EnglishSpanish.Add("Jump over the enemy to defeat it","Derrota a los enemigos saltando encima");
	
		m_EnglishSpanish.Add("Warning","Aviso");
		m_EnglishSpanish.Add("Do you want spend?","¿Quieres gastarte?");
		
		m_EnglishSpanish.Add("Restore score","Recuperar puntos");
		m_EnglishSpanish.Add("Continue your score","Continua tu puntuación");
		
		m_EnglishSpanish.Add("spending","gastando");
		
		
		m_EnglishSpanish.Add("Hits Enemies","Golpea Enemigos");
		
		m_EnglishSpanish.Add("Language","Idioma");				
		
		m_EnglishSpanish.Add("How to change hero?","¿Como cambiar de Heroe?");
		m_EnglishSpanish.Add("During the game, push this button to change","Durante el juego, pulsa este boton para cambiar");
		
		
		
		// The text present when Start runs becomes the lookup key, so the label must hold the
		// exact English string at that point.
		m_TextoEnIngles = ( transform.GetComponent("TextMesh") as TextMesh).text;
		
		if(m_EnglishChinese.ContainsKey(m_TextoEnIngles))
		{
			m_TextoEnChino = m_EnglishChinese[m_TextoEnIngles];
		}
		else
		{
			// A missing entry only logs, and the matching public field keeps its previous value.
			Debug.Log(" [Error en cadena chino] : " + m_TextoEnIngles );
		}
		
		// The Spanish lookup is separate from the Chinese one, so a label can be missing from one
		// table and still be found in the other.
		if(m_EnglishSpanish.ContainsKey(m_TextoEnIngles))
		{
			m_TextoEnSpanish = m_EnglishSpanish[m_TextoEnIngles];
		}
		else
		{
			Debug.Log(" [Error en cadena español] : " + m_TextoEnIngles );
		}

		// Start wraps only the English text; the other languages are wrapped when Update first
		// selects them.
		if(m_CaracteresPorLinea > 0)
		{
			(transform.GetComponent("TextMesh") as TextMesh).text = ResolveTextSize(m_TextoEnIngles, m_CaracteresPorLinea);  
			
		}

	}
	
	
	void Update () {
		
		if(GameManager.m_Language == "english")
		{
			if((transform.GetComponent("TextMesh") as TextMesh).text != m_TextoEnIngles)
			{
				if(m_CaracteresPorLinea > 0)
				{
					(transform.GetComponent("TextMesh") as TextMesh).text = ResolveTextSize(m_TextoEnIngles, m_CaracteresPorLinea);
				}
				else
				{
					(transform.GetComponent("TextMesh") as TextMesh).text = m_TextoEnIngles;
				}
			}
		}
		else if(GameManager.m_Language == "spanish")
		{
			if((transform.GetComponent("TextMesh") as TextMesh).text != m_TextoEnSpanish)
			{
				if(m_CaracteresPorLinea > 0)
				{
					(transform.GetComponent("TextMesh") as TextMesh).text = ResolveTextSize(m_TextoEnSpanish, m_CaracteresPorLinea);
				}
				else
				{
					(transform.GetComponent("TextMesh") as TextMesh).text = m_TextoEnSpanish;
				}
			}
		}
		else
		{
			// Reached for any language value other than english and spanish.
			if((transform.GetComponent("TextMesh") as TextMesh).text != m_TextoEnChino)
			{
				if(m_CaracteresPorLinea > 0)
				{
					(transform.GetComponent("TextMesh") as TextMesh).text = ResolveTextSize(m_TextoEnChino, m_CaracteresPorLinea);
				}
				else
				{
					(transform.GetComponent("TextMesh") as TextMesh).text = m_TextoEnChino;
				}
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Adds each word to the current line with a leading space while the line stays within
	/// lineLength. Otherwise it ends the line with a newline and starts the next line with the
	/// word, and a word longer than lineLength stays whole on its own line. For "Buy Next Level" at
	/// width 8, " Buy" fits, " Buy Next" is 9 characters so it wraps, and "Next Level" is 10 so it
	/// wraps again.
	/// </summary>
	string ResolveTextSize(string input, int lineLength) {
	
	 // Split string by char " "
	 string[] words = input.Split(" "[0]);
	
	 // Prepare result
	 string result = string.Empty;
	
	 // Temp line string
	 string lineTemp = string.Empty;
	
	 // for each all words 
	 foreach(string s in words)
	 {
             // Append current word into line
	         string lineWithWord = lineTemp + " " + s;
	
	         // If line lenght is bigger than lineLength
	         if ( lineWithWord.Length > lineLength)
	         {
	                 // Append current line into result
	                 result += lineTemp + "\n";
	                 // Remain word append into new line
	                 lineTemp = s;
	         }
	         else {
	
	                 // Append cuttent word into line
	                 lineTemp = lineWithWord;
	         }
	}
	
	 // Append last line into result   
	 result += lineTemp;
	 // The first character is always either the first line's leading space or the newline added
	 // when the first word alone overflows, so dropping it leaves three lines: Buy, Next and Level
	 // in the example.
	 return result.Substring(1, result.Length-1);
	} 
}
