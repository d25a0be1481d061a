/*
 * Spawns and swaps the playable character and runs the manager's startup setup. CreatePlayer
 * instantiates the prefab picked by m_curPlayer at the default position. ChangePlayer removes the
 * current clone and any magic or laser clones, then respawns at the old position and reapplies the
 * boss and night state. Both give the new PlayerControlador the lives counter for that character,
 * plus the shared smoke and rock settings.
 */
using Facebook.MiniJSON;
using UnityEngine;

public partial class GameManager : MonoBehaviour 
{
	//crea un clon del personaje 
	void CreatePlayer()
	{
		// m_curPlayer indexes the player prefab array, so it must be within its bounds.
		PlayerClone=(GameObject)Instantiate(player[m_curPlayer],PlayerControlador.PosPlayerDefault,Quaternion.identity);
		_player=PlayerClone.GetComponent<PlayerControlador>();
		// A value matching no case gets no lives counter set; only SuperPig looks up its "cabeza
		// rayos" sprite and starts it disabled.
		switch (m_curPlayer) 
		{
		case (int)ePersonajes.Batpig:
			_player.SetContadorVidas(m_ControlVidasBatpig);
			break;
		case (int)ePersonajes.SaiyanPig:
			_player.SetContadorVidas(m_ControlVidasSaiyanPig);
			break;
		case (int)ePersonajes.Fhor:
			_player.SetContadorVidas(m_ControlVidasFhor);
			break;
		case (int)ePersonajes.Forch:
			_player.SetContadorVidas(m_ControlVidasForch);
			break;
		case (int)ePersonajes.SuperPig:
			_player.SetContadorVidas(m_ControlVidasSuperPig);
			CabezaLaser=_player.transform.FindChild("cabeza rayos").GetComponent<SpriteRenderer>();
			CabezaLaser.enabled=false;
			break;
		}
		_player.SetExplosionHumo(m_ExplosionHumo);
		_player.SetRoquitas(m_Roquitas);
	}
	//cambia de personaje
	void ChangePlayer()
	{
		// Destroy is deferred to the end of the frame, so nulling the fields makes later checks
		// see them as gone right away.
		if (MagiaClone) 
		{
			Destroy (MagiaClone);
			MagiaClone=null;
		}
		if (LaserClone) 
		{
			Destroy (LaserClone);
			LaserClone=null;
		}
		// The position is read before Destroy so the new character appears where the old one
		// stood.
		Vector3 CurrentPos= PlayerClone.transform.position;
		Destroy(PlayerClone);
		_player=null;
		PlayerClone=(GameObject)Instantiate(player[m_curPlayer],CurrentPos,Quaternion.identity);
		_player=PlayerClone.GetComponent<PlayerControlador>();
		// CreatePlayer does not set these; only a swap copies boss and night state onto the new
		// controller.
		_player.HayEnemigoJefe(m_HayEnemigo);
		_player.SetNoche(m_bNivelDeNoche,true);
		switch (m_curPlayer) 
		{
		case (int)ePersonajes.Batpig:
			_player.SetContadorVidas(m_ControlVidasBatpig);
			break;
		case (int)ePersonajes.SaiyanPig:
			_player.SetContadorVidas(m_ControlVidasSaiyanPig);
			break;
		case (int)ePersonajes.Fhor:
			_player.SetContadorVidas(m_ControlVidasFhor);
			break;
		case (int)ePersonajes.Forch:
			_player.SetContadorVidas(m_ControlVidasForch);
			break;
		case (int)ePersonajes.SuperPig:
			_player.SetContadorVidas(m_ControlVidasSuperPig);
			CabezaLaser=_player.transform.FindChild("cabeza rayos").GetComponent<SpriteRenderer>();
			CabezaLaser.enabled=false;
			break;
		}
		_player.SetExplosionHumo(m_ExplosionHumo);
		_player.SetRoquitas(m_Roquitas);
	}
	void Start () 
	{
		m_Forze_Ads=false;
		m_Enable_Ads_up_forzed=m_MuestraPublicidad;
		m_Enable_Ads_down_forzed=m_MuestraPublicidad;
		m_NotificacionesMesh.text=m_StrNotificaciones;

		m_audio=transform.GetComponent<AudioSource>();
		m_MainMenu=transform.GetComponent<MainMenu>();

		//set music
		m_audio.clip=m_musicIntro;
		// The intro clip is assigned either way but only plays, looping, when music is enabled.
		if (m_musicEnable) 
		{

            Debug.Log("Music on");

            m_audio.loop=true;
			m_audio.Play();
		} 
		else 
		{

            Debug.Log("Music off");

        }

		m_contadorColumnasMove=m_contadorColumnas.gameObject.GetComponent<MoveAtoB>();
		m_contadorEstrellasMove=m_contadorEstrellas.gameObject.GetComponent<MoveAtoB>();
		m_contadorDiamantesMove=m_contadorDiamantes.gameObject.GetComponent<MoveAtoB>();

		PlayerPrefs.SetString("LastButtonPressed", string.Empty);

		m_DeditoTutorial.enabled = false;

		// The diamond counter's mover is shown at start only when the stored count is above zero.
		if(m_contadorDiamantes.GetValue () > 0 )
			m_contadorDiamantesMove.show();
	}
}
