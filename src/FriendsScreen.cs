/*
 * Runs a Facebook-linked friends panel in a Unity game. It pages a deserialized friend list four
 * entries at a time into fixed name, picture and invite-button slots, and it posts feed stories
 * and app requests when a button name appears in the PlayerPrefs key "LastButtonPressed". It also
 * shows friends' scores as in-game banners and as top-friend icons. Update is the hub: each frame
 * it runs TestTopFriend, handles the button key, resets paging while its renderer is hidden, and
 * on the ready screen refreshes the top-friend icons. The static lists m_listFriendPlaying and
 * m_listFriendPlayingScore are read as parallel, so the score at an index belongs to the ID at
 * that index. Profile pictures are cached as PNG files named by ID under the persistent data path
 * and are looked up with PictureExists before any download.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using System.IO;
using Facebook.MiniJSON;

public class FriendsScreen : MonoBehaviour {
	public GameObject TopFriendPlaying;
	/// <summary>
	/// Holds up to two banner instances at once; m_CurTopFriendPlaying1Val keeps the score that
	/// spawned the first banner, or -1 when there is none, so a second banner can only appear for a
	/// different score.
	/// </summary>
	private GameObject m_CurTopFriendPlaying1;
	private GameObject m_CurTopFriendPlaying2;
	private int m_CurTopFriendPlaying1Val = -1;
	/// <summary>
	/// Each localized array is indexed by GetLanguageIdx, so every array must keep exactly three
	/// entries in the same order as the others.
	/// </summary>
	private string[] str_Nuevo_record = {"New Record!!","新紀錄！！","Nuevo Record!!"};
	private string[] str_Su_propio_record = {" has surpassed his own record, "," 他已經超越了自己的紀錄，他有 "," ha superado su propio record, tiene "};
	private string[] str_puntos = {" points !!","分！！"," puntos!!"};
	private string[] str_desbloqueado = {"unlocked","解锁","desbloqueado"};
	private string[] str_ven_a_jugar = {"Come play this great videogame!","快来玩这个伟大的视频游戏！","Ven a jugar a este gran videojuego!"};
	private string[] str_invitacion = {"Announcement","公告","invitacion"};
	private string[] str_gran_juego_y_gratis = {"This is a very funny game for android and It's free!!!","这是一个非常有趣的游戏为Android和它是免费的！","Este es un juego muy divertido para android y es gratis !!!"};

	public TextMesh nameLabelMesh1;
	public TextMesh nameLabelMesh2;
	public TextMesh nameLabelMesh3;
	public TextMesh nameLabelMesh4;
	public SpriteRenderer IconoMesh1;
	public SpriteRenderer IconoMesh2;
	public SpriteRenderer IconoMesh3;
	public SpriteRenderer IconoMesh4;
	public SpriteRenderer RenderBtnInvita1;
	public SpriteRenderer RenderBtnInvita2;
	public SpriteRenderer RenderBtnInvita3;
	public SpriteRenderer RenderBtnInvita4;
	public MeshRenderer[] IconoMeshTop;
	public TextMesh[] IconoTextMeshTop;
	public TextMesh pageLabelMesh;
	public MeshRenderer profilePictureRenderer1;
	public MeshRenderer profilePictureRenderer2;
	public MeshRenderer profilePictureRenderer3;
	public MeshRenderer profilePictureRenderer4;
	/// <summary>
	/// Hold the friend IDs shown in the four slots; the invite handlers post to these IDs, and
	/// UpdateProfilePictureTexture compares against them to drop pictures that arrive for a slot
	/// whose friend has changed.
	/// </summary>
	public string fbIdSlot1 = string.Empty;
	public string fbIdSlot2 = string.Empty;
	public string fbIdSlot3 = string.Empty;
	public string fbIdSlot4 = string.Empty;
	/// <summary>
	/// Passes the slot index to UpdateProfilePictureTexture, which copies it before its first
	/// yield, so the next UpdatePicture call can safely overwrite it.
	/// </summary>
	private int CurPictureToUpdate;
	/// <summary>
	/// Index of the first entry ListDown will draw next; after a page is drawn it points one page
	/// past that page, so the visible page number is m_CurPosInList / 4.
	/// </summary>
	private int m_CurPosInList;
	private FBResult m_FriendList;
	/// <summary>
	/// Parsed friend JSON; the paging code expects a "data" list whose items carry "id" and "name".
	/// </summary>
	private Dictionary<string,object> m_Result;
	/// <summary>
	/// Set on every frame the renderer is hidden and consumed on the first visible frame, which
	/// triggers a single redraw of page one.
	/// </summary>
	private bool m_NeedUpdate = true;
	/// <summary>
	/// ID of the friend whose banner texture was last applied; TestTopFriend refuses to show that
	/// ID again, so the same friend is not announced twice in a row.
	/// </summary>
	private string m_LastFriendIDShowed = string.Empty;
	private float m_CurTime = 0f;

	/// <summary>
	/// Text of the most recent SDK response, stored by LogCallback.
	/// </summary>
	public static string m_UltimaRespuestaFB = string.Empty;
	public static List<string> m_listFriendPlaying = new List<string>();
	public static List<string> m_listFriendPlayingScore = new List<string>();
	/// <summary>
	/// Static, so it is shared by every instance: an invite button does nothing for an ID already
	/// in this list.
	/// </summary>
	public static List<string> m_listFriendInvited = new List<string>();
	/// <summary>
	/// When this is true on the ready screen, the top-friend icons are cleared and UpdateTopFriends
	/// is run once more, and the flag is then reset.
	/// </summary>
	public static bool m_ActualizaListaAmigosQueJuegan = false;

	void Awake(){
		m_FriendList = null;


		m_LastFriendIDShowed = string.Empty;
	}

	/// <summary>
	/// Maps GameManager.m_Language to a column of the string arrays: "english" gives 0, "spanish"
	/// gives 2, and any other value falls back to 1.
	/// </summary>
	int GetLanguageIdx(){
		if(GameManager.m_Language=="english"){
			return 0;
		}
		else if(GameManager.m_Language=="spanish"){
			return 2;
		}
		return 1;
	}
	
	/// <summary>
	/// Runs every frame. It spawns a banner when the live score equals a friend's stored score, and
	/// it removes banners when play ends or when they pass x = -8.
	/// </summary>
	void TestTopFriend(){
		if(!FB.IsLoggedIn || m_listFriendPlayingScore.Count == 0){
			m_LastFriendIDShowed = string.Empty;
			return;
		}

		int scoreActual = GameManager.m_contadorColum;

		if(GameManager.CurrentScreen == "PlayingScreen" || GameManager.CurrentScreen == "PauseScreen"){
			// The match is on strings: a score of 30 matches the entry "30". IndexOf returns the
			// first friend with that score, so when two friends share a score, only the first is
			// announced.
			if(m_listFriendPlayingScore.Contains(scoreActual.ToString()) && !GameManager.m_HayEnemigo){
				string proxFriendID = m_listFriendPlaying[m_listFriendPlayingScore.IndexOf(scoreActual.ToString())];
				// Skips the player's own ID and the friend just shown. m_LastFriendIDShowed is set
				// only after the banner texture has loaded, so until then this check does not
				// block a repeat.
				if(proxFriendID == FB.UserId || proxFriendID == m_LastFriendIDShowed){
					Debug.Log ("IDX "+m_LastFriendIDShowed+" Ya se mostro");
					return;
				}

				// While the score stays equal to m_CurTopFriendPlaying1Val, the else branch below
				// cannot fire, which stops a second banner from being spawned every frame for the
				// same score.
				if(m_CurTopFriendPlaying1 == null){
					m_CurTopFriendPlaying1 = Instantiate(TopFriendPlaying,new Vector3(5f,4.3f,-12f),Quaternion.identity) as GameObject;
					m_CurTopFriendPlaying1Val = scoreActual;
					// The coroutine is started by name with a single string argument, the friend
					// ID, and loads that friend's cached picture onto the banner.
					StartCoroutine("UpdateTopPlaying1",proxFriendID);
					Debug.Log ("PROXIMO AMIGO IDX 1: "+proxFriendID);
					// If the prefab lacks this child, the banner still shows but without its score
					// text.
					Transform textObj = m_CurTopFriendPlaying1.transform.FindChild("Label Playing Points");
					if(textObj){
						textObj.GetComponent<TextMesh>().text = scoreActual.ToString();
					}
				}
				else if(m_CurTopFriendPlaying1Val != scoreActual && m_CurTopFriendPlaying2 == null){
					m_CurTopFriendPlaying2 = Instantiate(TopFriendPlaying,new Vector3(5f,4.3f,-12f),Quaternion.identity) as GameObject;
					StartCoroutine("UpdateTopPlaying2",proxFriendID);
					Debug.Log ("PROXIMO AMIGO IDX 2: "+proxFriendID);
					Transform textObj = m_CurTopFriendPlaying2.transform.FindChild("Label Playing Points");
					if(textObj){
						textObj.GetComponent<TextMesh>().text = scoreActual.ToString();
					}
				}
			}
		}
		else {
			// Leaving the playing and pause screens destroys both banners and resets the stored
			// score, so the next match starts from an empty state.
			if(m_CurTopFriendPlaying1 != null){
				DestroyImmediate(m_CurTopFriendPlaying1);
				m_CurTopFriendPlaying1 = null;
				m_CurTopFriendPlaying1Val = -1;
			}
			if(m_CurTopFriendPlaying2 != null){
				DestroyImmediate(m_CurTopFriendPlaying2);
				m_CurTopFriendPlaying2 = null;
			}
		}

		// Once a banner's x position drops below -8 it is destroyed and its slot is freed for the
		// next matching score.
		if(m_CurTopFriendPlaying1){
			if(m_CurTopFriendPlaying1.transform.position.x < -8f){
				DestroyImmediate(m_CurTopFriendPlaying1);
				m_CurTopFriendPlaying1 = null;
				m_CurTopFriendPlaying1Val = -1;
			}
		}
		if(m_CurTopFriendPlaying2){
			if(m_CurTopFriendPlaying2.transform.position.x < -8f){
				DestroyImmediate(m_CurTopFriendPlaying2);
				m_CurTopFriendPlaying2 = null;
			}
		}
	}

	/// <summary>
	/// Shared callback for every Feed and AppRequest call in this class; it only records and logs
	/// the response text.
	/// </summary>
	void LogCallback(FBResult response){
		m_UltimaRespuestaFB = response.Text;
		Debug.Log("Ultima respuesta: --"+m_UltimaRespuestaFB+"--");
	}
	
	/// <summary>
	/// Each button branch first overwrites the key, so a press acts once, and the branches that
	/// follow no longer match in the same frame; at most one action runs per frame.
	/// </summary>
	void Update(){
		TestTopFriend ();

		if(PlayerPrefs.GetString("LastButtonPressed") == "Share_to_facebook_btn"){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			// Passes an empty first argument, whereas the invite handlers pass a friend ID in that
			// position.
			FB.Feed("","https://play.google.com/store/apps/details?id=com.example.app","Super Floppy Pig","Super Floppy Pig "+str_invitacion[GetLanguageIdx()],str_gran_juego_y_gratis[GetLanguageIdx()],"http://game-images.example/icono.png","","","","",null,LogCallback);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Share_New_Record_btn"){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			FB.Feed("","https://play.google.com/store/apps/details?id=com.example.app","Super Floppy Pig",str_Nuevo_record[GetLanguageIdx()],"¡¡ "+GameManager.m_userName+str_Su_propio_record[GetLanguageIdx()]+GameManager.m_CurrentRecord+str_puntos[GetLanguageIdx()],"http://game-images.example/iconoTrofeo.png","","","","",null,LogCallback);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Share_Unlock_batpig_btn"){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			FB.Feed("","https://play.google.com/store/apps/details?id=com.example.app","Super Floppy Pig","Batpig "+str_desbloqueado[GetLanguageIdx()],GameManager.m_userName,"http://game-images.example/iconoBatPig.jpg","","","","",null,LogCallback);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Share_Unlock_fhor_btn"){
			// Writes "ForzarSave" instead of an empty string; no branch in this method matches
			// that value, so nothing here acts on it again.
			PlayerPrefs.SetString("LastButtonPressed","ForzarSave");
			FB.Feed("","https://play.google.com/store/apps/details?id=com.example.app","Super Floppy Pig","Fhor "+str_desbloqueado[GetLanguageIdx()],GameManager.m_userName,"http://game-images.example/iconoFhor.png","","","","",null,LogCallback);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Share_Unlock_forch_btn"){
			PlayerPrefs.SetString("LastButtonPressed","ForzarSave");
			FB.Feed("","https://play.google.com/store/apps/details?id=com.example.app","Super Floppy Pig","Florch "+str_desbloqueado[GetLanguageIdx()],GameManager.m_userName,"http://game-images.example/iconoForch.jpg","","","","",null,LogCallback);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Share_To_Friends_btn"){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			// Opens the app-request dialog with the localized invitation message; the null
			// arguments leave recipients and filters to the dialog.
			FB.AppRequest(str_ven_a_jugar[GetLanguageIdx()], null, null,null,null, "", "Super Floppy Pig", LogCallback);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Share_Unlock_sayan_btn"){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			FB.Feed("","https://play.google.com/store/apps/details?id=com.example.app","Super Floppy Pig","Ninja flop "+str_desbloqueado[GetLanguageIdx()],GameManager.m_userName,"http://game-images.example/iconoNinja.jpg","","","","",null,LogCallback);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Share_Unlock_superpig_btn"){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			FB.Feed("","https://play.google.com/store/apps/details?id=com.example.app","Super Floppy Pig","Superpig "+str_desbloqueado[GetLanguageIdx()],GameManager.m_userName,"http://game-images.example/iconoSuperPig.png","","","","",null,LogCallback);
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Friend_Down_Btn"){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			ListDown();
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "Friend_Up_Btn"){
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			ListUp();
		}
		// Slot invite: posts to the friend currently in slot 1, at most once per run for that ID.
		if(PlayerPrefs.GetString("LastButtonPressed") == "InvitaAmigo_1"){
			Debug.Log ("Pressing facebook button 1");
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);

			string idFriend1 = fbIdSlot1;
			if(!m_listFriendInvited.Contains(idFriend1)){
				FB.Feed(fbIdSlot1,"https://play.google.com/store/apps/details?id=com.example.app",nameLabelMesh1.text,"Super Floppy Pig "+str_invitacion[GetLanguageIdx()],str_gran_juego_y_gratis[GetLanguageIdx()],"http://game-images.example/icono.png","","","","",null,LogCallback);
				// The ID is recorded right after the call, before any callback, so whatever the
				// response, that friend is not offered again this run.
				m_listFriendInvited.Add(idFriend1);
			}
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "InvitaAmigo_2"){
			Debug.Log ("Pressing facebook button 2");
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);

			string idFriend2 = fbIdSlot2;
			if(!m_listFriendInvited.Contains(idFriend2)){
				FB.Feed(fbIdSlot2,"https://play.google.com/store/apps/details?id=com.example.app",GameManager.m_userName,"Super Floppy Pig "+str_invitacion[GetLanguageIdx()],str_gran_juego_y_gratis[GetLanguageIdx()],"http://game-images.example/icono.png","","","","",null,LogCallback);
				m_listFriendInvited.Add(idFriend2);
			}
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "InvitaAmigo_3"){
			Debug.Log ("Pressing facebook button 3");
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);

			string idFriend3 = fbIdSlot3;
			if(!m_listFriendInvited.Contains(idFriend3)){
				FB.Feed(fbIdSlot3,"https://play.google.com/store/apps/details?id=com.example.app",GameManager.m_userName,"Super Floppy Pig "+str_invitacion[GetLanguageIdx()],str_gran_juego_y_gratis[GetLanguageIdx()],"http://game-images.example/icono.png","","","","",null,LogCallback);
				m_listFriendInvited.Add(idFriend3);
			}
		}
		if(PlayerPrefs.GetString("LastButtonPressed") == "InvitaAmigo_4"){
			Debug.Log ("Pressing facebook button 4");
			PlayerPrefs.SetString("LastButtonPressed",string.Empty);
			if(!m_listFriendInvited.Contains(fbIdSlot4)){
				FB.Feed(fbIdSlot4,"https://play.google.com/store/apps/details?id=com.example.app",GameManager.m_userName,"Super Floppy Pig "+str_invitacion[GetLanguageIdx()],str_gran_juego_y_gratis[GetLanguageIdx()],"http://game-images.example/icono.png","","","","",null,LogCallback);
				m_listFriendInvited.Add(fbIdSlot4);
			}
		}
		
		// While this object's renderer is hidden, paging is reset to the start; on the first
		// visible frame, a logged-in user then gets page one drawn by ListDown.
		if(!renderer.enabled){
			m_CurPosInList = 0;
			m_NeedUpdate = true;
		}
		else if(m_NeedUpdate){
			m_NeedUpdate = false;
			if(FB.IsLoggedIn){
				ListDown();
			}
		}

		// On the ready screen, a logged-in user with no pending refresh gets UpdateTopFriends
		// restarted whenever accumulated deltaTime passes one second. Because that coroutine sets
		// timeScale to 0 and deltaTime scales with it, this timer stands still while a refresh is
		// running.
		if(GameManager.CurrentScreen == "ReadyScreen"){
			if(FB.IsLoggedIn && !m_ActualizaListaAmigosQueJuegan){
				m_CurTime += Time.deltaTime;
				if(m_CurTime > 1f){
					m_CurTime = 0f;
					StartCoroutine("UpdateTopFriends");
				}
			}
			else {
				// Without a login, or when a refresh is requested, all top icons are blanked
				// first; this also empties their textures, so the next UpdateTopFriends reloads
				// every icon.
				for(int i = 0;i < IconoMeshTop.Length;i++){
					IconoMeshTop[i].enabled = false;
					IconoMeshTop[i].materials[0].mainTexture = null;
					IconoTextMeshTop[i].text = string.Empty;
				}
				if(m_ActualizaListaAmigosQueJuegan){
					m_ActualizaListaAmigosQueJuegan = false;
					StartCoroutine("UpdateTopFriends");
				}
			}
		}
	}

	/// <summary>
	/// Reads only the PNG that SaveTexture cached for this ID and never downloads. It does nothing
	/// if the banner is already gone when the coroutine starts.
	/// </summary>
	private	IEnumerator UpdateTopPlaying1(string id){
		if(m_CurTopFriendPlaying1){
			string url = "file://" + Application.persistentDataPath + "/" + id + ".png";
			WWW www = new WWW(url);
			yield return www;
			Texture2D _texture = www.texture;
			
			m_CurTopFriendPlaying1.GetComponent<MeshRenderer>().materials[0].mainTexture = _texture;
			m_LastFriendIDShowed = id;
		}
	}

	private	IEnumerator UpdateTopPlaying2(string id){
		if(m_CurTopFriendPlaying2){
			string url = "file://" + Application.persistentDataPath + "/" + id + ".png";
			WWW www = new WWW(url);
			yield return www;
			Texture2D _texture = www.texture;
			
			m_CurTopFriendPlaying2.GetComponent<MeshRenderer>().materials[0].mainTexture = _texture;
			m_LastFriendIDShowed = id;
		}
	}

	/// <summary>
	/// Fills the top-friend icons in list order, up to the number of icons, and skips any icon that
	/// already has a texture, so repeated runs only fill gaps. Each picture comes from the cache
	/// file or is downloaded and then saved.
	/// </summary>
	private	IEnumerator UpdateTopFriends(){
		m_LastFriendIDShowed = string.Empty;
		Debug.Log ("<<<<<<Actualizando imagenes Top friends>>>>>>");
		// Pauses scaled time while pictures load; the waits below are on downloads, not on scaled
		// time, so the loop still advances, and timeScale is restored to 1 at the end.
		Time.timeScale = 0.0f;
		for(int i = 0;i < m_listFriendPlaying.Count;i++){
			if(i < IconoMeshTop.Length && IconoMeshTop[i].materials[0].mainTexture == null){
				string url = string.Empty;
				bool save = false;
				if(PictureExists(m_listFriendPlaying[i])){
					url = "file://" + Application.persistentDataPath + "/" + m_listFriendPlaying[i] + ".png";
				}
				else {
					string picStr = "https://graph.facebook.com/" + m_listFriendPlaying[i] + "/picture?type=large&return_ssl_resources=1";
					url = picStr + "&access_token=" + FB.AccessToken;
					save = true;
				}
				WWW www = new WWW(url);
				yield return www;
				Texture2D _texture = www.texture;
				if(save){
					SaveTexture(_texture,m_listFriendPlaying[i]);
				}

				IconoMeshTop[i].enabled = true;
				// Fits the picture into a 0.5 by 1 box: a 200x100 image gives aspect 2 and a scale
				// of (0.5, 0.5); a 100x200 image gives aspect 0.5 and a scale of (0.25, 1).
				float aspecto = (float)_texture.width/(float)_texture.height;
				if(aspecto>1f){
					IconoMeshTop[i].transform.localScale = new Vector3(0.5f, 1f/aspecto,1f);
				}else{
					IconoMeshTop[i].transform.localScale = new Vector3(aspecto/2f, 1,1f);
				}
				
				IconoMeshTop[i].materials[0].mainTexture = _texture;
				// IndexOf returns i unless the same ID appears earlier in the list, in which case
				// the earlier entry's score is shown.
				IconoTextMeshTop[i].text = m_listFriendPlayingScore[m_listFriendPlaying.IndexOf(m_listFriendPlaying[i])];
			}
		}
		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Entry point for the friend list: it stores the response, parses its JSON text and draws a
	/// page with ListDown, starting from the current m_CurPosInList rather than resetting it.
	/// </summary>
	public void SetListOfFriends(FBResult result){
		m_FriendList = result;
		
		m_Result = (Json.Deserialize(m_FriendList.Text)) as Dictionary<string,object>;
		
		ListDown();
	}

	/// <summary>
	/// Draws the four entries starting at m_CurPosInList, then advances it by four and writes
	/// "page/pages". Slots are blanked and their buttons hidden first, so a short last page leaves
	/// its unused slots empty.
	/// </summary>
	private void ListDown(){
		// Paging past the end does nothing, leaving the current page on screen; so does a call
		// before SetListOfFriends has set m_Result, which then draws the page itself.
		if(m_Result == null || (m_Result["data"] as IList<object>) == null ||
		   m_CurPosInList >= (m_Result["data"] as IList<object>).Count)
			return;
		
		nameLabelMesh1.text = string.Empty;
		nameLabelMesh2.text = string.Empty;
		nameLabelMesh3.text = string.Empty;
		nameLabelMesh4.text = string.Empty;
		
		// Placeholder text only; the real page label is written at the end of the method.
		pageLabelMesh.text = "1/1";
		
		profilePictureRenderer1.materials[0].mainTexture = null;
		profilePictureRenderer2.materials[0].mainTexture = null;
		profilePictureRenderer3.materials[0].mainTexture = null;
		profilePictureRenderer4.materials[0].mainTexture = null;
		
		RenderBtnInvita1.enabled = false;
		RenderBtnInvita2.enabled = false;
		RenderBtnInvita3.enabled = false;
		RenderBtnInvita4.enabled = false;
		
		IconoMesh1.enabled = false;
		IconoMesh2.enabled = false;
		IconoMesh3.enabled = false;
		IconoMesh4.enabled = false;
		
		for(int i = 0;i < (m_Result["data"] as IList<object>).Count; i++)
		{
			if(i >= m_CurPosInList && i < m_CurPosInList + 4){
				int curPos = i-m_CurPosInList;
				string friendID = ((m_Result["data"] as IList<object>)[i] as IDictionary<string,object>)["id"].ToString();
				// The picture coroutine runs only up to its first yield here, so its stale-slot
				// check runs later, after the switch below has stored this friend's ID in the
				// slot.
				UpdatePicture(friendID,curPos);
				string testName = ((m_Result["data"] as IList<object>)[i] as IDictionary<string,object>)["name"].ToString();
				bool testPlaying = false;
				// A friend found among players gets the score appended, for example "Sam" with
				// score "42" becomes "Sam (42)", and is shown with the playing icon instead of the
				// invite button.
				if(m_listFriendPlaying.Contains(friendID)){
					testPlaying = true;
					testName += " ("+m_listFriendPlayingScore[m_listFriendPlaying.IndexOf(friendID)]+")";
				}
				switch(curPos){
				case 0:
					// Wraps the name to lines of at most 25 characters, with no more than two
					// lines.
					nameLabelMesh1.text = ResolveTextSize(testName,25,2);
					fbIdSlot1 = friendID;
					if(testPlaying) {IconoMesh1.enabled = true;RenderBtnInvita1.enabled = false;}//No mostrar el boton
					else {IconoMesh1.enabled = false;RenderBtnInvita1.enabled = true;}//mostrar el boton, no esta jugando
					break;
				case 1:
					nameLabelMesh2.text = ResolveTextSize(testName,25,2);
					fbIdSlot2 = friendID;
					if(testPlaying) {IconoMesh2.enabled = true;RenderBtnInvita2.enabled = false;}//No mostrar el boton
					else {IconoMesh2.enabled = false;RenderBtnInvita2.enabled = true;}//mostrar el boton, no esta jugando
					break;
				case 2:
					nameLabelMesh3.text = ResolveTextSize(testName,25,2);
					fbIdSlot3 = friendID;
					if(testPlaying) {IconoMesh3.enabled = true;RenderBtnInvita3.enabled = false;}//No mostrar el boton
					else {IconoMesh3.enabled = false;RenderBtnInvita3.enabled = true;}//mostrar el boton, no esta jugando
					break;
				case 3:
					nameLabelMesh4.text = ResolveTextSize(testName,25,2);
					fbIdSlot4 = friendID;
					if(testPlaying) {IconoMesh4.enabled = true;RenderBtnInvita4.enabled = false;}//No mostrar el boton
					else {IconoMesh4.enabled = false;RenderBtnInvita4.enabled = true;}//mostrar el boton, no esta jugando
					break;
				}
			}
		}
		
		m_CurPosInList += 4;
		// Rounds the page count up: with 10 entries, 10/4 gives 2 and the full pages hold 8, so
		// pages becomes 3; after the first page the label reads "1/3".
		int pages = (m_Result["data"] as IList<object>).Count/4;
		int entriesInFullPages = ((m_Result["data"] as IList<object>).Count/4)*4;
		if((m_Result["data"] as IList<object>).Count > entriesInFullPages)pages++;
		pageLabelMesh.text = (m_CurPosInList/4)+"/"+pages;
	}
	
	/// <summary>
	/// Because m_CurPosInList already points one page past the visible page, this steps back two
	/// pages. If page 3 is showing (position 12), it moves to 4, draws entries 4 to 7 and leaves
	/// position 8, giving the label "2/N". From page 1 it clamps to 0 and redraws page 1.
	/// </summary>
	private void ListUp(){
		if(m_CurPosInList < 8)m_CurPosInList = 0;
		else m_CurPosInList -= 8;
		
		nameLabelMesh1.text = string.Empty;
		nameLabelMesh2.text = string.Empty;
		nameLabelMesh3.text = string.Empty;
		nameLabelMesh4.text = string.Empty;
		
		pageLabelMesh.text = "1/1";
		
		profilePictureRenderer1.materials[0].mainTexture = null;
		profilePictureRenderer2.materials[0].mainTexture = null;
		profilePictureRenderer3.materials[0].mainTexture = null;
		profilePictureRenderer4.materials[0].mainTexture = null;
		
		for(int i = 0;i < (m_Result["data"] as IList<object>).Count; i++)
		{
			if(i >= m_CurPosInList && i < m_CurPosInList + 4){
				int curPos = i-m_CurPosInList;
				string friendID = ((m_Result["data"] as IList<object>)[i] as IDictionary<string,object>)["id"].ToString();
				UpdatePicture(friendID,curPos);
				string testName = ((m_Result["data"] as IList<object>)[i] as IDictionary<string,object>)["name"].ToString();
				bool testPlaying = false;
				if(m_listFriendPlaying.Contains(friendID)){
					testPlaying = true;
					testName += " ("+m_listFriendPlayingScore[m_listFriendPlaying.IndexOf(friendID)]+")";
				}
				switch(curPos){
				case 0:
					nameLabelMesh1.text = ResolveTextSize(testName,25,2);
					fbIdSlot1 = friendID;
					if(testPlaying) {IconoMesh1.enabled = true;RenderBtnInvita1.enabled = false;}//No mostrar el boton
					else {IconoMesh1.enabled = false;RenderBtnInvita1.enabled = true;}//mostrar el boton, no esta jugando
					break;
				case 1:
					nameLabelMesh2.text = ResolveTextSize(testName,25,2);
					fbIdSlot2 = friendID;
					if(testPlaying) {IconoMesh2.enabled = true;RenderBtnInvita2.enabled = false;}//No mostrar el boton
					else {IconoMesh2.enabled = false;RenderBtnInvita2.enabled = true;}//mostrar el boton, no esta jugando
					break;
				case 2:
					nameLabelMesh3.text = ResolveTextSize(testName,25,2);
					fbIdSlot3 = friendID;
					if(testPlaying) {IconoMesh3.enabled = true;RenderBtnInvita3.enabled = false;}//No mostrar el boton
					else {IconoMesh3.enabled = false;RenderBtnInvita3.enabled = true;}//mostrar el boton, no esta jugando
					break;
				case 3:
					nameLabelMesh4.text = ResolveTextSize(testName,25,2);
					fbIdSlot4 = friendID;
					if(testPlaying) {IconoMesh4.enabled = true;RenderBtnInvita4.enabled = false;}//No mostrar el boton
					else {IconoMesh4.enabled = false;RenderBtnInvita4.enabled = true;}//mostrar el boton, no esta jugando
					break;
				}
			}
		}
		
		m_CurPosInList += 4;
		int pages = (m_Result["data"] as IList<object>).Count/4;
		int entriesInFullPages = ((m_Result["data"] as IList<object>).Count/4)*4;
		if((m_Result["data"] as IList<object>).Count > entriesInFullPages)pages++;
		pageLabelMesh.text = (m_CurPosInList/4)+"/"+pages;
	}

	/// <summary>
	/// The string-based StartCoroutine accepts only one argument, so the slot index travels through
	/// CurPictureToUpdate.
	/// </summary>
	public void UpdatePicture(string name,int idx){
		CurPictureToUpdate = idx;
		StartCoroutine("UpdateProfilePictureTexture",name);
	}

	/// <summary>
	/// Fetches one friend's picture from the cache or from the Graph API (saving it in the latter
	/// case), then scales it into its slot, keeping the aspect ratio within a 0.57 by 0.53 box.
	/// </summary>
	private IEnumerator UpdateProfilePictureTexture(string name){
		string picStr = "https://graph.facebook.com/" + name + "/picture?type=large&return_ssl_resources=1";
		int pos = CurPictureToUpdate;
		// LoadImage replaces this 256x256 size with the dimensions of the cached file.
		Texture2D _texture = new Texture2D(256,256);
		if(PictureExists(name)){
			LoadTexture2D(name,_texture);
			// Yields one frame on the cached path as well, so both paths resume only after
			// ListDown has filled in the slot IDs.
			yield return _texture;
		}
		else{
			string url = picStr + "&access_token=" + FB.AccessToken;
			WWW www = new WWW(url);
			yield return www;
			_texture = www.texture;
			SaveTexture(_texture,name);
		}
		// A page changed during the download holds other friends now: their slots keep theirs.
		if(new string[]{fbIdSlot1,fbIdSlot2,fbIdSlot3,fbIdSlot4}[pos] != name)
			yield break;
		
		float aspecto=0f;
		switch(pos){
		case 0:
			// A 200x100 picture gives aspect 2 and a scale of (0.57, 0.265); a 100x200 picture
			// gives aspect 0.5 and a scale of (0.285, 0.53).
			aspecto = (float)_texture.width/(float)_texture.height;
			if(aspecto>1f){
				profilePictureRenderer1.transform.localScale = new Vector3(0.57f,1f/aspecto*0.53f,1);
			}
			else {profilePictureRenderer1.transform.localScale = new Vector3(aspecto*0.57f,0.53f,1);}
			profilePictureRenderer1.materials[0].mainTexture = _texture;
			break;
		case 1:
			aspecto = (float)_texture.width/(float)_texture.height;
			if(aspecto>1f){
				profilePictureRenderer2.transform.localScale = new Vector3(0.57f,1f/aspecto*0.53f,1);
			}
			else {profilePictureRenderer2.transform.localScale = new Vector3(aspecto*0.57f,0.53f,1);}
			profilePictureRenderer2.materials[0].mainTexture = _texture;
			break;
		case 2:
			aspecto = (float)_texture.width/(float)_texture.height;
			if(aspecto>1f){
				profilePictureRenderer3.transform.localScale = new Vector3(0.57f,1f/aspecto*0.53f,1);
			}
			else {profilePictureRenderer3.transform.localScale = new Vector3(aspecto*0.57f,0.53f,1);}
			profilePictureRenderer3.materials[0].mainTexture = _texture;
			break;
		case 3:
			aspecto = (float)_texture.width/(float)_texture.height;
			if(aspecto>1f){
				profilePictureRenderer4.transform.localScale = new Vector3(0.57f,1f/aspecto*0.53f,1);
			}
			else {profilePictureRenderer4.transform.localScale = new Vector3(aspecto*0.57f,0.53f,1);}
			profilePictureRenderer4.materials[0].mainTexture = _texture;
			break;
		}
	}
	
	/// <summary>
	/// Re-encodes the texture as PNG and writes it to persistentDataPath/ID.png, replacing any
	/// earlier file with that name.
	/// </summary>
	void SaveTexture(Texture2D _texture,string name){
		byte[] bits = _texture.EncodeToPNG(); 
		File.WriteAllBytes(Application.persistentDataPath+ "/"+name+".png",bits);
	}
	
	/// <summary>
	/// File.ReadAllBytes throws when the file is missing, so callers check PictureExists first.
	/// </summary>
	void LoadTexture2D(string name,Texture2D _texture){
		_texture.LoadImage(File.ReadAllBytes(Application.persistentDataPath+ "/"+name+".png"));
	}
	
	/// <summary>
	/// Cache lookup used before every picture load; a cached file is reused for as long as it
	/// exists, and nothing in this class deletes it.
	/// </summary>
	bool PictureExists(string name){
		if(File.Exists(Application.persistentDataPath+ "/"+name+".png")){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Fills the given texture from the cache when the file exists; otherwise it builds the same
	/// token-bearing request URL as the coroutine and saves the texture taken from the request.
	/// </summary>
	private void LoadPicture(string name,Texture2D _texture){
		string picStr = "https://graph.facebook.com/" + name + "/picture?type=large&return_ssl_resources=1";
		if(PictureExists(name)){
			LoadTexture2D(name,_texture);
			Debug.Log("Picture "+name+" Loaded");
		}
		else{
			string url = picStr + "&access_token=" + FB.AccessToken;
			WWW www = new WWW(url);
			_texture = www.texture;
			SaveTexture(_texture,name);
			Debug.Log("Picture "+name+" Loaded and saved");
		}
	}

	/// <summary>
	/// Same lookup as the overload above, but it creates its own 128x128 texture, which LoadImage
	/// resizes to the cached file's dimensions on a cache hit, and returns it.
	/// </summary>
	private Texture2D LoadPicture(string name){
		Texture2D _texture = new Texture2D(128,128);
		string picStr = "https://graph.facebook.com/" + name + "/picture?type=large&return_ssl_resources=1";
		if(PictureExists(name)){
			LoadTexture2D(name,_texture);
			Debug.Log("Picture "+name+" Loaded");
		}
		else{
			string url = picStr + "&access_token=" + FB.AccessToken;
			WWW www = new WWW(url);
			_texture = www.texture;
			SaveTexture(_texture,name);
			Debug.Log("Picture "+name+" Loaded and saved");
		}
		return _texture;
	}

	private string ResolveTextSize(string input, int lineLength, int MaxLines) {
		string[] words = input.Split(" "[0]);
		string result = string.Empty;
		string line = string.Empty;
		int lines = 1;
		
		foreach(string s in words) {
			// Every word is prefixed with a space, so the first line always starts with one, and
			// that space is counted in the length check.
			string lineWithWord = line + " " + s;
			if(lineWithWord.Length > lineLength && lines < MaxLines) {
				lines = lines + 1;
				result = result + line + "\n";
				line = s;
			}
			else {
				line = lineWithWord;
			}
		}
		
		result += line;
		// Drops the leading space from the first word. If that first word alone exceeds
		// lineLength, the wrap happens before it, the result starts with "\n" instead of a space,
		// and that newline is what gets removed.
		return result.Substring(1,result.Length-1);
	} 

}
