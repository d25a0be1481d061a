/*
 * Fills the controller's start-up state in one pass of Awake. It stamps twelve timing fields with
 * the current local time and fills two obstacle-pattern lists, one for the lower lane and one for
 * the upper, where listing an entry more than once gives it more slots. It then builds twenty
 * integer scripts and appends them to m_Niveles in a fixed order, so each script's position is its
 * level index. Once the scripts exist it calls Load, then registers each assigned character life
 * counter into m_Vidas. Every step appends to shared lists, so the counts and positions noted
 * below hold only if those lists are empty when Awake begins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager : MonoBehaviour {

    #region METHODS

    #region CONTROLERS
    /// <summary>
    /// Unity calls Awake once per instance, before Start, so everything built here is ready before
    /// this object's other start-up code runs. The work runs straight through in four phases:
    /// timing fields, the two random pools, the twenty level scripts, then Load and the life
    /// counters. Nothing checks for a second call, so calling it by hand would append a second copy
    /// of every pool entry and every script.
    /// </summary>
    private void Awake()
    {
        // Writes a fixed marker to the Unity console each time an instance wakes, so two
        // GameManager instances show up as two lines in the log.
        Debug.Log("Awake");

        // Each of the twelve fields gets its own DateTime.Now call, so later fields can be a few
        // ticks later than earlier ones. Code that compares them should not expect them to match
        // to the tick. DateTime.Now is local wall-clock time, so changing the device clock or time
        // zone after this point shifts any interval measured from these values.
        m_TimeControl_1 = System.DateTime.Now;
        m_TimeControl_2 = System.DateTime.Now;
        m_TimeControl_3 = System.DateTime.Now;
        m_TimeControl_4 = System.DateTime.Now;
        m_TimeControl_5 = System.DateTime.Now;
        m_TimeControl_6 = System.DateTime.Now;
        m_TimeControl_7 = System.DateTime.Now;
        m_TimeControl_8 = System.DateTime.Now;
        m_TimeControl_9 = System.DateTime.Now;
        m_TimeControl_10 = System.DateTime.Now;
        m_TimeControl_11 = System.DateTime.Now;
        m_TimeControl_12 = System.DateTime.Now;

        // Lower-lane pool. Entries are appended one at a time, and each repeat takes its own slot.
        // Colum_1_2 is listed twice, so it fills 2 of the 37 entries; a uniform pick by index
        // returns it with probability 2/37, against 1/37 for a single entry such as Colum_3. To
        // change an entry's weight, add or remove copies. Removing an entry also shifts the index
        // of every entry after it.
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_1_2);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_1_2);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_3);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_4);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_5);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_5);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_6);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_6);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_7);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_7);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_8);

        // From Colum_11 onward, single and doubled column entries are mixed. Colum_11 and Colum_13
        // also appear in the upper-lane pool, where Colum_13 is again listed twice.
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_11);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_12);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_13);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_13);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_14);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Colum_14);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Columna_Flotante_1);

        // The floating-stone entries only partly match the upper pool. Piedra_Flotante_2 and
        // Piedra_Flotante_sierra_2 are upper-only, and Piedra_Flotante_peq_3 is lower-only. The
        // cannon stone uses a different member in each pool: Piedra_Flotante_peq_cannon_1 here and
        // Piedra_Flotante_peq_cannon_1_2 in the upper list.
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_1);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_3);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_4);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_horizontal_1);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_horizontal_2);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_peq_1);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_peq_2);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_peq_3);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_peq_cannon_1);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Piedra_Flotante_sierra);

        m_PesosItemsRandLevel_Down.Add(LevelEvents.Misil_1);

        // The four Mina entries exist only in this lower pool, so the upper lane never draws them
        // from its own list. They take 4 of the 37 slots here.
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Mina_1);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Mina_2);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Mina_3);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.Mina_4);

        // MasillaOvni_1 to _4 end both pools with one slot each. In this list they hold the last
        // four indices, 33 to 36.
        m_PesosItemsRandLevel_Down.Add(LevelEvents.MasillaOvni_1);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.MasillaOvni_2);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.MasillaOvni_3);
        m_PesosItemsRandLevel_Down.Add(LevelEvents.MasillaOvni_4);

        // Upper-lane pool, built the same way: 27 entries, with Colum_2_2, Colum_10, Colum_13 and
        // Colum_15 each listed twice. A doubled entry fills 2 of 27 slots, so a uniform pick by
        // index returns it about 7.4 percent of the time, against about 3.7 percent for a single
        // entry. Colum_2_2 appears only here, and Colum_1_2 only in the lower pool.
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_2_2);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_2_2);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_9);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_10);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_10);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_11);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_13);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_13);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_15);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Colum_15);

        m_PesosItemsRandLevel_Up.Add(LevelEvents.Columna_Flotante_1);

        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_1);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_2);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_3);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_4);

        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_horizontal_1);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_horizontal_2);

        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_peq_1);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_peq_2);

        // This pool uses Piedra_Flotante_peq_cannon_1_2 where the lower pool uses
        // Piedra_Flotante_peq_cannon_1, so editing one pool's cannon entry leaves the other pool
        // unchanged.
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_peq_cannon_1_2);

        // Two saw-stone entries give this pool two single slots. The lower pool has only
        // Piedra_Flotante_sierra.
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_sierra);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.Piedra_Flotante_sierra_2);

        m_PesosItemsRandLevel_Up.Add(LevelEvents.Misil_1);

        // No Mina entries follow. The upper list ends with the four MasillaOvni entries at indices
        // 23 to 26.
        m_PesosItemsRandLevel_Up.Add(LevelEvents.MasillaOvni_1);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.MasillaOvni_2);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.MasillaOvni_3);
        m_PesosItemsRandLevel_Up.Add(LevelEvents.MasillaOvni_4);

        #region Niveles

        // Twenty local lists are declared here, each holding one level script as a flat sequence
        // of ints. The order in which they are declared and filled is not their level order.
        // m_Niveles receives them in the order of the Add calls at the end of this region, so
        // level1y lands at index 3, before level1 at 4. Because the lists are local, m_Niveles
        // holds the only references to them once Awake returns.
        List<int> stars = new List<int>();
        List<int> skill = new List<int>();
        List<int> index = new List<int>();
        List<int> rare = new List<int>();
        List<int> level1 = new List<int>();
        List<int> level1x = new List<int>();
        List<int> level1y = new List<int>();

        List<int> levelpreboss = new List<int>();
        List<int> level1z = new List<int>();
        List<int> levelta = new List<int>();
        List<int> levelunoa = new List<int>();
        List<int> level1choices = new List<int>();
        List<int> level1boss = new List<int>();
        List<int> level1bosslib = new List<int>();
        List<int> level1bosscaja = new List<int>();
        List<int> levelmisterio = new List<int>();
        List<int> levelcuchillo = new List<int>();
        List<int> level1bosslib2 = new List<int>();
        List<int> level1bosscaja2 = new List<int>();
        List<int> level1choices2 = new List<int>();

        // Script at index 0 of m_Niveles, 96 values long. It opens with 67, 100, where most other
        // scripts open with 67, 200. The number right after each 67 varies across the scripts
        // (100, 200, 300, 50, even 1). The values sit in one flat list, so adding or removing one
        // value shifts every later value by one position.
        stars.Add( 67 );
        stars.Add( 100 );
        stars.Add( 71 );
        stars.Add( 10 );
        stars.Add( 68 );
        // 68 is followed by 0 here. Later in this script it is followed by 1, 16, 3, 9, 10, 2, 4
        // and 7, so the number after 68 differs from one use to the next.
        stars.Add( 0 );
        stars.Add(67);
        stars.Add(100);
        stars.Add(68);
        stars.Add(1);
        stars.Add(47);
        stars.Add(7);
        stars.Add(0);
        stars.Add(68);
        stars.Add(16);
        stars.Add(47);
        stars.Add(7);
        stars.Add(0);
        stars.Add(3);
        stars.Add(1);
        stars.Add(68);
        stars.Add(3);
        stars.Add(57);
        stars.Add(67 );
        stars.Add(100);
        stars.Add(0 );
        stars.Add(3 );
        stars.Add(1 );
        stars.Add(68 );
        stars.Add(9);
        stars.Add(3 );
        stars.Add(1 );
        stars.Add(68 );
        stars.Add(9 );
        stars.Add(3 );
        stars.Add(68 );
        stars.Add(10 );
        stars.Add(1 );
        stars.Add(57);
        stars.Add(4 );
        stars.Add(1 );
        stars.Add(4 );
        stars.Add(1 );
        stars.Add(58 );
        stars.Add(68 );
        stars.Add(2 );
        // From here the script runs in blocks, each opening with 67 and a falling number (200,
        // 150, 125, 100, 75, 50) and followed by runs of 4, or of 2 and 4 alternating. A later
        // block goes back to 150, and the last one uses 300.
        stars.Add(67 );
        stars.Add(200 );
        stars.Add(4);
        stars.Add(2 );
        stars.Add(4 );
        stars.Add(2 );
        stars.Add(4 );
        stars.Add(2 );
        stars.Add(4 );
        stars.Add(2 );
        stars.Add(67 );
        stars.Add(150 );
        stars.Add(4 );
        stars.Add(4);
        stars.Add(67 );
        stars.Add(125 );
        stars.Add(4 );
        stars.Add(67 );
        stars.Add(100 );
        stars.Add(4 );
        stars.Add(4 );
        stars.Add(4 );
        stars.Add(4 );
        stars.Add(67 );
        stars.Add(75 );
        stars.Add(4 );
        stars.Add(4 );
        stars.Add(4 );
        stars.Add(4 );
        stars.Add(67);
        stars.Add(50);
        stars.Add(4);
        stars.Add(4);
        stars.Add(4);
        stars.Add(68);
        stars.Add(4);
        stars.Add(4);
        stars.Add(67 );
        stars.Add(150 );
        stars.Add(2 );
        stars.Add(4 );
        stars.Add(2 );
        stars.Add(4 );
        stars.Add(2 );
        stars.Add(4 );
        stars.Add(2 );
        // Ends with 67, 300 followed by 68, 7. The same four values close most of the scripts
        // below, but not all of them.
        stars.Add(67 );
        stars.Add(300 );
        stars.Add(68 );
        stars.Add(7 );

        // Index 1, 81 values. It opens with 67, 200, 71, 10, 68, 8, the same six values that open
        // index, level1y, level1z, levelta, levelunoa, level1choices and level1bosslib. Here 68 is
        // paired with many different numbers: 8, 5, 6, 2, 15, 12, 13, 14, 11, 1 and 7.
        skill.Add(67);
        skill.Add(200);
        skill.Add(71);
        skill.Add(10);
        skill.Add(68);
        skill.Add(8);
        skill.Add(67);
        skill.Add(300);
        skill.Add(68);
        skill.Add(5);
        skill.Add(67);
        skill.Add(50);
        skill.Add(16);
        skill.Add(8);
        skill.Add(68 );
        skill.Add(6);
        skill.Add(67 );
        skill.Add(300);
        skill.Add(68);
        skill.Add(2);
        skill.Add(68 );
        skill.Add(15 );
        skill.Add(68 );
        skill.Add(12 );
        skill.Add(68 );
        skill.Add(13 );
        skill.Add(67 );
        skill.Add(400 );
        skill.Add(68);
        skill.Add(14);
        skill.Add(67 );
        skill.Add(100 );
        // Here 16 is followed by a climbing number, 6 through 13, with a single 68, 11 placed
        // after the 16, 7 pair.
        skill.Add(16 );
        skill.Add(6 );
        skill.Add(16 );
        skill.Add(7 );
        skill.Add(68 );
        skill.Add(11);
        skill.Add(16 );
        skill.Add(8 );
        skill.Add(16 );
        skill.Add(9 );
        skill.Add(16 );
        skill.Add(10 );
        skill.Add(16 );
        skill.Add(11 );
        skill.Add(16 );
        skill.Add(12 );
        skill.Add(16 );
        skill.Add(13 );
        // Three blocks of alternating 2 and 4 follow, led by 67 with 110, 100 and 90 in turn, each
        // 10 lower than the one before. The first block comes after 68, 1 and starts on 2; the
        // other two start on 4.
        skill.Add(67 );
        skill.Add(110 );
        skill.Add(68 );
        skill.Add(1 );
        skill.Add(2 );
        skill.Add(4 );
        skill.Add(2 );
        skill.Add(4 );
        skill.Add(2 );
        skill.Add(4 );
        skill.Add(2 );
        skill.Add(67 );
        skill.Add(100 );
        skill.Add(4 );
        skill.Add(2 );
        skill.Add(4 );
        skill.Add(2 );
        skill.Add(4 );
        skill.Add(2 );
        skill.Add(67 );
        skill.Add(90 );
        skill.Add(4 );
        skill.Add(2 );
        skill.Add(4 );
        skill.Add(2 );
        skill.Add(4 );
        skill.Add(2 );
        // 68, 7 comes before the final 67, 300 here, the reverse of the closing order used by most
        // other scripts.
        skill.Add(68 );
        skill.Add(7 );
        skill.Add(67 );
        skill.Add(300 );

        // Index 2, 77 values. The pair 6, 5 and the single value 6 recur through the middle,
        // broken up by 16 followed by 9, 10 or 7.
        index.Add(67);
        index.Add(200);
        index.Add(71);
        index.Add(10);
        index.Add(68);
        index.Add(8);
        index.Add(67);
        index.Add(300);
        index.Add(68);
        index.Add(19);
        index.Add(67 );
        index.Add(200 );
        index.Add(6 );
        index.Add(6 );
        index.Add(67 );
        index.Add(150 );
        index.Add(6 );
        index.Add(5 );
        index.Add(6 );
        index.Add(5 );
        index.Add(6 );
        index.Add(16 );
        index.Add(9 );
        index.Add(5 );
        index.Add(6 );
        index.Add(16 );
        index.Add(9 );
        index.Add(6 );
        index.Add(5 );
        index.Add(16 );
        index.Add(7 );
        index.Add(16 );
        index.Add(10 );
        index.Add(6 );
        index.Add(5 );
        index.Add(6 );
        index.Add(5 );
        index.Add(6 );
        index.Add(67 );
        index.Add(50 );
        index.Add(16 );
        index.Add(9 );
        index.Add(16 );
        index.Add(10 );
        index.Add(67 );
        index.Add(120 );
        index.Add(7 );
        index.Add(5 );
        index.Add(7 );
        index.Add(6 );
        index.Add(67 );
        index.Add(200 );
        index.Add(68 );
        index.Add(8 );
        index.Add(68 );
        index.Add(17 );
        // 67 is followed by 0 here, between 68, 17 and 68, 18.
        index.Add(67 );
        index.Add(0 );
        index.Add(68 );
        index.Add(18 );
        // 61 appears once here, followed by 1. The number after 61 differs between scripts: rare
        // uses 2, level1x and level1z 3, levelunoa 4, levelmisterio 6, level1bosscaja 7,
        // level1bosscaja2 11 and 13, level1choices2 14, and level1boss uses both 3 and 5.
        index.Add(61 );
        index.Add(1 );
        index.Add(68 );
        index.Add(7 );
        index.Add(67 );
        index.Add(200 );
        index.Add(5 );
        index.Add(5 );
        index.Add(7 );
        index.Add(6 );
        index.Add(5 );
        index.Add(7 );
        index.Add(5 );
        index.Add(4 );
        index.Add(5 );
        // Ends on 67, 300 with no 68, 7 after it. The 68, 7 pair appears earlier, before the last
        // block that opens with 67, 200.
        index.Add(67 );
        index.Add(300 );

        // Index 6, 59 values. It opens with 67, 200, 71, 10, then goes straight into 5, 6, 7, 8
        // without the 68, 8 most scripts place next. level1bosscaja reuses almost all of the body
        // that follows.
        rare.Add(67);
        rare.Add(200);
        rare.Add(71);
        rare.Add(10);
        rare.Add(5);
        rare.Add(6);
        rare.Add(7);
        rare.Add(8);
        rare.Add(6);
        rare.Add(8);
        // This 67, 150 leads into 9, 6, 7, 8, 59, and the same run returns after the later 67,
        // 150. Between them the values 58, 51 and 59 sit among single values and 16 or 17 pairs.
        rare.Add(67 );
        rare.Add(150 );
        rare.Add(9 );
        rare.Add(6 );
        rare.Add(7 );
        rare.Add(8 );
        rare.Add(59 );
        rare.Add(6 );
        rare.Add(7 );
        rare.Add(16 );
        rare.Add(12 );
        rare.Add(8 );
        rare.Add(58 );
        rare.Add(16 );
        rare.Add(12 );
        rare.Add(9 );
        rare.Add(6 );
        rare.Add(7 );
        rare.Add(8 );
        rare.Add(58 );
        rare.Add(51 );
        rare.Add(59 );
        rare.Add(67 );
        rare.Add(50 );
        rare.Add(16 );
        rare.Add(7 );
        rare.Add(16 );
        rare.Add(8 );
        rare.Add(17);
        rare.Add(9 );
        rare.Add(16 );
        rare.Add(10 );
        rare.Add(16 );
        rare.Add(11 );
        rare.Add(67 );
        rare.Add(150 );
        rare.Add(9 );
        rare.Add(6 );
        rare.Add(7 );
        rare.Add(8 );
        rare.Add(59 );
        rare.Add(6 );
        rare.Add(7 );
        // Closes with 68, 17, then 61, 2, then a final 67, 200. This script has no 67, 300 and no
        // 68, 7 at its end.
        rare.Add(68 );
        rare.Add(17 );
        rare.Add(61 );
        rare.Add(2 );
        rare.Add(67 );
        rare.Add(200 );

        // Index 4, 141 values. After the usual opening, 68, 5 appears twice, followed by long runs
        // where 16 or 17 is followed by a value from 6 to 12. Further down, 71 appears followed by
        // a number and then another value, as in 71, 7, 9 and 71, 10, 6.
        level1.Add(67);
        level1.Add(200);
        level1.Add(71);
        level1.Add(10);
        level1.Add(68);
        level1.Add(5);
        level1.Add(68);
        level1.Add(5);
        level1.Add(16);
        level1.Add(8);
        level1.Add(16);
        level1.Add(10);
        level1.Add(16);
        level1.Add(12);
        level1.Add(67 );
        level1.Add(50 );
        level1.Add(16 );
        level1.Add(7 );
        level1.Add(16 );
        level1.Add(11 );
        level1.Add(17);
        level1.Add(7 );
        level1.Add(16 );
        level1.Add(9 );
        level1.Add(6 );
        level1.Add(16);
        level1.Add(7);
        level1.Add(16 );
        level1.Add(10 );
        level1.Add(16);
        level1.Add(7);
        // 47, 5 followed by 17, 11 occurs twice here, separated by 67, 1.
        level1.Add(47 );
        level1.Add(5 );
        level1.Add(17 );
        level1.Add(11 );
        level1.Add(67 );
        level1.Add(1 );
        level1.Add(47 );
        level1.Add(5 );
        level1.Add(17 );
        level1.Add(11 );
        level1.Add(16 );
        level1.Add(10 );
        level1.Add(17 );
        level1.Add(8 );
        level1.Add(67 );
        level1.Add(100 );
        // 68, 4 sits mid-script here. The same pair also appears in stars, level1bosslib,
        // levelpreboss and levelmisterio.
        level1.Add(68 );
        level1.Add(4 );
        level1.Add(71 );
        level1.Add(7 );
        level1.Add(9 );
        level1.Add(71 );
        level1.Add(10 );
        level1.Add(6 );
        level1.Add(16);
        level1.Add(8);
        level1.Add(7);
        level1.Add(8);
        level1.Add(16);
        level1.Add(10);
        level1.Add(16);
        level1.Add(12);
        level1.Add(67 );
        level1.Add(50 );
        level1.Add(16 );
        level1.Add(7 );
        level1.Add(16 );
        level1.Add(11 );
        level1.Add(71 );
        level1.Add(6 );
        level1.Add(10 );
        level1.Add(16);
        level1.Add(7);
        level1.Add(16 );
        level1.Add(9 );
        level1.Add(17);
        level1.Add(7 );
        level1.Add(16 );
        level1.Add(12 );
        level1.Add(5 );
        level1.Add(71);
        level1.Add(6);
        level1.Add(45 );
        level1.Add(16 );
        level1.Add(10 );
        level1.Add(16 );
        level1.Add(6 );
        level1.Add(17 );
        level1.Add(12 );
        level1.Add(9 );
        level1.Add(58);
        level1.Add(16);
        level1.Add(8 );
        level1.Add(7 );
        level1.Add(8 );
        level1.Add(16);
        level1.Add(12);
        level1.Add(16);
        level1.Add(6);
        level1.Add(67 );
        level1.Add(50 );
        level1.Add(16 );
        level1.Add(7 );
        level1.Add(16 );
        level1.Add(12 );
        level1.Add(10 );
        level1.Add(16 );
        level1.Add(7 );
        level1.Add(16 );
        level1.Add(10 );
        level1.Add(17);
        level1.Add(7 );
        level1.Add(16 );
        level1.Add(12 );
        level1.Add(71);
        level1.Add(9 );
        level1.Add(5 );
        level1.Add(16 );
        level1.Add(10 );
        level1.Add(16);
        level1.Add(6);
        level1.Add(17 );
        level1.Add(12 );
        level1.Add(67 );
        level1.Add(50);
        level1.Add(16);
        level1.Add(6);
        level1.Add(16 );
        level1.Add(11 );
        level1.Add(17 );
        level1.Add(7 );
        level1.Add(16 );
        level1.Add(9 );
        level1.Add(6 );
        // Two 67 entries in a row, 67, 200 then 67, 300, come before the closing 68, 7. level1x,
        // level1y and level1bosscaja end the same way.
        level1.Add(67 );
        level1.Add(200 );
        level1.Add(67 );
        level1.Add(300 );
        level1.Add(68 );
        level1.Add(7 );

        // Index 5, 82 values. It opens with 71, 8 instead of 71, 10. The middle section, from 2,
        // 10, 10, 58 to 57, mixes single values with 58, 53, 59 and 57, and is followed by 68, 7
        // and a block of 16 and 17 pairs.
        level1x.Add(67);
        level1x.Add(200);
        level1x.Add(71);
        level1x.Add(8);
        level1x.Add(68);
        level1x.Add(8);
        level1x.Add(67);
        level1x.Add(150);
        level1x.Add(9);
        level1x.Add(6);
        level1x.Add(7);
        level1x.Add(71);
        level1x.Add(6);
        level1x.Add(8);
        level1x.Add(71);
        level1x.Add(8);
        level1x.Add(5);
        level1x.Add(2);
        level1x.Add( 10 );
        level1x.Add( 10 );
        level1x.Add( 58 );
        level1x.Add(53);
        level1x.Add( 59 );
        level1x.Add( 10 );
        level1x.Add( 9 );
        level1x.Add( 8 );
        level1x.Add( 6 );
        level1x.Add( 9 );
        level1x.Add( 10 );
        level1x.Add(57);
        level1x.Add(67 );
        level1x.Add(100 );
        level1x.Add(68 );
        level1x.Add(7 );
        level1x.Add(16 );
        level1x.Add(7 );
        level1x.Add(17 );
        level1x.Add(12 );
        level1x.Add(16 );
        level1x.Add(10 );
        level1x.Add(16 );
        level1x.Add(7 );
        level1x.Add(17 );
        // 68, 17 directly followed by 61 has the same shape that rare uses with 61, 2 and
        // levelunoa with 61, 4. Here a lone 17 also comes just before it.
        level1x.Add(68 );
        level1x.Add(17);
        level1x.Add(61);
        level1x.Add(3);
        level1x.Add(6 );
        level1x.Add(67 );
        level1x.Add(120 );
        level1x.Add( 8 );
        level1x.Add(67 );
        level1x.Add(150 );
        level1x.Add(71 );
        level1x.Add(9 );
        level1x.Add(5 );
        level1x.Add(9 );
        level1x.Add(10 );
        level1x.Add(9 );
        level1x.Add(2 );
        level1x.Add(7 );
        level1x.Add(6 );
        level1x.Add(16);
        level1x.Add(11);
        level1x.Add(10);
        level1x.Add(16);
        level1x.Add(7);
        level1x.Add(16);
        level1x.Add(9);
        level1x.Add(17);
        level1x.Add(7 );
        level1x.Add(16 );
        level1x.Add(12 );
        level1x.Add(5 );
        level1x.Add(16 );
        level1x.Add(10 );
        level1x.Add(67 );
        level1x.Add(200 );
        level1x.Add(67 );
        level1x.Add(300 );
        level1x.Add(68 );
        level1x.Add(7 );

        // Index 3 in m_Niveles, 95 values, even though it is built after level1 and level1x. After
        // 68, 8, its opening adds three more 68 pairs: 68 with MAX_RACHA, 68, 21 and 68, 16.
        level1y.Add(67);
        level1y.Add(200);
        level1y.Add(71);
        level1y.Add(10);
        level1y.Add(68);
        level1y.Add(8);
        level1y.Add(68);
        // MAX_RACHA is stored as an ordinary element, so whatever value it has when Awake runs
        // becomes part of the script. Changing it changes every script that contains it: level1y,
        // level1z, level1choices, level1boss, levelcuchillo, level1bosslib2, level1bosscaja2 and
        // level1choices2.
        level1y.Add(MAX_RACHA);
        level1y.Add(68);
        level1y.Add(21);
        level1y.Add(68);
        level1y.Add(16);
        // 69 is followed by 0, then the run 3, 1, 2, 2, 4, 2, 4. The same seven-value run repeats
        // after the next 67, 150 and also opens the body of level1bosscaja.
        level1y.Add(69);
        level1y.Add(0);
        level1y.Add(3);
        level1y.Add(1);
        level1y.Add(2);
        level1y.Add(2);
        level1y.Add(4);
        level1y.Add(2);
        level1y.Add(4);
        level1y.Add(67 );
        level1y.Add(150 );
        level1y.Add(3);
        level1y.Add(1);
        level1y.Add(2);
        level1y.Add(2);
        level1y.Add(4);
        level1y.Add(2);
        level1y.Add(4);
        // From here a four-part block repeats four times: 67, 200, then 16, 7, then 67, 1, then
        // 16, 12. The first copy has 16, 7 three times; the other three copies have it once.
        level1y.Add(67 );
        level1y.Add(200 );
        level1y.Add(16);
        level1y.Add(7);
        level1y.Add(16);
        level1y.Add(7);
        level1y.Add(16);
        level1y.Add(7);
        level1y.Add(67);
        level1y.Add(1);
        level1y.Add(16);
        level1y.Add(12);
        level1y.Add(67);
        level1y.Add(200);
        level1y.Add(16);
        level1y.Add(7);
        level1y.Add(67);
        level1y.Add(1);
        level1y.Add(16);
        level1y.Add(12);
        level1y.Add(67);
        level1y.Add(200);
        level1y.Add(16);
        level1y.Add(7);
        level1y.Add(67);
        level1y.Add(1);
        level1y.Add(16);
        level1y.Add(12);
        level1y.Add(67);
        level1y.Add(200);
        level1y.Add(16);
        level1y.Add(7);
        level1y.Add(67);
        level1y.Add(1);
        level1y.Add(16);
        level1y.Add(12);
        level1y.Add(67);
        level1y.Add(150);
        // After 67, 150, the value 70 stands alone and is followed by 68, 7 mid-script rather than
        // at the end. level1boss and level1bosslib2 place 70 just before their closing 67, 300,
        // and level1choices2 places it before 46.
        level1y.Add(70);
        level1y.Add(68);
        level1y.Add(7);
        // 71, 9 is followed by a run of single values (9, 7, 8, 10, 2, 8, 6, 4, 51, 10, 9, 9, 8)
        // up to the next 71, 7.
        level1y.Add(71);
        level1y.Add(9);
        level1y.Add(9);
        level1y.Add(7);
        level1y.Add(8);
        level1y.Add(10);
        level1y.Add(2);
        level1y.Add(8);
        level1y.Add(6);
        level1y.Add(4);
        level1y.Add(51);
        level1y.Add(10);
        level1y.Add(9);
        level1y.Add(9);
        level1y.Add(8);
        level1y.Add(71);
        level1y.Add(7);
        level1y.Add(7 );
        level1y.Add(67 );
        level1y.Add(200 );
        level1y.Add(67 );
        level1y.Add(300 );
        level1y.Add(68 );
        level1y.Add(7 );

        // Index 7, 56 values. Its body opens with the symmetric run 18, 19, MAX_RACHA, 21,
        // MAX_RACHA, 19, 18. The same run appears in level1choices and level1bosslib2, and in
        // level1boss with 57 after each value.
        level1z.Add(67);
        level1z.Add(200);
        level1z.Add(71);
        level1z.Add(10);
        level1z.Add(68);
        level1z.Add(8);
        level1z.Add(67);
        level1z.Add(150);
        level1z.Add(18);
        level1z.Add(19);
        level1z.Add(MAX_RACHA);
        level1z.Add(21);
        level1z.Add(MAX_RACHA);
        level1z.Add(19);
        level1z.Add(18);
        // After the run, 2 alternates with 19, 18 and MAX_RACHA; after 67, 150, 4 does the same.
        // level1bosslib2 copies this whole section except the entries 67, 75, 71, 6, 45 and 67,
        // 150.
        level1z.Add(2);
        level1z.Add(19);
        level1z.Add(2);
        level1z.Add(18);
        level1z.Add(2);
        level1z.Add(MAX_RACHA);
        level1z.Add(2);
        level1z.Add(19);
        level1z.Add(21);
        level1z.Add(67);
        level1z.Add(75);
        level1z.Add(2);
        level1z.Add(71);
        level1z.Add(6);
        level1z.Add(45);
        level1z.Add(18);
        level1z.Add(67);
        level1z.Add(150);
        level1z.Add(4);
        level1z.Add(19);
        level1z.Add(4);
        level1z.Add(18);
        level1z.Add(4);
        level1z.Add(MAX_RACHA);
        level1z.Add(59);
        level1z.Add(4);
        level1z.Add(19);
        level1z.Add(18);
        level1z.Add(4);
        level1z.Add(18);
        level1z.Add(67);
        level1z.Add(200);
        // 58, then 61, 3, then two more 58s, just before the closing 67, 300, 68, 7.
        level1z.Add(58);
        level1z.Add(61);
        level1z.Add(3);
        level1z.Add(58);
        level1z.Add(58);
        level1z.Add(67);
        level1z.Add(300);
        level1z.Add(68);
        level1z.Add(7);

        // Index 8, 168 values. The body opens by alternating the triples 71, 14, 22 and 71, 6, 23
        // three times, then 23, 23 and 71, 14, 22, 22, 22. Variations of this pattern recur in
        // later sections of the script.
        levelta.Add(67);
        levelta.Add(200);
        levelta.Add(71);
        levelta.Add(10);
        levelta.Add(68);
        levelta.Add(8);
        levelta.Add(67);
        levelta.Add(150);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(23);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(22);
        levelta.Add(22);
        // 67, 30 is followed by nine 58s. The later 67, 30 groups in this script carry three,
        // three and four 58s.
        levelta.Add(67);
        levelta.Add(30);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(67);
        levelta.Add(100);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(23);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(22);
        levelta.Add(22);
        levelta.Add(67);
        levelta.Add(30);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(67);
        levelta.Add(100);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(23);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(22);
        levelta.Add(22);
        levelta.Add(67);
        levelta.Add(30);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(67);
        levelta.Add(150);
        // A stretch where 71 and a number are followed by plain values: 71, 9 then 9, 10; 71, 8
        // then 9, 10; 71, 9 then 7, 6, 8; 71, 8 then 7, 6, 8.
        levelta.Add(71);
        levelta.Add(9);
        levelta.Add(9);
        levelta.Add(10);
        levelta.Add(71);
        levelta.Add(8);
        levelta.Add(9);
        levelta.Add(10);
        levelta.Add(71);
        levelta.Add(9);
        levelta.Add(7);
        levelta.Add(6);
        levelta.Add(8);
        levelta.Add(71);
        levelta.Add(8);
        levelta.Add(7);
        levelta.Add(6);
        levelta.Add(8);
        levelta.Add(67 );
        levelta.Add(100 );
        // Pairs of 16 with 14, 6, 12, 8 and 10, then 67, 1, then 16, 14 and 16, 6 again.
        levelta.Add(16);
        levelta.Add(14);
        levelta.Add(16);
        levelta.Add(6);
        levelta.Add(16);
        levelta.Add(12);
        levelta.Add(16);
        levelta.Add(8);
        levelta.Add(16);
        levelta.Add(10);
        levelta.Add(67);
        levelta.Add(1);
        levelta.Add(16);
        levelta.Add(14);
        levelta.Add(16);
        levelta.Add(6);
        levelta.Add(67 );
        levelta.Add(100 );
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(22);
        levelta.Add(71);
        levelta.Add(6);
        levelta.Add(23);
        // This last 71, 14 has no 22 after it. The 67, 30 that follows begins the final group of
        // four 58s.
        levelta.Add(71);
        levelta.Add(14);
        levelta.Add(67);
        levelta.Add(30);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(58);
        levelta.Add(67 );
        levelta.Add(150 );
        // Ends with 71, 9, 4 and then the 67, 300, 68, 7 close.
        levelta.Add(71 );
        levelta.Add(9 );
        levelta.Add(4 );
        levelta.Add(67 );
        levelta.Add(300 );
        levelta.Add(68 );
        levelta.Add(7 );

        // Index 9, 68 values. After the opening, 71, 10 and 71, 6 introduce short runs of single
        // values. Then 67, 70 is followed by eight 23s in a row.
        levelunoa.Add(67);
        levelunoa.Add(200);
        levelunoa.Add(71);
        levelunoa.Add(10);
        levelunoa.Add(68);
        levelunoa.Add(8);
        levelunoa.Add(67);
        levelunoa.Add(150);
        levelunoa.Add(6);
        levelunoa.Add(5);
        levelunoa.Add(9);
        levelunoa.Add(10);
        levelunoa.Add(71);
        levelunoa.Add(10);
        levelunoa.Add(9);
        levelunoa.Add(10);
        levelunoa.Add(7);
        levelunoa.Add(71);
        levelunoa.Add(6);
        levelunoa.Add(23);
        levelunoa.Add(67);
        levelunoa.Add(70);
        levelunoa.Add(23);
        levelunoa.Add(23);
        levelunoa.Add(23);
        levelunoa.Add(23);
        levelunoa.Add(23);
        levelunoa.Add(23);
        levelunoa.Add(23);
        levelunoa.Add(23);
        levelunoa.Add(67);
        levelunoa.Add(30);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(58);
        // The group 67, 30 plus four 58s occurs four times. 61, 4 comes before the second, third
        // and fourth groups, the first time right after 68, 17, so 61 appears with 4 three times
        // in this script.
        levelunoa.Add(67);
        levelunoa.Add(200);
        levelunoa.Add(68);
        levelunoa.Add(17);
        levelunoa.Add(61);
        levelunoa.Add(4);
        levelunoa.Add(67);
        levelunoa.Add(30);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(61);
        levelunoa.Add(4);
        levelunoa.Add(67);
        levelunoa.Add(30);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(61);
        levelunoa.Add(4);
        levelunoa.Add(67);
        levelunoa.Add(30);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(58);
        levelunoa.Add(67);
        levelunoa.Add(300);
        levelunoa.Add(68);
        levelunoa.Add(7);

        // Index 10, 115 values. The values 31, 32 and 33 in its first section occur in none of the
        // scripts filled above it, and 31 occurs in no other script in this method.
        level1choices.Add(67);
        level1choices.Add(200);
        level1choices.Add(71);
        level1choices.Add(10);
        level1choices.Add(68);
        level1choices.Add(8);
        level1choices.Add(67);
        level1choices.Add(150);
        level1choices.Add(31);
        level1choices.Add(31);
        level1choices.Add(32);
        level1choices.Add(32);
        level1choices.Add(31);
        level1choices.Add(33);
        level1choices.Add(31);
        level1choices.Add(67);
        level1choices.Add(75);
        // 24, 25 and 26 each alternate with 58 here. Later in the script they come after 71 and a
        // number, as in 71, 11, 27 and 71, 12, 25.
        level1choices.Add(24);
        level1choices.Add(58);
        level1choices.Add(24);
        level1choices.Add(58);
        level1choices.Add(25);
        level1choices.Add(58);
        level1choices.Add(25);
        level1choices.Add(58);
        level1choices.Add(24);
        level1choices.Add(58);
        level1choices.Add(26);
        level1choices.Add(58);
        level1choices.Add(24);
        level1choices.Add(67 );
        level1choices.Add(200 );
        level1choices.Add(71);
        level1choices.Add(8);
        level1choices.Add(27);
        level1choices.Add(67);
        level1choices.Add(150);
        level1choices.Add(24);
        level1choices.Add(71);
        level1choices.Add(11);
        level1choices.Add(27);
        level1choices.Add(71);
        level1choices.Add(12);
        level1choices.Add(25);
        level1choices.Add(67);
        level1choices.Add(50);
        // The symmetric run 18, 19, MAX_RACHA, 21, MAX_RACHA, 19, 18 again, this time after 67,
        // 50.
        level1choices.Add(18);
        level1choices.Add(19);
        level1choices.Add(MAX_RACHA);
        level1choices.Add(21);
        level1choices.Add(MAX_RACHA);
        level1choices.Add(19);
        level1choices.Add(18);
        level1choices.Add(67);
        level1choices.Add(150);
        level1choices.Add(71);
        level1choices.Add(8);
        level1choices.Add(24);
        level1choices.Add(71);
        level1choices.Add(11);
        level1choices.Add(25);
        level1choices.Add(71);
        level1choices.Add(8);
        level1choices.Add(24);
        level1choices.Add(71);
        level1choices.Add(6);
        level1choices.Add(67);
        level1choices.Add(50 );
        // Six 23s in a row after 67, 50.
        level1choices.Add(23 );
        level1choices.Add(23 );
        level1choices.Add(23 );
        level1choices.Add(23 );
        level1choices.Add(23 );
        level1choices.Add(23 );
        level1choices.Add(67 );
        level1choices.Add(150 );
        level1choices.Add(27);
        level1choices.Add(71);
        level1choices.Add(10);
        level1choices.Add(67);
        level1choices.Add(50);
        level1choices.Add(59);
        level1choices.Add(58);
        level1choices.Add(57);
        level1choices.Add(19);
        level1choices.Add(60);
        level1choices.Add(60);
        level1choices.Add(59);
        level1choices.Add(67);
        level1choices.Add(200);
        level1choices.Add(10);
        // From here several Add calls put their argument and closing parenthesis on the following
        // line. Each is still one call adding one value, so the sequence reads 10, then 71, 12,
        // 25, then 67, 50, then 71 with 14, 12, 10, 8 and 6 in turn, each followed by 58.
        level1choices.Add(71
        );
        level1choices.Add(12);
        level1choices.Add(25);
        level1choices.Add(67);
        level1choices.Add(50);
        level1choices.Add(71);
        level1choices.Add(14
        );
        level1choices.Add(58
        );
        level1choices.Add(71
        );
        level1choices.Add(12
        );
        level1choices.Add(58
        );
        level1choices.Add(71
        );
        level1choices.Add(10
        );
        level1choices.Add(58
        );
        level1choices.Add(71
        );
        level1choices.Add(8);
        level1choices.Add(58
        );
        level1choices.Add(71
        );
        level1choices.Add(6);
        level1choices.Add(58
        );
        // This split 67 call is paired with the 300 that follows, and the script closes with 68, 7
        // like most others.
        level1choices.Add(67
        );
        level1choices.Add(300);
        level1choices.Add(68);
        level1choices.Add(7 );

        // Index 11, 175 values. After 67, 100, its long middle is 71, a number, then 29, repeated
        // fourteen times, with the number running 10, 7, 15, 10, 12, 6, 8, 9, 14, 6, 9, 6, 12, 9.
        // level1bosslib2 repeats that exact sequence.
        level1bosslib.Add(67);
        level1bosslib.Add(200);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(68);
        level1bosslib.Add(8);
        level1bosslib.Add(67);
        level1bosslib.Add(50);
        level1bosslib.Add(10);
        level1bosslib.Add(29);
        level1bosslib.Add(67);
        level1bosslib.Add(150);
        level1bosslib.Add(71);
        level1bosslib.Add(6);
        level1bosslib.Add(29);
        level1bosslib.Add(67);
        level1bosslib.Add(100);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(7);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(15);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(6);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(8);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(14);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(6);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(6);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(29);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(67);
        level1bosslib.Add(50);
        // The value 4 is followed by seven copies of 71, 9, 2, 71, 10, 4 (42 values), so 2 and 4
        // alternate fourteen times with 71, 9 and 71, 10 between them.
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(9);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(4);
        level1bosslib.Add(67);
        level1bosslib.Add(150);
        // After 67, 150 and 71, 12, a second block follows 67, 50 and 4: seven copies of 71, 11,
        // 2, 71, 12, 4, using 11 and 12 where the first block used 9 and 10.
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(67);
        level1bosslib.Add(50);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(11);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(11);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(11);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(11);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(11);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(11);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(4);
        level1bosslib.Add(71);
        level1bosslib.Add(11);
        level1bosslib.Add(2);
        level1bosslib.Add(71);
        level1bosslib.Add(12);
        level1bosslib.Add(4);
        // 67, 300 appears here mid-script, followed by 68, 4 and four 58s, so 67, 300 on its own
        // does not mark the end of a script. The script goes on through 71, 10, 30 and 71, 14, 29
        // before its final close.
        level1bosslib.Add(67);
        level1bosslib.Add(300);
        level1bosslib.Add(68);
        level1bosslib.Add(4);
        level1bosslib.Add(58);
        level1bosslib.Add(58);
        level1bosslib.Add(58);
        level1bosslib.Add(58);
        level1bosslib.Add(67);
        level1bosslib.Add(50);
        level1bosslib.Add(71);
        level1bosslib.Add(10);
        level1bosslib.Add(30);
        level1bosslib.Add(71);
        level1bosslib.Add(14);
        level1bosslib.Add(29);
        level1bosslib.Add(67);
        level1bosslib.Add(300);
        level1bosslib.Add(68);
        level1bosslib.Add(7);

        // Index 12, 67 values. It opens with 71, 11 rather than 71, 10, then 68 with MAX_RACHA as
        // in level1y, then the single values 49, 69 and 51.
        level1boss.Add(67);
        level1boss.Add(200);
        level1boss.Add(71);
        level1boss.Add(11);
        level1boss.Add(68);
        level1boss.Add(8);
        level1boss.Add(68);
        level1boss.Add(MAX_RACHA);
        level1boss.Add(49);
        level1boss.Add(69);
        level1boss.Add(51);
        level1boss.Add(67);
        level1boss.Add(25 );
        level1boss.Add(71 );
        level1boss.Add(10 );
        // Each value of the symmetric 18, 19, MAX_RACHA, 21 run is followed here by 57, so the run
        // takes 13 values instead of 7.
        level1boss.Add(18 );
        level1boss.Add(57 );
        level1boss.Add(19 );
        level1boss.Add(57 );
        level1boss.Add(MAX_RACHA);
        level1boss.Add(57 );
        level1boss.Add(21 );
        level1boss.Add(57 );
        level1boss.Add(MAX_RACHA);
        level1boss.Add(57 );
        level1boss.Add(19 );
        level1boss.Add(57 );
        level1boss.Add(18 );
        level1boss.Add(67 );
        level1boss.Add(100 );
        // The block 17, 10, 67, 30, 16, 14, 67, 1, 16, 6 appears twice, each time after 67, 100.
        // 67 is followed by 100, 30 and 1 within a dozen values.
        level1boss.Add(17 );
        level1boss.Add(10 );
        level1boss.Add(67 );
        level1boss.Add(30 );
        level1boss.Add(16 );
        level1boss.Add(14 );
        level1boss.Add(67 );
        level1boss.Add(1 );
        level1boss.Add(16 );
        level1boss.Add(6 );
        level1boss.Add(67 );
        level1boss.Add(100 );
        level1boss.Add(17 );
        level1boss.Add(10 );
        level1boss.Add(67 );
        level1boss.Add(30 );
        level1boss.Add(16 );
        level1boss.Add(14 );
        level1boss.Add(67 );
        level1boss.Add(1 );
        level1boss.Add(16 );
        level1boss.Add(6 );
        level1boss.Add(67 );
        level1boss.Add(100 );
        level1boss.Add(71 );
        level1boss.Add(11 );
        // 50 twice, then 61, 3 and 61, 5 back to back, then 70 before the closing sequence.
        level1boss.Add(50 );
        level1boss.Add(50 );
        level1boss.Add(61 );
        level1boss.Add(3 );
        level1boss.Add(61 );
        level1boss.Add(5 );
        level1boss.Add(70 );
        level1boss.Add(67 );
        level1boss.Add(300 );
        level1boss.Add(68 );
        level1boss.Add(7 );

        // Index 13, 186 values. It opens with 71, 7 and adds 68, 22 after 68, 8. Most of the body
        // is 34 and 35 after 71 and a number, with 32 after 71, 11 and 71, 10 early on.
        levelpreboss.Add(67);
        levelpreboss.Add(200);
        levelpreboss.Add(71);
        levelpreboss.Add(7);
        levelpreboss.Add(68);
        levelpreboss.Add(8);
        levelpreboss.Add(68);
        levelpreboss.Add(22);
        levelpreboss.Add(34);
        levelpreboss.Add(71);
        levelpreboss.Add(6);
        levelpreboss.Add(34);
        levelpreboss.Add(71);
        levelpreboss.Add(7);
        levelpreboss.Add(34);
        levelpreboss.Add(71);
        levelpreboss.Add(6);
        levelpreboss.Add(34);
        levelpreboss.Add(67);
        levelpreboss.Add(120);
        levelpreboss.Add(71);
        levelpreboss.Add(11);
        levelpreboss.Add(32);
        levelpreboss.Add(67);
        levelpreboss.Add(1);
        levelpreboss.Add(71);
        levelpreboss.Add(10);
        levelpreboss.Add(32);
        levelpreboss.Add(71);
        levelpreboss.Add(14);
        levelpreboss.Add(35);
        levelpreboss.Add(67);
        levelpreboss.Add(300);
        levelpreboss.Add(68);
        levelpreboss.Add(4);
        levelpreboss.Add(67);
        levelpreboss.Add(30);
        levelpreboss.Add(58);
        levelpreboss.Add(58);
        levelpreboss.Add(58);
        levelpreboss.Add(58);
        levelpreboss.Add(58);
        // Two identical 40-value blocks start at each 67, 125. Each alternates 71, 7, 34 and 71,
        // 6, 34 with 16, 10, 16, 14 and 16, 6, uses 71, 13, 35 and 71, 12, 35, and ends on 17, 10.
        levelpreboss.Add(67);
        levelpreboss.Add(125 );
        levelpreboss.Add(71 );
        levelpreboss.Add(7 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(16 );
        levelpreboss.Add(10 );
        levelpreboss.Add(71 );
        levelpreboss.Add(13 );
        levelpreboss.Add(35 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(7 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(16 );
        levelpreboss.Add(14 );
        levelpreboss.Add(71 );
        levelpreboss.Add(12 );
        levelpreboss.Add(35 );
        levelpreboss.Add(16 );
        levelpreboss.Add(6 );
        levelpreboss.Add(71 );
        levelpreboss.Add(13 );
        levelpreboss.Add(35 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(7 );
        levelpreboss.Add(34 );
        levelpreboss.Add(17 );
        levelpreboss.Add(10 );
        levelpreboss.Add(67 );
        levelpreboss.Add(125 );
        levelpreboss.Add(71 );
        levelpreboss.Add(7 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(16 );
        levelpreboss.Add(10 );
        levelpreboss.Add(71 );
        levelpreboss.Add(13 );
        levelpreboss.Add(35 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(7 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(16 );
        levelpreboss.Add(14 );
        levelpreboss.Add(71 );
        levelpreboss.Add(12 );
        levelpreboss.Add(35 );
        levelpreboss.Add(16 );
        levelpreboss.Add(6 );
        levelpreboss.Add(71 );
        levelpreboss.Add(13 );
        levelpreboss.Add(35 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(7 );
        levelpreboss.Add(34 );
        levelpreboss.Add(17 );
        levelpreboss.Add(10 );
        levelpreboss.Add(67 );
        levelpreboss.Add(200 );
        levelpreboss.Add(68 );
        levelpreboss.Add(2 );
        // After 68, 2 and 67, 70, the number after 71 climbs 5, 6, 7, 8, 9, 10, 11, each followed
        // by 34. After the next 68, 2 and 67, 70 it falls 12, 11, 10, 9, 8, 7, each followed by
        // 35.
        levelpreboss.Add(67 );
        levelpreboss.Add(70 );
        levelpreboss.Add(71 );
        levelpreboss.Add(5 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(6 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(7 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(8 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(9 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(10 );
        levelpreboss.Add(34 );
        levelpreboss.Add(71 );
        levelpreboss.Add(11 );
        levelpreboss.Add(34 );
        levelpreboss.Add(67);
        levelpreboss.Add(250);
        levelpreboss.Add(68);
        levelpreboss.Add(2);
        levelpreboss.Add(67);
        levelpreboss.Add(70);
        levelpreboss.Add(71);
        levelpreboss.Add(12);
        levelpreboss.Add(35);
        levelpreboss.Add(71);
        levelpreboss.Add(11);
        levelpreboss.Add(35);
        levelpreboss.Add(71);
        levelpreboss.Add(10);
        levelpreboss.Add(35);
        levelpreboss.Add(71);
        levelpreboss.Add(9);
        levelpreboss.Add(35);
        levelpreboss.Add(71);
        levelpreboss.Add(8);
        levelpreboss.Add(35);
        levelpreboss.Add(71);
        levelpreboss.Add(7);
        levelpreboss.Add(35);
        // 67, 200 is followed directly by 67, 30, then five 58s and the closing sequence.
        levelpreboss.Add(67);
        levelpreboss.Add(200);
        levelpreboss.Add(67);
        levelpreboss.Add(30);
        levelpreboss.Add(58);
        levelpreboss.Add(58);
        levelpreboss.Add(58);
        levelpreboss.Add(58);
        levelpreboss.Add(58);
        levelpreboss.Add(67);
        levelpreboss.Add(300);
        levelpreboss.Add(68);
        levelpreboss.Add(7);

        // Index 14, 169 values. It opens 67, 200, 68, 8 without the 71, 10 most scripts put
        // between them. Then comes 68, 23 and three triples that each end in 12: 71, 12, 12; 71,
        // 10, 12; 71, 14, 12.
        levelmisterio.Add(67);
        levelmisterio.Add(200);
        levelmisterio.Add(68);
        levelmisterio.Add(8);
        levelmisterio.Add(68);
        levelmisterio.Add(23);
        levelmisterio.Add(71);
        levelmisterio.Add(12);
        levelmisterio.Add(12);
        levelmisterio.Add(71);
        levelmisterio.Add(10);
        levelmisterio.Add(12);
        levelmisterio.Add(71);
        levelmisterio.Add(14);
        levelmisterio.Add(12);
        levelmisterio.Add(67);
        levelmisterio.Add(120);
        // Most of this section is 36 after 71 and a number from 6 to 11, broken up by 71, 8, 32
        // twice and 71, 6, 34 twice.
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(10);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(9);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(8);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(8);
        levelmisterio.Add(32);
        levelmisterio.Add(71);
        levelmisterio.Add(7);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(7);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(8);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(8);
        levelmisterio.Add(32);
        levelmisterio.Add(71);
        levelmisterio.Add(9);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(7);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(7);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(8);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(10);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(9);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(8);
        levelmisterio.Add(36);
        levelmisterio.Add(67);
        levelmisterio.Add(70);
        // 71, 6, 34, 71, 11, 36 is written out nine times (54 values), then 68, 4, then two more
        // copies. The number of repeats depends only on how many times these calls appear.
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(68);
        levelmisterio.Add(4);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(71);
        levelmisterio.Add(6);
        levelmisterio.Add(34);
        levelmisterio.Add(71);
        levelmisterio.Add(11);
        levelmisterio.Add(36);
        levelmisterio.Add(67);
        levelmisterio.Add(200);
        // 67, 200 is followed directly by 67, 30 and seven 58s. Then 61, 6 sits between the last
        // 67, 200 and the closing 67, 300.
        levelmisterio.Add(67);
        levelmisterio.Add(30);
        levelmisterio.Add(58);
        levelmisterio.Add(58);
        levelmisterio.Add(58);
        levelmisterio.Add(58);
        levelmisterio.Add(58);
        levelmisterio.Add(58);
        levelmisterio.Add(58);
        levelmisterio.Add(67);
        levelmisterio.Add(200);
        levelmisterio.Add(61);
        levelmisterio.Add(6);
        levelmisterio.Add(67);
        levelmisterio.Add(300);
        levelmisterio.Add(68);
        levelmisterio.Add(7);

        // Index 15, 273 values, the longest script. Like levelmisterio it opens with 67, 200, 68,
        // 8. The body is mostly 71, a number and a third value: 37 mostly follows 71 with 7, 8 or
        // 9; 38 follows 71, 13; 36 mostly follows 71, 12; and 35 mostly follows 71, 14 or 15.
        levelcuchillo.Add(67);
        levelcuchillo.Add(200);
        levelcuchillo.Add(68);
        levelcuchillo.Add(8);
        levelcuchillo.Add(67);
        levelcuchillo.Add(150);
        // Three groups, each made of alternating 71, 8, 37 and 71, 9, 37 triples and ending with
        // 71, 13, 38 then 71, 7, 37. The first group has six alternating triples, the next two
        // have five.
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(13);
        levelcuchillo.Add(38);
        levelcuchillo.Add(71);
        levelcuchillo.Add(7);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(13);
        levelcuchillo.Add(38);
        levelcuchillo.Add(71);
        levelcuchillo.Add(7);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(13);
        levelcuchillo.Add(38);
        levelcuchillo.Add(71);
        levelcuchillo.Add(7);
        levelcuchillo.Add(37);
        levelcuchillo.Add(67);
        // From 67, 75 onward, 71, 12, 36 alternates with 71, 9, 37 or 71, 8, 37. This is broken up
        // by 71, 13, 38, by 71, 14, 35 and by two 71, 8, 34 triples.
        levelcuchillo.Add(75);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(13);
        levelcuchillo.Add(38);
        levelcuchillo.Add(71);
        levelcuchillo.Add(14);
        levelcuchillo.Add(35);
        levelcuchillo.Add(71);
        levelcuchillo.Add(7);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(34);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(14);
        levelcuchillo.Add(35);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(71);
        levelcuchillo.Add(14);
        levelcuchillo.Add(35);
        levelcuchillo.Add(71);
        levelcuchillo.Add(13);
        levelcuchillo.Add(38);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(67);
        levelcuchillo.Add(200);
        // 67, 200, then 67, 30 and seven 58s, the same layout that levelmisterio and
        // level1bosslib2 use.
        levelcuchillo.Add(67);
        levelcuchillo.Add(30);
        levelcuchillo.Add(58);
        levelcuchillo.Add(58);
        levelcuchillo.Add(58);
        levelcuchillo.Add(58);
        levelcuchillo.Add(58);
        levelcuchillo.Add(58);
        levelcuchillo.Add(58);
        levelcuchillo.Add(67);
        levelcuchillo.Add(50);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        // From here a single value follows each pair of triples: 18, MAX_RACHA, 16, 19, 21, 19,
        // 17, 36, 2, MAX_RACHA and 17. Values that other scripts group in the 18, 19, MAX_RACHA
        // run appear here one at a time.
        levelcuchillo.Add(18);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(MAX_RACHA);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(16);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(19);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(21);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(13);
        levelcuchillo.Add(38);
        levelcuchillo.Add(19);
        levelcuchillo.Add(71);
        levelcuchillo.Add(15);
        levelcuchillo.Add(35);
        levelcuchillo.Add(71);
        levelcuchillo.Add(7);
        levelcuchillo.Add(37);
        levelcuchillo.Add(17);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(34);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(2);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(37);
        levelcuchillo.Add(MAX_RACHA);
        levelcuchillo.Add(71);
        levelcuchillo.Add(14);
        levelcuchillo.Add(35);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(37);
        levelcuchillo.Add(17);
        levelcuchillo.Add(71);
        levelcuchillo.Add(12);
        levelcuchillo.Add(35);
        levelcuchillo.Add(71);
        levelcuchillo.Add(13);
        levelcuchillo.Add(38);
        // The body ends with 36 after 71 with 7, 8, 9 and 10 in rising order.
        levelcuchillo.Add(71);
        levelcuchillo.Add(7);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(8);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(9);
        levelcuchillo.Add(36);
        levelcuchillo.Add(71);
        levelcuchillo.Add(10);
        levelcuchillo.Add(36);
        levelcuchillo.Add(67);
        levelcuchillo.Add(300);
        levelcuchillo.Add(68);
        levelcuchillo.Add(7);

        // Index 16, 74 values. 69 sits directly after 68, 8 and before 67, 150, as in
        // level1bosslib2, and the 3, 1, 2, 2, 4, 2, 4 run from level1y follows.
        level1bosscaja.Add(67);
        level1bosscaja.Add(200);
        level1bosscaja.Add(68);
        level1bosscaja.Add(8);
        level1bosscaja.Add(69);
        level1bosscaja.Add(67);
        level1bosscaja.Add(150);
        level1bosscaja.Add(3);
        level1bosscaja.Add(1);
        level1bosscaja.Add(2);
        level1bosscaja.Add(2);
        level1bosscaja.Add(4);
        level1bosscaja.Add(2);
        level1bosscaja.Add(4);
        // From here the body repeats rare's body almost value for value: the same 5, 6, 7, 8, 6, 8
        // start, the same middle with 59, 58 and 51, and the same 16 and 17 pairs. The
        // differences: there is no 67, 150 before the first 9; 67, 130 stands where rare has the
        // second 67, 150; 71, 6, 45 is added; and 61, 7 stands where rare has 61, 2.
        level1bosscaja.Add(5 );
        level1bosscaja.Add(6 );
        level1bosscaja.Add(7 );
        level1bosscaja.Add(8 );
        level1bosscaja.Add(6 );
        level1bosscaja.Add(8 );
        level1bosscaja.Add(9 );
        level1bosscaja.Add(6 );
        level1bosscaja.Add(7 );
        level1bosscaja.Add(8 );
        level1bosscaja.Add(59 );
        level1bosscaja.Add(6 );
        level1bosscaja.Add(7 );
        level1bosscaja.Add(16 );
        level1bosscaja.Add(12 );
        level1bosscaja.Add(8 );
        level1bosscaja.Add(58 );
        level1bosscaja.Add(16 );
        level1bosscaja.Add(12 );
        level1bosscaja.Add(9 );
        level1bosscaja.Add(6 );
        level1bosscaja.Add(7 );
        level1bosscaja.Add(8 );
        level1bosscaja.Add(58 );
        level1bosscaja.Add(51 );
        level1bosscaja.Add(59 );
        level1bosscaja.Add(67 );
        level1bosscaja.Add(50 );
        level1bosscaja.Add(16 );
        level1bosscaja.Add(7 );
        level1bosscaja.Add(16 );
        level1bosscaja.Add(8 );
        level1bosscaja.Add(17 );
        level1bosscaja.Add(9 );
        level1bosscaja.Add(16 );
        level1bosscaja.Add(10 );
        level1bosscaja.Add(16 );
        level1bosscaja.Add(11 );
        level1bosscaja.Add(67 );
        level1bosscaja.Add(130 );
        level1bosscaja.Add(9 );
        level1bosscaja.Add(6 );
        level1bosscaja.Add(7 );
        level1bosscaja.Add(8 );
        level1bosscaja.Add(59 );
        level1bosscaja.Add(6 );
        level1bosscaja.Add(7 );
        level1bosscaja.Add(71 );
        level1bosscaja.Add(6 );
        level1bosscaja.Add(45 );
        level1bosscaja.Add(68 );
        level1bosscaja.Add(17 );
        level1bosscaja.Add(61 );
        level1bosscaja.Add(7 );
        level1bosscaja.Add(67 );
        level1bosscaja.Add(200 );
        level1bosscaja.Add(67 );
        level1bosscaja.Add(300 );
        level1bosscaja.Add(68 );
        level1bosscaja.Add(7 );

        // Index 17, 108 values, also opening 67, 200, 68, 8, 69. Its first section is level1z's
        // body without the 67, 75, 71, 6, 45 and 67, 150 entries. Its 71, number, 29 section after
        // 67, 100 matches the fourteen triples in level1bosslib.
        level1bosslib2.Add(67);
        level1bosslib2.Add(200);
        level1bosslib2.Add(68);
        level1bosslib2.Add(8);
        level1bosslib2.Add(69);
        level1bosslib2.Add(67);
        level1bosslib2.Add(150);
        level1bosslib2.Add(18);
        level1bosslib2.Add(19);
        level1bosslib2.Add(MAX_RACHA);
        level1bosslib2.Add(21);
        level1bosslib2.Add(MAX_RACHA);
        level1bosslib2.Add(19);
        level1bosslib2.Add(18);
        level1bosslib2.Add(2);
        level1bosslib2.Add(19);
        level1bosslib2.Add(2);
        level1bosslib2.Add(18);
        level1bosslib2.Add(2);
        level1bosslib2.Add(MAX_RACHA);
        level1bosslib2.Add(2);
        level1bosslib2.Add(19);
        level1bosslib2.Add(21);
        level1bosslib2.Add(2);
        level1bosslib2.Add(18);
        level1bosslib2.Add(4);
        level1bosslib2.Add(19);
        level1bosslib2.Add(4);
        level1bosslib2.Add(18);
        level1bosslib2.Add(4);
        level1bosslib2.Add(MAX_RACHA);
        level1bosslib2.Add(59);
        level1bosslib2.Add(4);
        level1bosslib2.Add(19);
        level1bosslib2.Add(18);
        level1bosslib2.Add(4);
        level1bosslib2.Add(18);
        level1bosslib2.Add(67);
        level1bosslib2.Add(200);
        level1bosslib2.Add(67);
        level1bosslib2.Add(30);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(67);
        level1bosslib2.Add(100);
        level1bosslib2.Add(71);
        level1bosslib2.Add(10);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(7);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(15);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(10);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(12);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(6);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(8);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(9);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(14);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(6);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(9);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(6);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(12);
        level1bosslib2.Add(29);
        level1bosslib2.Add(71);
        level1bosslib2.Add(9);
        level1bosslib2.Add(29);
        // The group of 67, 30 and seven 58s appears twice. Between the second group and the
        // closing sequence stands a lone 70.
        level1bosslib2.Add(67);
        level1bosslib2.Add(200);
        level1bosslib2.Add(67);
        level1bosslib2.Add(30);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(58);
        level1bosslib2.Add(70);
        level1bosslib2.Add(67);
        level1bosslib2.Add(300);
        level1bosslib2.Add(68);
        level1bosslib2.Add(7);

        // Index 18, 122 values. After 67, 200, 68, 8 comes 71, 9, 28, and 28 appears in no other
        // script here. 39 appears only here and in level1choices2, usually followed by a number.
        level1bosscaja2.Add(67);
        level1bosscaja2.Add(200);
        level1bosscaja2.Add(68);
        level1bosscaja2.Add(8);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(9);
        level1bosscaja2.Add(28);
        level1bosscaja2.Add(67);
        level1bosscaja2.Add(50);
        // 39, 8, MAX_RACHA, 39, 11, 19, 39, 7 occurs twice, here and after the two 58s. 2, 18, 17,
        // 10, MAX_RACHA, 39, 9, 21, 16, 13 also occurs twice, so much of the script is two passes
        // over the same values with different 71 triples between them.
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(8);
        level1bosscaja2.Add(MAX_RACHA);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(11);
        level1bosscaja2.Add(19);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(7);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(14);
        level1bosscaja2.Add(35);
        level1bosscaja2.Add(21);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(13);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(8);
        level1bosscaja2.Add(30);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(10);
        level1bosscaja2.Add(2);
        level1bosscaja2.Add(18);
        level1bosscaja2.Add(17);
        level1bosscaja2.Add(10);
        level1bosscaja2.Add(MAX_RACHA);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(9);
        level1bosscaja2.Add(21);
        level1bosscaja2.Add(16);
        level1bosscaja2.Add(13);
        level1bosscaja2.Add(21);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(8);
        level1bosscaja2.Add(MAX_RACHA);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(11);
        level1bosscaja2.Add(19);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(7);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(11);
        level1bosscaja2.Add(32);
        level1bosscaja2.Add(21);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(13);
        level1bosscaja2.Add(2);
        level1bosscaja2.Add(18);
        level1bosscaja2.Add(17);
        level1bosscaja2.Add(10);
        level1bosscaja2.Add(MAX_RACHA);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(9);
        level1bosscaja2.Add(21);
        level1bosscaja2.Add(16);
        level1bosscaja2.Add(13);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(8);
        level1bosscaja2.Add(33);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(6);
        level1bosscaja2.Add(29);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(6);
        level1bosscaja2.Add(34);
        // 61, 11 here and 61, 13 near the end give this script two 61 entries, each followed by
        // seven 58s.
        level1bosscaja2.Add(61);
        level1bosscaja2.Add(11);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(12);
        level1bosscaja2.Add(37);
        level1bosscaja2.Add(21);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(7);
        level1bosscaja2.Add(45);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(12);
        level1bosscaja2.Add(36);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(11);
        level1bosscaja2.Add(36);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(10);
        level1bosscaja2.Add(36);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(9);
        level1bosscaja2.Add(36);
        level1bosscaja2.Add(71);
        level1bosscaja2.Add(8);
        level1bosscaja2.Add(38);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(11);
        level1bosscaja2.Add(19);
        level1bosscaja2.Add(39);
        level1bosscaja2.Add(61);
        level1bosscaja2.Add(13);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(58);
        level1bosscaja2.Add(67);
        level1bosscaja2.Add(300);
        level1bosscaja2.Add(68);
        level1bosscaja2.Add(7);

        // Index 19, 269 values, the last in m_Niveles. It opens 67, 200, 68, 8, 67, 30, then 43,
        // 6, 43, 8 and 44, 10; 43 and 44 appear in no other script. Most of the body is 71 with a
        // number from 5 to 14 followed by 36, the number climbing and falling between 6 and 12.
        level1choices2.Add(67);
        level1choices2.Add(200);
        level1choices2.Add(68);
        level1choices2.Add(8);
        level1choices2.Add(67);
        level1choices2.Add(30);
        level1choices2.Add(43);
        level1choices2.Add(6);
        level1choices2.Add(43);
        level1choices2.Add(8);
        level1choices2.Add(44);
        level1choices2.Add(10);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(7);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(8);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(9);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(11);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(14);
        level1choices2.Add(42);
        level1choices2.Add(71);
        level1choices2.Add(11);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(9);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(8);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(7);
        level1choices2.Add(41);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(7);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(8);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(9);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(11);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(12);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(11);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(9);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(8);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(7);
        level1choices2.Add(36);
        level1choices2.Add(67);
        level1choices2.Add(60);
        level1choices2.Add(71);
        level1choices2.Add(5);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(34);
        level1choices2.Add(71);
        level1choices2.Add(7);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(41);
        level1choices2.Add(71);
        level1choices2.Add(8);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(9);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(13);
        level1choices2.Add(35);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(11);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(34);
        level1choices2.Add(71);
        level1choices2.Add(12);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(11);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(13);
        level1choices2.Add(42);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(9);
        level1choices2.Add(36);
        level1choices2.Add(MAX_RACHA);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(34);
        level1choices2.Add(71);
        level1choices2.Add(8);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(7);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(13);
        level1choices2.Add(35);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(41);
        // Here 40 is followed by a number (7, 12, 8 and 11, and later 12 and 8) and placed between
        // triples. 40 appears only in this script.
        level1choices2.Add(40);
        level1choices2.Add(7);
        level1choices2.Add(71);
        level1choices2.Add(7);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(34);
        level1choices2.Add(71);
        level1choices2.Add(8);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(9);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(13);
        level1choices2.Add(35);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(36);
        level1choices2.Add(40);
        level1choices2.Add(12);
        level1choices2.Add(71);
        level1choices2.Add(11);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(12);
        level1choices2.Add(36);
        level1choices2.Add(40);
        level1choices2.Add(8);
        level1choices2.Add(71);
        level1choices2.Add(11);
        level1choices2.Add(36);
        level1choices2.Add(MAX_RACHA);
        level1choices2.Add(71);
        level1choices2.Add(6);
        level1choices2.Add(34);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(36);
        level1choices2.Add(71);
        level1choices2.Add(9);
        level1choices2.Add(36);
        level1choices2.Add(40);
        level1choices2.Add(11);
        level1choices2.Add(71);
        level1choices2.Add(8);
        level1choices2.Add(36);
        level1choices2.Add(55);
        level1choices2.Add(71);
        level1choices2.Add(13);
        level1choices2.Add(42);
        level1choices2.Add(71);
        level1choices2.Add(7);
        level1choices2.Add(36);
        level1choices2.Add(39);
        level1choices2.Add(10);
        // 61, 14, then 71, 10, 73. 73 occurs nowhere else in these scripts.
        level1choices2.Add(61);
        level1choices2.Add(14);
        level1choices2.Add(71);
        level1choices2.Add(10);
        level1choices2.Add(73);
        level1choices2.Add(67);
        level1choices2.Add(80);
        // After 67, 80: five 2, 4 pairs, a lone 69, then five more 2, 4 pairs.
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(69);
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(2);
        level1choices2.Add(4);
        level1choices2.Add(2);
        level1choices2.Add(4);
        // 14, 15, 22 and 23 in two different orders, then 36 and MAX_RACHA, then 67, 1 and
        // alternating 39 and 40 pairs whose numbers fall 14, 12, 10, 8, 6.
        level1choices2.Add(14);
        level1choices2.Add(15);
        level1choices2.Add(22);
        level1choices2.Add(23);
        level1choices2.Add(14);
        level1choices2.Add(23);
        level1choices2.Add(15);
        level1choices2.Add(22);
        level1choices2.Add(36);
        level1choices2.Add(MAX_RACHA);
        level1choices2.Add(67);
        level1choices2.Add(1);
        level1choices2.Add(39);
        level1choices2.Add(14);
        level1choices2.Add(40);
        level1choices2.Add(12);
        level1choices2.Add(39);
        level1choices2.Add(10);
        level1choices2.Add(40);
        level1choices2.Add(8);
        level1choices2.Add(39);
        level1choices2.Add(6);
        level1choices2.Add(67);
        level1choices2.Add(100);
        level1choices2.Add(70);
        level1choices2.Add(46);
        // The usual close 67, 300, 68, 7 appears and is then followed by 67, 300, 68, 25, so this
        // script's last pair is 68, 25 rather than 68, 7.
        level1choices2.Add(67);
        level1choices2.Add(300);
        level1choices2.Add(68);
        level1choices2.Add(7);
        level1choices2.Add(67);
        level1choices2.Add(300);
        level1choices2.Add(68);
        level1choices2.Add(25);

        // The order of these calls sets the level indices: stars 0, skill 1, index 2, level1y 3,
        // level1 4, level1x 5, rare 6, level1z 7, levelta 8, levelunoa 9, level1choices 10,
        // level1bosslib 11, level1boss 12, levelpreboss 13, levelmisterio 14, levelcuchillo 15,
        // level1bosscaja 16, level1bosslib2 17, level1bosscaja2 18, level1choices2 19. Inserting a
        // script anywhere but at the end shifts every later index by one.
        m_Niveles.Add(stars);
        m_Niveles.Add(skill);
        m_Niveles.Add(index);
        m_Niveles.Add(level1y);
        m_Niveles.Add(level1);
        m_Niveles.Add(level1x);
        m_Niveles.Add(rare);
        m_Niveles.Add(level1z);
        m_Niveles.Add(levelta);
        m_Niveles.Add(levelunoa);
        m_Niveles.Add(level1choices);
        m_Niveles.Add(level1bosslib);
        m_Niveles.Add(level1boss);
        m_Niveles.Add(levelpreboss);
        m_Niveles.Add(levelmisterio);
        m_Niveles.Add(levelcuchillo);
        m_Niveles.Add(level1bosscaja);
        m_Niveles.Add(level1bosslib2);
        m_Niveles.Add(level1bosscaja2);
        m_Niveles.Add(level1choices2);
        #endregion 

        // Load runs after both random pools are filled and all twenty scripts are in m_Niveles,
        // and before any life counter is in m_Vidas. Moving the call earlier or later changes
        // which of that state is in place when it runs.
        Load();

        // Each life counter is added only when its reference is assigned, always in the order
        // Batpig, SaiyanPig, Fhor, Forch, SuperPig. Positions in m_Vidas therefore shift when one
        // is missing: if m_ControlVidasSaiyanPig is null, Fhor's counter lands at index 1 instead
        // of 2. With all five assigned, the list holds five entries at indices 0 to 4.
        if (m_ControlVidasBatpig != null)
            m_Vidas.Add(m_ControlVidasBatpig);
        if (m_ControlVidasSaiyanPig != null)
            m_Vidas.Add(m_ControlVidasSaiyanPig);
        if (m_ControlVidasFhor != null)
            m_Vidas.Add(m_ControlVidasFhor);
        if (m_ControlVidasForch != null)
            m_Vidas.Add(m_ControlVidasForch);
        if (m_ControlVidasSuperPig != null)
            m_Vidas.Add(m_ControlVidasSuperPig);
    }
    #endregion
    #endregion
}
