/*
 * Builds a fixed table of numeric settings for each level when the component wakes, and records
 * which level is active. Awake reads the active scene's build index into Level. It then allocates
 * a 26-entry LevelInfo array and fills it one field at a time, with one block covering indices 0
 * to 25 per field. Index 0 holds zeros or empty arrays, so only indices 1 to 25 carry real
 * settings. Because Awake rebuilds both fields from scratch, any values assigned to them
 * beforehand are overwritten.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelData : MonoBehaviour
{		
		/// <summary>
		/// LevelInfo is a value type, so Info[i].field = x writes straight into the array slot.
		/// Copying an element into a local and changing that copy would leave the table unchanged.
		/// Every number starts at zero and both arrays start null until Awake assigns them.
		/// </summary>
		public struct LevelInfo
		{
			public int start_money;
			public int prize;
			public float pos_limit;
			public float level_xmax;
			public float level_xmin;
			public float level_ymax;
			public float level_ymin;
			public float projection_limit;
			public float cam_y_max;
			public float cam_y_min;
			/// <summary>
			/// The length varies by level: empty for index 0, two values for indices 21 and 22, and
			/// one value for all others, so readers must not assume a fixed length.
			/// </summary>
			public float[] baselevel;
			/// <summary>
			/// Levels 1 to 25 each hold two values, and in every one of them the first value is
			/// larger than the second, for example 900 and 800 at index 2.
			/// </summary>
			public int[] money_aim;
			
			/// <summary>
			/// Copies every argument into its field. The two arrays are stored by reference, so
			/// later changes to the caller's arrays show through in the struct.
			/// </summary>
			public LevelInfo(int start_money_, int prize_, float pos_limit_,
				float level_xmax_, float level_xmin_, float level_ymax_, float level_ymin_,
				 float projection_limit_, float cam_y_max_, float cam_y_min_,
				float[] baselevel_, int[] money_aim_)
			{
        start_money = start_money_;
				prize = prize_;
				pos_limit = pos_limit_;
				level_xmax = level_xmax_;
				level_xmin = level_xmin_;
				level_ymax = level_ymax_;
				level_ymin = level_ymin_;
				projection_limit = projection_limit_;
				cam_y_max = cam_y_max_;
				cam_y_min = cam_y_min_;
        			baselevel = baselevel_;
        			money_aim = money_aim_;
			}
			
		}
		/// <summary>
		/// Set from the scene's build index, so which table entry applies depends on the scene's
		/// position in the build list, not on its name.
		/// </summary>
		public int Level;
		/// <summary>
		/// Indexed by scene build index, with slots 0 to 25; slot 0 carries zeros and empty arrays.
		/// </summary>
		public LevelInfo[] Info;
		
    /// <summary>
    /// Unity calls Awake once when the component loads, before any Start call. Scripts that read
    /// Info in Start therefore see the filled table, while reading it from another Awake depends on
    /// script execution order.
    /// </summary>
    void Awake()
    {
				
				// With 26 entries, only build indices 0 through 25 fall inside Info; a scene at
				// index 26 or later has no entry.
				Level = SceneManager.GetActiveScene().buildIndex;
				// Allocating the array zero-initializes every struct. Fields not assigned below,
				// such as the four bounds of index 0, therefore stay at 0.
				Info = new LevelInfo[26];
				
      	// Starting amounts mostly grow with the index but not strictly: index 4 drops back to 1000
      	// and index 17 to 2500.
      	Info[0].start_money = 0;
				Info[1].start_money = 300;
				Info[2].start_money = 1000;
				Info[3].start_money = 1350;
				Info[4].start_money = 1000;
				Info[5].start_money = 1800;
				Info[6].start_money = 2450;
				Info[7].start_money = 1600;
				Info[8].start_money = 2100;
				Info[9].start_money = 2800;
				Info[10].start_money = 4200;
				Info[11].start_money = 6000;
				Info[12].start_money = 4000;
				Info[13].start_money = 4500;
				Info[14].start_money = 5200;
				Info[15].start_money = 5200;
				Info[16].start_money = 10000;
				Info[17].start_money = 2500;
				Info[18].start_money = 6000;
				Info[19].start_money = 9400;
				Info[20].start_money = 12000;
				Info[21].start_money = 12000;
				Info[22].start_money = 18000;
				Info[23].start_money = 20000;
				Info[24].start_money = 20000;
				Info[25].start_money = 28000;
				
				//-------------------------------------------
				
				Info[1].level_xmin = -4.5f;
				// In each entry xmin is below xmax and ymin below ymax. Index 0 is never assigned
				// and keeps all four bounds at 0. The bounds are not always symmetric: index 19
				// runs from -12 to 21, a width of 33, while index 18 runs from -18.5 to 18.5, a
				// width of 37.
				Info[1].level_xmax = 4.5f;
				Info[1].level_ymin = -5.5f;
				Info[1].level_ymax = 4.0f;
				
				Info[2].level_xmin = -6.5f;
				Info[2].level_xmax = 6.5f;
				Info[2].level_ymin = -5.5f;
				Info[2].level_ymax = 4.0f;
				
				Info[3].level_xmin = -7.5f;
				Info[3].level_xmax = 8.0f;
				Info[3].level_ymin = -13.0f;
				Info[3].level_ymax = 12.0f;
				
				Info[4].level_xmin = -9.0f;
				Info[4].level_xmax = 9.0f;
				Info[4].level_ymin = -13.0f;
				Info[4].level_ymax = 12.0f;
				
				Info[5].level_xmin = -9.0f;
				Info[5].level_xmax = 9.0f;
				Info[5].level_ymin = -13.0f;
				Info[5].level_ymax = 12.0f;
				
				Info[6].level_xmin = -11.5f;
				Info[6].level_xmax = 11.5f;
				Info[6].level_ymin = -13.0f;
				Info[6].level_ymax = 12.0f;
				
				Info[7].level_xmin = -13.5f;
				Info[7].level_xmax = 13.5f;
				Info[7].level_ymin = -13.0f;
				Info[7].level_ymax = 12.0f;
				
				Info[8].level_xmin = -11.5f;
				Info[8].level_xmax = 11.5f;
				Info[8].level_ymin = -13.0f;
				Info[8].level_ymax = 12.0f;
				
				Info[9].level_xmin = -11.5f;
				Info[9].level_xmax = 11.5f;
				Info[9].level_ymin = -13.0f;
				Info[9].level_ymax = 12.0f;
				
				Info[10].level_xmin = -11.5f;
				Info[10].level_xmax = 11.5f;
				Info[10].level_ymin = -13.0f;
				Info[10].level_ymax = 12.0f;
				
				Info[11].level_xmin = -13.0f;
				Info[11].level_xmax = 15.0f;
				Info[11].level_ymin = -13.0f;
				Info[11].level_ymax = 12.0f;
				
				Info[12].level_xmin = -13.0f;
				Info[12].level_xmax = 15.0f;
				Info[12].level_ymin = -13.0f;
				Info[12].level_ymax = 12.0f;
				
				Info[13].level_xmin = -14.0f;
				Info[13].level_xmax = 15.5f;
				Info[13].level_ymin = -13.0f;
				Info[13].level_ymax = 12.0f;
				
				Info[14].level_xmin = -14.5f;
				Info[14].level_xmax = 16.0f;
				Info[14].level_ymin = -13.0f;
				Info[14].level_ymax = 12.0f;
				
				Info[15].level_xmin = -15.0f;
				Info[15].level_xmax = 16.0f;
				Info[15].level_ymin = -13.0f;
				Info[15].level_ymax = 12.0f;
				
				Info[16].level_xmin = -16.5f;
				Info[16].level_xmax = 17.0f;
				Info[16].level_ymin = -13.0f;
				Info[16].level_ymax = 12.0f;
				
				Info[17].level_xmin = -14.0f;
				Info[17].level_xmax = 14.5f;
				Info[17].level_ymin = -13.0f;
				Info[17].level_ymax = 12.0f;
				
				Info[18].level_xmin = -18.5f;
				Info[18].level_xmax = 18.5f;
				Info[18].level_ymin = -13.0f;
				Info[18].level_ymax = 12.0f;
				
				Info[19].level_xmin = -12.0f;
				Info[19].level_xmax = 21.0f;
				Info[19].level_ymin = -13.0f;
				Info[19].level_ymax = 12.0f;
				
				Info[20].level_xmin = -12.0f;
				Info[20].level_xmax = 21.0f;
				Info[20].level_ymin = -13.0f;
				Info[20].level_ymax = 12.0f;
				
				Info[21].level_xmin = -14.0f;
				Info[21].level_xmax = 15.0f;
				Info[21].level_ymin = -13.0f;
				Info[21].level_ymax = 12.0f;
				
				Info[22].level_xmin = -14.5f;
				Info[22].level_xmax = 20.5f;
				Info[22].level_ymin = -13.0f;
				Info[22].level_ymax = 12.0f;
				
				Info[23].level_xmin = -22.5f;
				Info[23].level_xmax = 23.0f;
				Info[23].level_ymin = -13.0f;
				Info[23].level_ymax = 15.0f;
				
				Info[24].level_xmin = -22.5f;
				Info[24].level_xmax = 23.0f;
				Info[24].level_ymin = -13.0f;
				Info[24].level_ymax = 15.0f;
				
				Info[25].level_xmin = -22.5f;
				Info[25].level_xmax = 23.0f;
				Info[25].level_ymin = -13.0f;
				Info[25].level_ymax = 15.0f;
				
				//-------------------------------------------
				
      	Info[0].prize = 0;
				// The prize climbs in steps: 50 for indices 1 to 9, 100 for 10 to 16, 200 for 17
				// to 20, 250 for 21 to 23 and 500 for 24 and 25. Index 0 is set to 0 explicitly.
				Info[1].prize = 50;
				Info[2].prize = 50;
				Info[3].prize = 50;
				Info[4].prize = 50;
				Info[5].prize = 50;
				Info[6].prize = 50;
				Info[7].prize = 50;
				Info[8].prize = 50;
				Info[9].prize = 50;
				Info[10].prize = 100;
				Info[11].prize = 100;
				Info[12].prize = 100;
				Info[13].prize = 100;
				Info[14].prize = 100;
				Info[15].prize = 100;
				Info[16].prize = 100;
				Info[17].prize = 200;
				Info[18].prize = 200;
				Info[19].prize = 200;
				Info[20].prize = 200;
				Info[21].prize = 250;
				Info[22].prize = 250;
				Info[23].prize = 250;
				Info[24].prize = 500;
				Info[25].prize = 500;

      //-------------------------------------------

      Info[0].baselevel = new float[] {};
      // Index 0 gets an empty array rather than null, so a loop over its baselevel runs zero times
      // instead of throwing.
      Info[1].baselevel = new float[] { -0.5f };
      Info[2].baselevel = new float[] { -0.5f };
      Info[3].baselevel = new float[] { -0.5f };
      Info[4].baselevel = new float[] { -0.5f };
      Info[5].baselevel = new float[] { -0.5f };
      Info[6].baselevel = new float[] { -0.5f };
      Info[7].baselevel = new float[] { -0.5f };
      Info[8].baselevel = new float[] { -0.5f };
      Info[9].baselevel = new float[] { -0.5f };
      Info[10].baselevel = new float[] { -0.5f };
      Info[11].baselevel = new float[] { 0.5f };
      Info[12].baselevel = new float[] { 0.5f };
      Info[13].baselevel = new float[] { 0.5f };
      Info[14].baselevel = new float[] { 0.5f };
      Info[15].baselevel = new float[] { 0.5f };
      Info[16].baselevel = new float[] { 0.5f };
      Info[17].baselevel = new float[] { 2.5f };
      Info[18].baselevel = new float[] { 2.5f };
      Info[19].baselevel = new float[] { 2.5f };
      Info[20].baselevel = new float[] { 2.5f };
      Info[21].baselevel = new float[] { -4.0f, 5.0f };
      Info[22].baselevel = new float[] { -6.0f, 6.0f };
      Info[23].baselevel = new float[] { 2.5f };
      Info[24].baselevel = new float[] { 2.5f };
      Info[25].baselevel = new float[] { 2.5f };

      //-------------------------------------------

      Info[0].pos_limit = 0.0f;
      // The values are 29.5 for indices 1 to 15 and 17, 37 for 16, 34 for 18 and 19, 33 for 20 to
      // 22, and 44.5 for 23 to 25.
      Info[1].pos_limit = 29.5f;
      Info[2].pos_limit = 29.5f;
      Info[3].pos_limit = 29.5f;
      Info[4].pos_limit = 29.5f;
      Info[5].pos_limit = 29.5f;
      Info[6].pos_limit = 29.5f;
      Info[7].pos_limit = 29.5f;
      Info[8].pos_limit = 29.5f;
			Info[9].pos_limit = 29.5f;
      Info[10].pos_limit = 29.5f;
      Info[11].pos_limit = 29.5f;
      Info[12].pos_limit = 29.5f;
      Info[13].pos_limit = 29.5f;
      Info[14].pos_limit = 29.5f;
      Info[15].pos_limit = 29.5f;
      Info[16].pos_limit = 37.0f;
      Info[17].pos_limit = 29.5f;

			// The integer literals 34 and 33 convert implicitly to float and are stored as 34.0
			// and 33.0.
			Info[18].pos_limit = 34;
			Info[19].pos_limit = 34;
			Info[20].pos_limit = 33;
			Info[21].pos_limit = 33;
			Info[22].pos_limit = 33;
			Info[23].pos_limit = 44.5f;
			Info[24].pos_limit = 44.5f;
			Info[25].pos_limit = 44.5f;
			
			// This field is 0 for index 0, 10 for indices 1 to 17, and 17 for indices 18 to 25.
			Info[0].projection_limit = 0.0f;
			Info[1].projection_limit = 10f;
			Info[2].projection_limit = 10f;
			Info[3].projection_limit = 10f;
			Info[4].projection_limit = 10f;
			Info[5].projection_limit = 10f;
			Info[6].projection_limit = 10f;
			Info[7].projection_limit = 10f;
			Info[8].projection_limit = 10f;
			Info[9].projection_limit = 10f;
			Info[10].projection_limit = 10f;
			Info[11].projection_limit = 10f;
			Info[12].projection_limit = 10f;
			Info[13].projection_limit = 10f;
			Info[14].projection_limit = 10f;
			Info[15].projection_limit = 10f;
			Info[16].projection_limit = 10f;
			Info[17].projection_limit = 10f;

			Info[18].projection_limit = 17f;
			Info[19].projection_limit = 17f;
			Info[20].projection_limit = 17f;
			Info[21].projection_limit = 17f;
			Info[22].projection_limit = 17f;
			Info[23].projection_limit = 17f;
			Info[24].projection_limit = 17f;
			Info[25].projection_limit = 17f;
			
			// The value is 16 for indices 1 to 17 and 27 for 18 to 25. Paired with cam_y_min
			// below, every level from 1 to 25 keeps its minimum below its maximum, for example 13
			// and 27 at index 21.
			Info[0].cam_y_max = 0.0f;
      Info[1].cam_y_max = 16f;
      Info[2].cam_y_max = 16f;
      Info[3].cam_y_max = 16f;
      Info[4].cam_y_max = 16f;
      Info[5].cam_y_max = 16f;
      Info[6].cam_y_max = 16f;
      Info[7].cam_y_max = 16f;
      Info[8].cam_y_max = 16f;
			Info[9].cam_y_max = 16f;
      Info[10].cam_y_max = 16f;
      Info[11].cam_y_max = 16f;
      Info[12].cam_y_max = 16f;
      Info[13].cam_y_max = 16f;
      Info[14].cam_y_max = 16f;
      Info[15].cam_y_max = 16f;
      Info[16].cam_y_max = 16f;
       Info[17].cam_y_max = 16f;
			Info[18].cam_y_max = 27f;
			Info[19].cam_y_max = 27f;
			Info[20].cam_y_max = 27f;
			Info[21].cam_y_max = 27f;
			Info[22].cam_y_max = 27f;
			Info[23].cam_y_max = 27f;
			Info[24].cam_y_max = 27f;
			Info[25].cam_y_max = 27f;
			
			Info[0].cam_y_min = 0.0f;
      Info[1].cam_y_min = 6f;
      Info[2].cam_y_min = 6f;
      Info[3].cam_y_min = 6f;
      Info[4].cam_y_min = 6f;
      Info[5].cam_y_min = 6f;
      Info[6].cam_y_min = 6f;
      Info[7].cam_y_min = 6f;
      Info[8].cam_y_min = 6f;
			Info[9].cam_y_min = 6f;
      Info[10].cam_y_min = 6f;
      Info[11].cam_y_min = 6f;
      Info[12].cam_y_min = 6f;
      Info[13].cam_y_min = 6f;
      Info[14].cam_y_min = 6f;
      Info[15].cam_y_min = 6f;
      Info[16].cam_y_min = 6f;
      // The minimum rises in three steps: 6 up to index 16, 7 for 17 to 20, and 13 for 21 to 25.
      // Index 17 combines the new minimum of 7 with the older maximum of 16.
      Info[17].cam_y_min = 7f;
			Info[18].cam_y_min = 7f;
			Info[19].cam_y_min = 7f;
			Info[20].cam_y_min = 7f;
			Info[21].cam_y_min = 13f;
			Info[22].cam_y_min = 13f;
			Info[23].cam_y_min = 13f;
			Info[24].cam_y_min = 13f;
			Info[25].cam_y_min = 13f;


      //-------------------------------------------

      Info[0].money_aim = new int[] { };
      // For levels 1 to 25 the array always has exactly two entries. Index 0's array is empty, so
      // money_aim[0] or money_aim[1] on it throws IndexOutOfRangeException.
      Info[1].money_aim = new int[] { 200, 150 };
      Info[2].money_aim = new int[] { 900, 800 };
      Info[3].money_aim = new int[] { 1250, 1100 };
      Info[4].money_aim = new int[] { 950, 900 };
      Info[5].money_aim = new int[] { 1700, 1600 };
      Info[6].money_aim = new int[] { 2000, 1800 };
      Info[7].money_aim = new int[] { 1200, 900 };
      Info[8].money_aim = new int[] { 2000, 1800 };
      Info[9].money_aim = new int[] { 2500, 1650 };
      Info[10].money_aim = new int[] { 3800, 3550 };
      Info[11].money_aim = new int[] { 5000, 4000 };
      Info[12].money_aim = new int[] { 3500, 2900 };
      Info[13].money_aim = new int[] { 4100, 3800 };
      Info[14].money_aim = new int[] { 4500, 3950 };
      Info[15].money_aim = new int[] { 4500, 3950 };
      Info[16].money_aim = new int[] { 8000, 6000 };
      Info[17].money_aim = new int[] { 2100, 1700 };
      Info[18].money_aim = new int[] { 5500, 5300 };

      Info[19].money_aim = new int[] { 12000, 10000 };
      Info[20].money_aim = new int[] { 9000, 8000 };
      Info[21].money_aim = new int[] { 10000, 9200 };
      Info[22].money_aim = new int[] { 16000, 15000 };
      Info[23].money_aim = new int[] { 18000, 16000 };
      Info[24].money_aim = new int[] { 18000, 16000 };
      // Index 25 is the last slot the 26-entry array allows. Adding a level means growing the
      // allocation in Awake and also adding a line to every block, or the new slot keeps zeros and
      // null arrays.
      Info[25].money_aim = new int[] { 25000, 22000 };
    }
}
