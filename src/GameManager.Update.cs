/*
 * Runs the game's per-frame logic: it removes the boss, laser, columns, stars and hazards once
 * they expire or the player stops, steps through the level script, and keeps music, counters, the
 * tutorial hint and the background tint in step. Level progress is a cursor m_CurMasterPos into
 * the int list m_Niveles[m_NivelActual - 1]; each time m_TiempoUltimaColumna passes
 * m_TiempoSiguienteColumna, one entry is run together with any argument entries that follow it.
 * Level 0 spawns random columns and enemies and flips between day and night instead. While
 * m_HayEnemigo or m_RachaEstrellaActiva is set the script does not advance, and when an enemy is
 * removed the column timer restarts from zero. OnApplicationPause moves a running game to the
 * pause screen.
 */
using System;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
	private void Update()
	{
		// The notification text is copied to its mesh every frame, so any change to
		// m_StrNotificaciones shows on the next frame.
		m_NotificacionesMesh.text = m_StrNotificaciones;
		if (!m_HayEnemigo || _player.IsStopped() || CurrentScreen == "RestartScreen")
		{
			// A boss left over from a finished run is removed here, whenever there is no enemy,
			// the player is stopped or the restart screen is up. The column timer is reset so the
			// script does not fire at once when play resumes.
			if (m_EnemigoFinal != null)
			{
				UnityEngine.Object.DestroyImmediate(m_EnemigoFinal);
				m_EnemigoFinal = null;
				m_CurEnemigoFinal = null;
				m_HayEnemigo = false;
				m_TiempoUltimaColumna = 0f;
				_player.HayEnemigoJefe(false);
				UnityEngine.Debug.Log("[][][] Reset Enemigo Final  [][][]");
			}
		}
		// The restore price is worked out again only when the record changes. m_CurScorePublic is
		// used as scratch space here and is set back to the record at the end, so this test fails
		// on later frames.
		if (m_CurrentRecord > 0 && m_CurScorePublic != m_CurrentRecord)
		{
			m_CurScorePublic = m_CurrentRecord;
			m_RestoreScorePricePublic = 0;
			// Worked example for a record of 1234: it is over 500, so the price gets +5 and 1234 -
			// 500*2 = 234 is left; 234 is over 100, so +2 and 34 is left; 34 is over 0, so +1. The
			// price is 8.
			if (m_CurScorePublic > 500)
			{
				m_RestoreScorePricePublic += 5;
				m_CurScorePublic -= 500 * (m_CurScorePublic / 500);
			}
			if (m_CurScorePublic > 100)
			{
				m_RestoreScorePricePublic += 2;
				m_CurScorePublic -= 100 * (m_CurScorePublic / 100);
			}
			if (m_CurScorePublic > 0)
			{
				m_RestoreScorePricePublic++;
			}
			m_CurScorePublic = m_CurrentRecord;
		}
		CrearMagiaPlayer();
		// The kame keeps to the hero, where CrearMagiaPlayer makes it, and goes with the enemy.
		if (MagiaClone)
		{
			if (m_HayEnemigo && _player)
			{
				MagiaClone.GetComponent<kame>().SetPos(new Vector3(PlayerClone.transform.position.x, PlayerClone.transform.position.y - 0.4f, -7f));
			}
			else
			{
				UnityEngine.Object.Destroy(MagiaClone);
				MagiaClone = null;
			}
		}
		// With no laser alive, TicsVidaLaserEspera counts down one per frame, not per second. A
		// new laser is made five frames after the last one ends, and only while the player is not
		// hit.
		if (LaserClone == null)
		{
			if (_player && !_player.HayGolpe())
			{
				if (TicsVidaLaserEspera == 0f)
				{
					CrearLaserPlayer();
					TicsVidaLaserEspera = 5f;
				}
				else
				{
					TicsVidaLaserEspera -= 1f;
				}
			}
			else
			{
				TicsVidaLaserEspera = 5f;
				if (CabezaLaser)
				{
					CabezaLaser.enabled = false;
				}
			}
		}
		else if (TicsVidaLaser >= 7.5f || _player.HayGolpe() || EstaFuera(LaserClone.transform.position, 5, 18))
		{
			TicsVidaLaser = 0f;
			UnityEngine.Object.DestroyObject(LaserClone);
			LaserClone = null;
			if (CabezaLaser)
			{
				CabezaLaser.enabled = false;
			}
		}
		else
		{
			// Each frame the laser moves right by a random 1 to 4 units. A raycast hit sets the
			// tick count to 7.5, so the laser is removed on the next frame.
			float avance = UnityEngine.Random.Range(1f, 4f);
			LaserClone.transform.position = new Vector3(LaserClone.transform.position.x + avance, LaserClone.transform.position.y, LaserClone.transform.position.z);
			float longitud = LaserClone.transform.localScale.x;
			longitud += avance;
			TicsVidaLaser += 1f;
			if (TestRaycast(longitud))
			{
				TicsVidaLaser = 7.5f;
			}
		}
		UpdateButtons();
		if (m_PigMessage.IsVisible() && _player && _player.HayGolpe())
		{
			m_PigMessage.SetVisible(visible: false);
		}
		if (CurrentScreen == "PlayingScreen")
		{
			// m_TiempoJugadoMin stores minutes as whole units and seconds as hundredths. Each full
			// second adds 0.01, and at .60 it carries into the next minute: 2.59 + 0.01 = 2.60,
			// which becomes 3.00.
			m_TiempoJugandoSeg += Time.deltaTime;
			if (m_TiempoJugandoSeg >= 1f)
			{
				m_TiempoJugandoSeg -= 1f;
				m_TiempoJugandoSegParcial++;
				m_TiempoJugadoMin += 0.01f;
				if (m_TiempoJugadoMin - (int)m_TiempoJugadoMin >= 0.6f)
				{
					m_TiempoJugadoMin += 1f;
					m_TiempoJugadoMin -= 0.6f;
				}
			}
		}
		if (CurrentScreen == "PlayingScreen" || CurrentScreen == "LevelScreen")
		{
			// On the play and level screens CreateItemBgr(-1) is called every frame. Background
			// items are removed once they scroll left of x = -12.
			CreateItemBgr(-1);
		}
		if (ItemBgr1)
		{
			if (ItemBgr1.transform.position.x < -12f)
			{
				UnityEngine.Object.DestroyImmediate(ItemBgr1);
				ItemBgr1 = null;
			}
		}
		if (ItemBgr2)
		{
			if (ItemBgr2.transform.position.x < -12f)
			{
				UnityEngine.Object.DestroyImmediate(ItemBgr2);
				ItemBgr2 = null;
			}
		}
		if (!m_musicEnable && m_audio.clip == m_musicIntro)
		{
			if (m_audio.isPlaying)
			{
				m_audio.Stop();
			}
		}
		else if (CurrentScreen == "MainScreen" && !m_audio.isPlaying && m_musicEnable)
		{
			m_audio.clip = m_musicIntro;
			m_audio.loop = true;
			m_audio.Play();
		}
		if ((CurrentScreen == "PlayingScreen" || CurrentScreen == "LevelScreen") && m_musicEnable)
		{
			// Play music fades in at 0.005 per frame up to 0.7, which takes 100 frames from 0.2.
			// Off the play screens it fades out to 0.2 and stops once the player is stopped or gone.
			if (!m_audio.isPlaying)
			{
				if (m_audio.clip != m_musicPlaying)
				{
					m_audio.clip = m_musicPlaying;
				}
				m_audio.volume = 0.7f;
				m_audio.loop = true;
				m_audio.Play();
			}
			else if (m_audio.volume < 0.7f)
			{
				m_audio.volume += 0.005f;
			}
		}
		else if (m_audio.isPlaying && m_audio.clip == m_musicPlaying)
		{
			if (!_player || _player.IsStopped())
			{
				m_audio.Stop();
			}
			else if (m_audio.volume > 0.2f)
			{
				m_audio.volume -= 0.01f;
			}
		}
		DebugLevel = m_DebugLevel;
		// When the player stops, every column is removed from the front and the column timer is
		// reset. Otherwise at most one column is removed per frame (off bounds, already null, or a
		// destroyed Masilla), and the loop breaks after any RemoveAt so the index stays valid.
		if (ColumsCloned.Count > 0 && _player)
		{
			if (_player.IsStopped())
			{
				m_TiempoUltimaColumna = 0f;
				int count = ColumsCloned.Count;
				for (int i = 0; i < count; i++)
				{
					UnityEngine.Object.DestroyImmediate(ColumsCloned[0]);
					ColumsCloned.RemoveAt(0);
				}
			}
			else
			{
				int count = ColumsCloned.Count;
				for (int j = 0; j < count; j++)
				{
					if (ColumsCloned[j])
					{
						if (EstaFuera(ColumsCloned[j].transform.position, 9, 18))
						{
							UnityEngine.Object.DestroyImmediate(ColumsCloned[j]);
							ColumsCloned.RemoveAt(j);
							break;
						}
					}
					else
					{
						ColumsCloned.RemoveAt(j);
						break;
					}
					if (ColumsCloned[j].tag == "Masilla")
					{
						Masilla masilla = ColumsCloned[j].GetComponent<Masilla>();
						if (masilla && masilla.EstaDestruido())
						{
							UnityEngine.Object.DestroyImmediate(ColumsCloned[j]);
							ColumsCloned.RemoveAt(j);
							break;
						}
					}
				}
			}
		}
		if (EstrellaSueltaCloned.Count > 0)
		{
			// Loose stars follow the same rule as columns. A stopped player clears them all;
			// otherwise at most one null or destroyed star is removed per frame.
			if (_player.IsStopped())
			{
				int count = EstrellaSueltaCloned.Count;
				for (int k = 0; k < count; k++)
				{
					UnityEngine.Object.DestroyImmediate(EstrellaSueltaCloned[0]);
					EstrellaSueltaCloned.RemoveAt(0);
				}
			}
			else
			{
				int count = EstrellaSueltaCloned.Count;
				for (int l = 0; l < count; l++)
				{
					if (EstrellaSueltaCloned[l] == null)
					{
						EstrellaSueltaCloned.RemoveAt(l);
						break;
					}
					if (EstrellaSueltaCloned[l].GetComponent<Estrella>().ObjetoDestruido())
					{
						UnityEngine.Object.DestroyImmediate(EstrellaSueltaCloned[l]);
						EstrellaSueltaCloned.RemoveAt(l);
						break;
					}
				}
			}
		}
		if (Roquitas.Count > 0)
		{
			// Rocks and spikes are scanned from the end, so RemoveAt does not shift entries that
			// have not been checked yet.
			for (int r = Roquitas.Count - 1; r >= 0; r--)
			{
				if (Roquitas[r].isStopped)
				{
					UnityEngine.Object.DestroyObject(Roquitas[r].gameObject);
					Roquitas.RemoveAt(r);
				}
			}
		}
		if (Pinchitos.Count > 0)
		{
			for (int p = Pinchitos.Count - 1; p >= 0; p--)
			{
				if (Pinchitos[p].isStopped)
				{
					UnityEngine.Object.DestroyObject(Pinchitos[p].gameObject);
					Pinchitos.RemoveAt(p);
				}
			}
		}
		// The column timer advances only on the play screen, when m_PuedeSerNovato is false and no
		// star streak is running. Every spawn and script step below depends on it.
		if (!m_PuedeSerNovato && CurrentScreen == "PlayingScreen" && !m_RachaEstrellaActiva)
		{
			m_TiempoUltimaColumna += Time.deltaTime;
		}
		if (m_RachaEstrellaActiva)
		{
			if (_player.IsStopped())
			{
				m_NumEstrellasActual = 0;
				m_RachaEstrellaActiva = false;
			}
			else
			{
				// During a star streak one star is created every m_TiempoEntreEstrellas seconds at
				// x = 6 and a random whole y from 6 to 11. The count is incremented before the
				// total is checked, so a streak of 50 creates 49 stars.
				m_lastDeltaTime += Time.deltaTime;
				if (m_lastDeltaTime > m_TiempoEntreEstrellas)
				{
					m_lastDeltaTime = 0f;
					m_NumEstrellasActual++;
					if (m_NumEstrellasActual >= m_NumEstrellasTotal)
					{
						m_NumEstrellasActual = 0;
						m_RachaEstrellaActiva = false;
					}
					else
					{
						Vector3 pos = new Vector3(6f, UnityEngine.Random.Range(6, 12), _player.transform.position.z);
						CreateEstrellaSuelta(pos, 10f);
					}
				}
			}
		}
		if (m_TiempoUltimaColumna > m_TiempoSiguienteColumna)
		{
			m_TiempoUltimaColumna = 0f;
			// On level 0 the three timers advance by one frame's deltaTime per spawn step, not by
			// elapsed time. There is one check every 20 accumulated units for an enemy; on steps
			// without that check the spawn interval shrinks by 0.01, down to 0.5.
			if (m_NivelActual == 0)
			{
				if (!m_HayEnemigo)
				{
					m_TimeEventNocheDia += Time.deltaTime;
					m_TimeEventEnemigo += Time.deltaTime;
					m_TimeTotalNivelInfinito += Time.deltaTime;
					if (m_TimeEventNocheDia >= 15f)
					{
						m_TimeEventNocheDia = 0f;
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							m_bNivelDeNoche = !m_bNivelDeNoche;
						}
					}
					if (m_TimeEventEnemigo >= 20f)
					{
						m_TimeEventEnemigo = 0f;
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							// The enemy level grows with the time played on level 0: a total of 45
							// gives (45 + 30) / 30 = 2.
							int nivelEnemigo = (int)((m_TimeTotalNivelInfinito + 30f) / 30f);
							CreateEnemigo(0, nivelEnemigo);
						}
					}
					else
					{
						m_TiempoSiguienteColumna -= 0.01f;
						if (m_TiempoSiguienteColumna < 0.5f)
						{
							m_TiempoSiguienteColumna = 0.5f;
						}
						int tipoItem = 0;
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							// Low columns take a random whole height from 6 to 8 and high ones
							// from 9 to 12. Both types are picked from the weighted lists.
							int index = UnityEngine.Random.Range(0, m_PesosItemsRandLevel_Down.Count);
							tipoItem = (int)m_PesosItemsRandLevel_Down[index];
							CreateColums(tipoItem, false, UnityEngine.Random.Range(6, 9));
						}
						else
						{
							int index = UnityEngine.Random.Range(0, m_PesosItemsRandLevel_Up.Count);
							tipoItem = (int)m_PesosItemsRandLevel_Up[index];
							CreateColums(tipoItem, false, UnityEngine.Random.Range(9, 13));
						}
					}
				}
			}
			else if (m_CurMasterPos >= m_Niveles[m_NivelActual - 1].Count)
			{
				m_TiempoUltimaColumna = 0f;
				m_CurMasterPos = 0;
				m_NivelActual++;
				m_IntentosNivelActual = 0;
				if (m_NivelActual > m_Niveles.Count)
				{
					m_TiempoUltimaColumna = 0f;
					m_CurMasterPos = 0;
					CurrentScreen = "CreditsScreen";
					m_NivelActual = 1;
					m_ModoRandomEnable = true;
				}
				else if (m_NivelActual > m_UltimoNivelAlcanzado)
				{
					m_UltimoNivelAlcanzado = m_NivelActual;
				}
				if (m_NivelCargado < m_NivelActual)
				{
					m_NivelCargado = m_NivelActual;
				}
				Save(true);
			}
			else if (!m_HayEnemigo && !m_RachaEstrellaActiva)
			{
				// Events that take an argument read it from the next list entry and move the
				// cursor past it. Events that set m_TiempoUltimaColumna to the interval let the
				// next entry run on the following frame instead of waiting a full interval.
				int evento = m_Niveles[m_NivelActual - 1][m_CurMasterPos];
				switch ((LevelEvents)evento)
				{
				case LevelEvents.Nueva_Velocidad:
				{
					m_CurMasterPos++;
					// The argument is the new interval in hundredths of a second: an entry of 80
					// gives 0.8 seconds between steps.
					float velocidad = m_Niveles[m_NivelActual - 1][m_CurMasterPos] / 100f;
					m_TiempoUltimaColumna = m_TiempoSiguienteColumna;
					m_TiempoSiguienteColumna = velocidad;
					m_CurMasterPos++;
					break;
				}
				case LevelEvents.Show_Message:
				{
					m_CurMasterPos++;
					int indiceFrase = m_Niveles[m_NivelActual - 1][m_CurMasterPos];
					string text;
					// Any language other than english or spanish uses the m_FrasesChino table. The
					// message is shown only while the player is not hit.
					if (m_Language == "english")
					{
						text = m_Frases[indiceFrase];
					}
					else if (m_Language == "spanish")
					{
						text = m_FrasesSpanish[indiceFrase];
					}
					else
					{
						text = m_FrasesChino[indiceFrase];
					}
					if (_player && !_player.HayGolpe())
					{
						m_PigMessage.SetText(text);
						m_PigMessage.SetVisible(visible: true);
					}
					else
					{
						m_PigMessage.SetVisible(visible: false);
					}
					m_CurMasterPos++;
					break;
				}
				case LevelEvents.SetNoche:
					_player.SetNoche(true, false);
					m_TiempoUltimaColumna = m_TiempoSiguienteColumna;
					m_CurMasterPos++;
					m_bNivelDeNoche = true;
					break;
				case LevelEvents.SetDia:
					_player.SetNoche(false, false);
					m_TiempoUltimaColumna = m_TiempoSiguienteColumna;
					m_CurMasterPos++;
					m_bNivelDeNoche = false;
					break;
				case LevelEvents.SetAltura:
					m_CurMasterPos++;
					m_AlturaActual = m_Niveles[m_NivelActual - 1][m_CurMasterPos];
					m_TiempoUltimaColumna = m_TiempoSiguienteColumna;
					m_CurMasterPos++;
					break;
				case LevelEvents.RachaDeEstrellas50:
					m_RachaEstrellaActiva = true;
					m_NumEstrellasActual = 0;
					m_NumEstrellasTotal = 50;
					m_lastDeltaTime = 0f;
					m_CurMasterPos++;
					break;
				case LevelEvents.RachaDeEstrellas100:
					m_RachaEstrellaActiva = true;
					m_NumEstrellasActual = 0;
					m_NumEstrellasTotal = 100;
					m_lastDeltaTime = 0f;
					m_CurMasterPos++;
					break;
				case LevelEvents.Colum_0:
				case LevelEvents.Colum_1_1:
				case LevelEvents.Colum_1_2:
				case LevelEvents.Colum_2_1:
				case LevelEvents.Colum_2_2:
				case LevelEvents.Colum_3:
				case LevelEvents.Colum_4:
				case LevelEvents.Colum_5:
				case LevelEvents.Colum_6:
				case LevelEvents.Colum_7:
				case LevelEvents.Colum_8:
				case LevelEvents.Colum_9:
				case LevelEvents.Colum_10:
				case LevelEvents.Colum_11:
				case LevelEvents.Colum_12:
				case LevelEvents.Colum_13:
				case LevelEvents.Colum_14:
				case LevelEvents.Colum_15:
				case LevelEvents.Piedra_Flotante_1:
				case LevelEvents.Piedra_Flotante_2:
				case LevelEvents.Piedra_Flotante_3:
				case LevelEvents.Piedra_Flotante_4:
				case LevelEvents.Columna_Flotante_1:
				case LevelEvents.Piedra_Flotante_horizontal_1:
				case LevelEvents.Piedra_Flotante_horizontal_2:
				case LevelEvents.Piedra_Flotante_peq_1:
				case LevelEvents.Piedra_Flotante_peq_2:
				case LevelEvents.Piedra_Flotante_peq_3:
				case LevelEvents.Piedra_Flotante_peq_cannon_1:
				case LevelEvents.Piedra_Flotante_peq_cannon_1_2:
				case LevelEvents.Misil_1:
				case LevelEvents.Piedra_Flotante_sierra:
				case LevelEvents.Piedra_Flotante_sierra_2:
				case LevelEvents.Piedra_Flotante_peq_laser_1:
				case LevelEvents.Piedra_Flotante_peq_laser_1_2:
				case LevelEvents.SuperEstrella:
					CreateColums(evento, false, m_AlturaActual);
					m_CurMasterPos++;
					break;
				case LevelEvents.BossFinal:
					// The boss prefab is taken from colums at the index equal to the event value.
					// Setting m_HayEnemigo stops the script until the boss is destroyed.
					m_EnemigoFinal = (GameObject)UnityEngine.Object.Instantiate(colums[evento], new Vector3(2f, 8f, -3f), Quaternion.identity);
					m_CurEnemigoFinal = m_EnemigoFinal.GetComponent<Masilla>();
					m_HayEnemigo = true;
					_player.HayEnemigoJefe(true);
					m_CurMasterPos++;
					break;
				case LevelEvents.Flecha_ayuda:
					m_TiempoUltimaColumna = m_TiempoSiguienteColumna;
					m_CurMasterPos++;
					{
						// The height argument is always read and skipped, but the arrow appears
						// only after more than one attempt at this level.
						float alturaFlecha = m_Niveles[m_NivelActual - 1][m_CurMasterPos];
						if (m_IntentosNivelActual > 1)
						{
							CreateColums(evento, false, alturaFlecha);
						}
						m_CurMasterPos++;
						break;
					}
				case LevelEvents.ElementoEspecialRosillo:
					CreateItemBgr(items_bgr.Length - 1);
					m_CurMasterPos++;
					break;
				case LevelEvents.Mina_1:
					CreateColums(evento, false, 8f);
					m_CurMasterPos++;
					break;
				case LevelEvents.Mina_2:
					CreateColums(evento, false, 10f);
					m_CurMasterPos++;
					break;
				case LevelEvents.Mina_3:
					CreateColums(evento, false, 12f);
					m_CurMasterPos++;
					break;
				case LevelEvents.Mina_4:
					CreateColums(evento, false, 14f);
					m_CurMasterPos++;
					break;
				case LevelEvents.MasillaOvni_1:
				case LevelEvents.MasillaOvni_2:
				case LevelEvents.MasillaOvni_3:
				case LevelEvents.MasillaOvni_4:
				case LevelEvents.EnemigoMoco:
				case LevelEvents.EnemigoMocoCarro:
					m_CurMasterPos++;
					{
						float altura = m_Niveles[m_NivelActual - 1][m_CurMasterPos];
						CreateColums(evento, false, altura);
						m_CurMasterPos++;
						break;
					}
				case LevelEvents.Stars_1:
				case LevelEvents.Stars_2:
				case LevelEvents.Stars_3:
				case LevelEvents.Stars_4:
				{
					// The star pattern type is the offset from Stars_1, so Stars_1 gives type 0.
					int tipoEstrellas = evento - (int)LevelEvents.Stars_1;
					CreateEstrellas(tipoEstrellas);
					m_CurMasterPos++;
					break;
				}
				case LevelEvents.Enemigo_1:
				case LevelEvents.Enemigo_2:
				case LevelEvents.Enemigo_3:
				case LevelEvents.Enemigo_4:
				case LevelEvents.Enemigo_5:
				case LevelEvents.Enemigo_6:
				{
					int idEnemigo = evento - (int)LevelEvents.Enemigo_1;
					m_CurMasterPos++;
					int nivelEnemigo = m_Niveles[m_NivelActual - 1][m_CurMasterPos];
					CreateEnemigo(idEnemigo, nivelEnemigo);
					m_CurMasterPos++;
					break;
				}
				case LevelEvents.Racha_2:
				case LevelEvents.Racha_3:
				case LevelEvents.Racha_4:
				case LevelEvents.Racha_5:
				case LevelEvents.Racha_6:
				case LevelEvents.Racha_7:
				case LevelEvents.Racha_8:
				case LevelEvents.Racha_9:
				{
					// A streak keeps the cursor on this event and runs once per step. On the first
					// step (m_RachaColumnas is negative) it saves the interval, speeds up to 0.45,
					// picks row 0 or 1 and spawns at m_rachaAltura[row, cantidad]. Later steps
					// count the column index down to 0, and the step after that restores the
					// interval and moves on, so cantidad + 1 columns appear.
					int cantidad = evento - (int)LevelEvents.Racha_2 + 1;
					if (m_RachaColumnas < 0)
					{
						m_SpeedPreRacha = m_TiempoSiguienteColumna;
						m_TiempoSiguienteColumna = 0.45f;
						m_cantidadColumnasEnRacha = cantidad;
						m_RachaColumnas = UnityEngine.Random.Range(0, 2);
						CreateColums(0, true, m_rachaAltura[m_RachaColumnas, m_cantidadColumnasEnRacha]);
					}
					else
					{
						m_cantidadColumnasEnRacha--;
						if (m_cantidadColumnasEnRacha < 0)
						{
							m_TiempoSiguienteColumna = m_SpeedPreRacha;
							m_cantidadColumnasEnRacha = 0;
							m_RachaColumnas = -1;
							m_CurMasterPos++;
						}
						else
						{
							CreateColums(0, true, m_rachaAltura[m_RachaColumnas, m_cantidadColumnasEnRacha]);
						}
					}
					break;
				}
				}
			}
		}
		// Counters are pushed to their displays only when the value changes. The star counter
		// plays its take animation on each change.
		if (_player && m_contadorColum != _player.GetColumnasTotales() && !PlayerControlador.m_finishCounterEffect)
		{
			m_contadorColum = _player.GetColumnasTotales();
			m_contadorColumnas.SetValue(m_contadorColum);
		}
		if (!PlayerControlador.m_finishCounterEffect)
		{
			// Save(false) runs every frame unless PlayerControlador.m_finishCounterEffect is set.
			Save(false);
		}
		if (_player && m_contadorStars != _player.GetPuntosTotales())
		{
			m_contadorStars = _player.GetPuntosTotales();
			m_contadorEstrellas.SetValue(m_contadorStars);
			m_EstrellaCounter.Play("Estrella_take");
		}
		if (m_contadorDiamantes.GetValue() != (int)m_contadorDiamonts)
		{
			m_contadorDiamantes.SetValue((int)m_contadorDiamonts);
			if (m_DiamontCounter != null)
			{
				m_DiamontCounter.Play("Diamante_take");
			}
		}
		// When an enemy or the boss is destroyed, or the player stops, it is removed and the
		// column timer is reset. The script then resumes a full interval later.
		if (m_CurEnemigo && m_Enemigo && (m_CurEnemigo.EstaDestruido() || _player.IsStopped()))
		{
			UnityEngine.Object.DestroyImmediate(m_Enemigo);
			m_Enemigo = null;
			m_CurEnemigo = null;
			m_HayEnemigo = false;
			m_TiempoUltimaColumna = 0f;
			_player.HayEnemigoJefe(false);
		}
		if (m_CurEnemigoFinal && m_EnemigoFinal && (m_CurEnemigoFinal.EstaDestruido() || _player.IsStopped()))
		{
			UnityEngine.Object.DestroyImmediate(m_EnemigoFinal);
			m_EnemigoFinal = null;
			m_CurEnemigoFinal = null;
			m_HayEnemigo = false;
			m_TiempoUltimaColumna = 0f;
			_player.HayEnemigoJefe(false);
			UnityEngine.Debug.Log("[][][] Reset Enemigo Final  [][][] por muerte player");
		}
		// Off the play screen the tutorial finger is disabled and parked at x = 10.3. The jump
		// animation restarts from its first frame each time the finger becomes enabled.
		if (CurrentScreen != "PlayingScreen")
		{
			m_DeditoTutorial.enabled = false;
			m_DeditoTutorial.transform.position = new Vector3(10.3f, 8f, -8f);
		}
		else
		{
			if (!m_DeditoTutorial.enabled && m_MuestraTutorial)
			{
				Animator animator = m_DeditoTutorial.GetComponent<Animator>();
				if (animator)
				{
					animator.Play("DedoTutorialSalta", 0, 0f);
				}
			}
			m_DeditoTutorial.enabled = m_MuestraTutorial;
			if (m_MuestraTutorial)
			{
				m_DeditoTutorial.transform.position = new Vector3(0f, 8f, -8f);
			}
			else
			{
				m_DeditoTutorial.transform.position = new Vector3(10.3f, 8f, -8f);
			}
		}
		if (m_fondo)
		{
			// The background gray level is taken from the red channel. During an enemy, night, a
			// star streak, or the level or credits screen, it dims by 0.02 per frame until it is
			// no longer above 0.4, which takes about 30 frames from 1.0. At other times it
			// brightens back to 1.
			Color colorItems = new Color(m_fondo.renderer.material.color.r, m_fondo.renderer.material.color.r, m_fondo.renderer.material.color.r);
			Color colorFondo = new Color(m_fondo.renderer.material.color.r, m_fondo.renderer.material.color.r, m_fondo.renderer.material.color.r, m_fondo.renderer.material.color.a);
			if (m_HayEnemigo || m_bNivelDeNoche || CurrentScreen == "LevelScreen" || m_RachaEstrellaActiva || CurrentScreen == "CreditsScreen")
			{
				if (m_fondo.renderer.material.color.r > 0.4f)
				{
					colorItems = new Color(colorFondo.r - 0.02f, colorFondo.r - 0.02f, colorFondo.r - 0.02f);
					m_fondo.renderer.material.color = new Color(colorFondo.r - 0.02f, colorFondo.r - 0.02f, colorFondo.r - 0.02f, colorFondo.a);
				}
			}
			else if (m_fondo.renderer.material.color.r < 1f)
			{
				colorItems = new Color(colorFondo.r + 0.02f, colorFondo.r + 0.02f, colorFondo.r + 0.02f);
				m_fondo.renderer.material.color = new Color(colorFondo.r + 0.02f, colorFondo.r + 0.02f, colorFondo.r + 0.02f, colorFondo.a);
			}
			// At night the background alpha falls by 0.02 per frame to 0; by day it rises by 0.01
			// per frame to 1. Background items get the same gray with full alpha.
			if (m_bNivelDeNoche)
			{
				if (m_fondo.renderer.material.color.a > 0f)
				{
					m_fondo.renderer.material.color = new Color(colorFondo.r, colorFondo.r, colorFondo.r, colorFondo.a - 0.02f);
				}
				else
				{
					m_fondo.renderer.material.color = new Color(colorFondo.r, colorFondo.r, colorFondo.r, 0f);
				}
			}
			else if (m_fondo.renderer.material.color.a < 1f)
			{
				m_fondo.renderer.material.color = new Color(colorItems.r, colorItems.r, colorItems.r, colorFondo.a + 0.01f);
			}
			else
			{
				m_fondo.renderer.material.color = new Color(colorItems.r, colorItems.r, colorItems.r, 1f);
			}
			if (ItemBgr1 && ItemBgr1.renderer)
			{
				ItemBgr1.renderer.material.color = colorItems;
			}
			if (ItemBgr2 && ItemBgr2.renderer)
			{
				ItemBgr2.renderer.material.color = colorItems;
			}
		}
		// On the credits screen, once the player passes x = 7 the pig is restored, its clone is
		// destroyed and _player is cleared. The later _player checks then skip player logic.
		if (CurrentScreen == "CreditsScreen" && _player != null && _player.transform.position.x > 7f)
		{
			_player.RestorePig();
			UnityEngine.Object.DestroyObject(PlayerClone);
			_player = null;
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// Only a running game is paused. The screen it came from is kept in PreviousScreen, and a
		// time scale of 0 stops the timers that use deltaTime, while the per-frame counters keep
		// running.
		if (pauseStatus && CurrentScreen == "PlayingScreen")
		{
			PreviousScreen = CurrentScreen;
			CurrentScreen = "PauseScreen";
			Time.timeScale = 0f;
		}
	}
}
