/*
 * Runs the front-end scene of a racing game: the main menu, a garage of five cars, level select,
 * ad calls and the quit dialog, each shown by switching canvases and panels on and off. Awake
 * builds an 18-by-4 grid of star objects, lights the saved stars, totals them and unlocks level
 * buttons from saved progress. Start resets the race settings, shows the saved car, starts two ad
 * SDKs and may open level select straight away. The garage methods keep COUNT, the shown car, its
 * performance panel, its buy button and the static colour targets in step. level_call writes the
 * race settings to PlayerPrefs and starts for_loadlevel, which requests an ad and then loads a
 * build index chosen from i_to_i.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine.Advertisements;
using UnityEngine.UI;


/// <summary>
/// Menu, garage and level-select controller. Progress lives in PlayerPrefs keys ("score",
/// "levelstarN", "level N", "carsboughtN", "CarSelected"), and the race scenes read the race
/// settings written here from PlayerPrefs.
/// </summary>
public class GarageManager : MonoBehaviour
{

    /// <summary>
    /// Shown and hidden only by privacy_policy, which toggles it.
    /// </summary>
    public GameObject panel_privacy_policy;
	/// <summary>
	/// Indexed by COUNT and by the saved "CarSelected" value, and indices 0 to 4 are used directly,
	/// so it needs at least five entries. Each car's first child becomes ColorPicker.go, so every
	/// car needs at least one child.
	/// </summary>
	public GameObject[] CARS;
	/// <summary>
	/// The garage position. It stays in 0–4 when it starts in that range, because next_car raises
	/// it only below 4 and back_car lowers it only above 0. car_selection resets it to 0 and
	/// setcar_gameplay saves it.
	/// </summary>
	public int COUNT;
    public int COUNT_Chapters;
    public GameObject[] chapters;
    public GameObject Panel_level_selection;
	/// <summary>
	/// This and the next two fields mirror the PlayerPrefs keys "total_enemies", "laps_enemies" and
	/// "number_of_laps". Both Start and level_call write the field first and then copy it to its
	/// key.
	/// </summary>
	public int total_enemies_car2;
	public int number_of_laps_for_enemy2;
	public int number_of_laps2;
	/// <summary>
	/// Filled in Start from "CarSelected" and used there once, to pick which car to show.
	/// </summary>
	public int cars_pref_instantiate_start;
    /// <summary>
    /// locks[16] is the highest index used, so at least 17 buttons are needed, one for each of
    /// levels 2 to 18.
    /// </summary>
    public Button[] locks;
	/// <summary>
	/// Because the field is static, one value is shared by every GarageManager and lasts across
	/// scene loads. A value of 0 means no level has been chosen since the last Awake.
	/// </summary>
	public static int level;
	public GameObject setting_panel;
    /// <summary>
    /// Parallel to CARS: performance_panels[k] describes CARS[k], and the garage methods turn on
    /// only the panel for the shown car.
    /// </summary>
    public GameObject[] performance_panels;
    /// <summary>
    /// Holds the saved "colorcar" value, read once in Start.
    /// </summary>
    public int get_pref_int_color_garage;
    public int smoke_weed_everyday;
    /// <summary>
    /// Shows the "score" coin balance. It is refreshed in Start and after each successful purchase.
    /// </summary>
    public Text Score;
    /// <summary>
    /// Shows the "totalstars" value that Awake computes.
    /// </summary>
    public Text total_stars_text;
    /// <summary>
    /// Toggled by not_enough_coins, which buybutton calls for every purchase the balance cannot
    /// cover.
    /// </summary>
    public GameObject Panels_coins_not_enough;
    public GameObject Panels_coins_not_enough2;
    public GameObject Panels_coins_not_enough3;
    /// <summary>
    /// Five buttons. The garage cases show indices 0–3 for cars 1–4. Index 4 is only ever switched
    /// off in this class.
    /// </summary>
    public GameObject[] buybuttons;
    /// <summary>
    /// Carries the level number from level_call to for_loadlevel across the coroutine's two-second
    /// wait. The coroutine reads it only after that wait.
    /// </summary>
    public int i_to_i;
    /// <summary>
    /// At least three entries are needed, because wait_for_unity disables and re-enables indices 0
    /// to 2.
    /// </summary>
    public Button[] unity_buttons;
    public Button[] inster_buttons;
    /// <summary>
    /// Unity does not serialize jagged arrays, so this grid cannot be filled in the Inspector.
    /// Awake builds it from the flat damn_stars list on every scene load.
    /// </summary>
    public GameObject[][] level_stars_show;
    /// <summary>
    /// A flat Inspector list of the star objects, copied into level_stars_show in Awake.
    /// </summary>
    public GameObject[] damn_stars;
    /// <summary>
    /// Opened by quit_pressed and closed by no_quit.
    /// </summary>
    public GameObject quit_canvas;
    public GameObject more_games_panel;
    public GameObject rate_us_panel;
    /// <summary>
    /// Main_canvas, car_selection_canvas and level_canvas are the three menu screens. Each
    /// navigation method switches off the screen it leaves and switches on the one it opens.
    /// </summary>
    public GameObject Main_canvas;
    public GameObject car_selection_canvas;
    public GameObject level_canvas;
    /// <summary>
    /// Switched on by level_call and never switched off here, because the scene change in
    /// for_loadlevel replaces the whole scene.
    /// </summary>
    public GameObject loading_canvas;
    /// <summary>
    /// Awake adds every saved level score to the current value of this field. It must start at 0 in
    /// the Inspector for the total to equal the sum of the saved scores.
    /// </summary>
    public int stars;

    /// <summary>
    /// Runs before Start, so the first-run grant, the star display and the unlocks are in place
    /// before anything reads them.
    /// </summary>
    public void Awake(){
        // First-launch check. The flag key reads 0 when it has never been set, so 500 starting
        // coins are granted exactly once per install.
        if (PlayerPrefs.GetInt("firssst") == 0)
        {
            PlayerPrefs.SetInt("score", 500);
            PlayerPrefs.SetInt("firssst", 1);
        }

        // level is static and so survives scene loads. It is reset here and set again only by
        // level_call.
        level = 0;
        // 18 levels with 4 star objects each. damn_stars must hold 72 entries in level-major
        // order: level L, star s is damn_stars[(L-1)*4 + s]. For example, level 3, star 2 is
        // damn_stars[10].
        level_stars_show = new GameObject[18][];
        // The 18 rows must be allocated before the assignments below, which index into each row
        // directly.
        for (int i = 0; i <= 17; i++)
        {
            level_stars_show[i] = new GameObject[4];
        }

        // These assignments use index (L-1)*4 + s. If damn_stars holds fewer than 72 entries, an
        // IndexOutOfRangeException stops the rest of Awake, so no stars are lit, no total is saved
        // and no level is unlocked.
        level_stars_show[0][0] = damn_stars[0];
        level_stars_show[0][1] = damn_stars[1];
        level_stars_show[0][2] = damn_stars[2];
        level_stars_show[0][3] = damn_stars[3];

		level_stars_show[1][0] = damn_stars[4];
		level_stars_show[1][1] = damn_stars[5];
		level_stars_show[1][2] = damn_stars[6];
        level_stars_show[1][3] = damn_stars[7];

        level_stars_show[2][0] = damn_stars[8];
        level_stars_show[2][1] = damn_stars[9];
        level_stars_show[2][2] = damn_stars[10];
        level_stars_show[2][3] = damn_stars[11];

        level_stars_show[3][0] = damn_stars[12];
        level_stars_show[3][1] = damn_stars[13];
        level_stars_show[3][2] = damn_stars[14];
        level_stars_show[3][3] = damn_stars[15];

        level_stars_show[4][0] = damn_stars[16];
        level_stars_show[4][1] = damn_stars[17];
        level_stars_show[4][2] = damn_stars[18];
        level_stars_show[4][3] = damn_stars[19];

        level_stars_show[5][0] = damn_stars[20];
        level_stars_show[5][1] = damn_stars[21];
        level_stars_show[5][2] = damn_stars[22];
        level_stars_show[5][3] = damn_stars[23];

        level_stars_show[6][0] = damn_stars[24];
        level_stars_show[6][1] = damn_stars[25];
        level_stars_show[6][2] = damn_stars[26];
        level_stars_show[6][3] = damn_stars[27];

        level_stars_show[7][0] = damn_stars[28];
        level_stars_show[7][1] = damn_stars[29];
        level_stars_show[7][2] = damn_stars[30];
        level_stars_show[7][3] = damn_stars[31];

        level_stars_show[8][0] = damn_stars[32];
        level_stars_show[8][1] = damn_stars[33];
        level_stars_show[8][2] = damn_stars[34];
        level_stars_show[8][3] = damn_stars[35];

        level_stars_show[9][0] = damn_stars[36];
        level_stars_show[9][1] = damn_stars[37];
        level_stars_show[9][2] = damn_stars[38];
        level_stars_show[9][3] = damn_stars[39];

        level_stars_show[10][0] = damn_stars[40];
        level_stars_show[10][1] = damn_stars[41];
        level_stars_show[10][2] = damn_stars[42];
        level_stars_show[10][3] = damn_stars[43];


        level_stars_show[11][0] = damn_stars[44];
        level_stars_show[11][1] = damn_stars[45];
        level_stars_show[11][2] = damn_stars[46];
        level_stars_show[11][3] = damn_stars[47];

        level_stars_show[12][0] = damn_stars[48];
        level_stars_show[12][1] = damn_stars[49];
        level_stars_show[12][2] = damn_stars[50];
        level_stars_show[12][3] = damn_stars[51];

        level_stars_show[13][0] = damn_stars[52];
        level_stars_show[13][1] = damn_stars[53];
        level_stars_show[13][2] = damn_stars[54];
        level_stars_show[13][3] = damn_stars[55];

        level_stars_show[14][0] = damn_stars[56];
        level_stars_show[14][1] = damn_stars[57];
        level_stars_show[14][2] = damn_stars[58];
        level_stars_show[14][3] = damn_stars[59];

        level_stars_show[15][0] = damn_stars[60];
        level_stars_show[15][1] = damn_stars[61];
        level_stars_show[15][2] = damn_stars[62];
        level_stars_show[15][3] = damn_stars[63];

		level_stars_show[16][0] = damn_stars[64];
		level_stars_show[16][1] = damn_stars[65];
		level_stars_show[16][2] = damn_stars[66];
		level_stars_show[16][3] = damn_stars[67];

		level_stars_show[17][0] = damn_stars[68];
		level_stars_show[17][1] = damn_stars[69];
		level_stars_show[17][2] = damn_stars[70];
		level_stars_show[17][3] = damn_stars[71];

		// Only a saved value of exactly 3 or 4 lights stars. Any other value, including 0 for a
		// level never played, leaves every star object of that level as the scene has it.
		if (PlayerPrefs.GetInt("levelstar1") == 4)
		{
			// Stars are only ever switched on here. A star object that is already active stays
			// active, and nothing in Awake switches any star off.
			level_stars_show[0][0].SetActive(true);
			level_stars_show[0][1].SetActive(true);
			level_stars_show[0][2].SetActive(true);
			level_stars_show[0][3].SetActive(true);
		}

        // With 3 stars the fourth object (index 3) is left untouched, not switched off, so it
        // keeps its scene default.
        if (PlayerPrefs.GetInt("levelstar1") == 3)
        {
            level_stars_show[0][0].SetActive(true);
            level_stars_show[0][1].SetActive(true);
            level_stars_show[0][2].SetActive(true);
        }
			
		// The same pair of checks repeats for each level: key "levelstarN" drives row N-1, so
		// "levelstar2" drives level_stars_show[1]. The two checks read the same key, so at most
		// one of them matches.
		if (PlayerPrefs.GetInt("levelstar2") == 4)
		{
			level_stars_show[1][0].SetActive(true);
			level_stars_show[1][1].SetActive(true);
			level_stars_show[1][2].SetActive(true);
            level_stars_show[1][3].SetActive(true);
		}

        if (PlayerPrefs.GetInt("levelstar2") == 3)
        {
            level_stars_show[1][0].SetActive(true);
            level_stars_show[1][1].SetActive(true);
            level_stars_show[1][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar3") == 4)
        {
            level_stars_show[2][0].SetActive(true);
            level_stars_show[2][1].SetActive(true);
            level_stars_show[2][2].SetActive(true);
            level_stars_show[2][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar3") == 3)
        {
            level_stars_show[2][0].SetActive(true);
            level_stars_show[2][1].SetActive(true);
            level_stars_show[2][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar4") == 4)
        {
            level_stars_show[3][0].SetActive(true);
            level_stars_show[3][1].SetActive(true);
            level_stars_show[3][2].SetActive(true);
            level_stars_show[3][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar4") == 3)
        {
            level_stars_show[3][0].SetActive(true);
            level_stars_show[3][1].SetActive(true);
            level_stars_show[3][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar5") == 4)
        {
            level_stars_show[4][0].SetActive(true);
            level_stars_show[4][1].SetActive(true);
            level_stars_show[4][2].SetActive(true);
            level_stars_show[4][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar5") == 3)
        {
            level_stars_show[4][0].SetActive(true);
            level_stars_show[4][1].SetActive(true);
            level_stars_show[4][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar6") == 4)
        {
            level_stars_show[5][0].SetActive(true);
            level_stars_show[5][1].SetActive(true);
            level_stars_show[5][2].SetActive(true);
            level_stars_show[5][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar6") == 3)
        {
            level_stars_show[5][0].SetActive(true);
            level_stars_show[5][1].SetActive(true);
            level_stars_show[5][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar7") == 4)
        {
            level_stars_show[6][0].SetActive(true);
            level_stars_show[6][1].SetActive(true);
            level_stars_show[6][2].SetActive(true);
            level_stars_show[6][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar7") == 3)
        {
            level_stars_show[6][0].SetActive(true);
            level_stars_show[6][1].SetActive(true);
            level_stars_show[6][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar8") == 4)
        {
            level_stars_show[7][0].SetActive(true);
            level_stars_show[7][1].SetActive(true);
            level_stars_show[7][2].SetActive(true);
            level_stars_show[7][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar8") == 3)
        {
            level_stars_show[7][0].SetActive(true);
            level_stars_show[7][1].SetActive(true);
            level_stars_show[7][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar9") == 4)
        {
            level_stars_show[8][0].SetActive(true);
            level_stars_show[8][1].SetActive(true);
            level_stars_show[8][2].SetActive(true);
            level_stars_show[8][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar9") == 3)
        {
            level_stars_show[8][0].SetActive(true);
            level_stars_show[8][1].SetActive(true);
            level_stars_show[8][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar10") == 4)
        {
            level_stars_show[9][0].SetActive(true);
            level_stars_show[9][1].SetActive(true);
            level_stars_show[9][2].SetActive(true);
            level_stars_show[9][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar10") == 3)
        {
            level_stars_show[9][0].SetActive(true);
            level_stars_show[9][1].SetActive(true);
            level_stars_show[9][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar11") == 4)
        {
            level_stars_show[10][0].SetActive(true);
            level_stars_show[10][1].SetActive(true);
            level_stars_show[10][2].SetActive(true);
            level_stars_show[10][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar11") == 3)
        {
            level_stars_show[10][0].SetActive(true);
            level_stars_show[10][1].SetActive(true);
            level_stars_show[10][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar12") == 4)
        {
            level_stars_show[11][0].SetActive(true);
            level_stars_show[11][1].SetActive(true);
            level_stars_show[11][2].SetActive(true);
            level_stars_show[11][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar12") == 3)
        {
            level_stars_show[11][0].SetActive(true);
            level_stars_show[11][1].SetActive(true);
            level_stars_show[11][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar13") == 4)
        {
            level_stars_show[12][0].SetActive(true);
            level_stars_show[12][1].SetActive(true);
            level_stars_show[12][2].SetActive(true);
            level_stars_show[12][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar13") == 3)
        {
            level_stars_show[12][0].SetActive(true);
            level_stars_show[12][1].SetActive(true);
            level_stars_show[12][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar14") == 4)
        {
            level_stars_show[13][0].SetActive(true);
            level_stars_show[13][1].SetActive(true);
            level_stars_show[13][2].SetActive(true);
            level_stars_show[13][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar14") == 3)
        {
            level_stars_show[13][0].SetActive(true);
            level_stars_show[13][1].SetActive(true);
            level_stars_show[13][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar15") == 4)
        {
            level_stars_show[14][0].SetActive(true);
            level_stars_show[14][1].SetActive(true);
            level_stars_show[14][2].SetActive(true);
            level_stars_show[14][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar15") == 3)
        {
            level_stars_show[14][0].SetActive(true);
            level_stars_show[14][1].SetActive(true);
            level_stars_show[14][2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar16") == 4)
        {
            level_stars_show[15][0].SetActive(true);
            level_stars_show[15][1].SetActive(true);
            level_stars_show[15][2].SetActive(true);
            level_stars_show[15][3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("levelstar16") == 3)
        {
            level_stars_show[15][0].SetActive(true);
            level_stars_show[15][1].SetActive(true);
            level_stars_show[15][2].SetActive(true);
        }

		if (PlayerPrefs.GetInt("levelstar17") == 4)
		{
			level_stars_show[16][0].SetActive(true);
			level_stars_show[16][1].SetActive(true);
			level_stars_show[16][2].SetActive(true);
            level_stars_show[16][3].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelstar17") == 3)
		{
			level_stars_show[16][0].SetActive(true);
			level_stars_show[16][1].SetActive(true);
			level_stars_show[16][2].SetActive(true);
		}

		// Level 18 is the last row, index 17, and its objects are damn_stars[68] to
		// damn_stars[71].
		if (PlayerPrefs.GetInt("levelstar18") == 4)
		{
			level_stars_show[17][0].SetActive(true);
			level_stars_show[17][1].SetActive(true);
			level_stars_show[17][2].SetActive(true);
			level_stars_show[17][3].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelstar18") == 3)
		{
			level_stars_show[17][0].SetActive(true);
			level_stars_show[17][1].SetActive(true);
			level_stars_show[17][2].SetActive(true);
		}

        // The total adds the raw saved values, so a level that shows no stars can still add to it.
        // If every level holds 4, the total is 18 * 4 = 72.
        stars = stars + PlayerPrefs.GetInt("levelstar1");
        stars = stars + PlayerPrefs.GetInt("levelstar2");
        stars = stars + PlayerPrefs.GetInt("levelstar3");
        stars = stars + PlayerPrefs.GetInt("levelstar4");
        stars = stars + PlayerPrefs.GetInt("levelstar5");
        stars = stars + PlayerPrefs.GetInt("levelstar6");
        stars = stars + PlayerPrefs.GetInt("levelstar7");
        stars = stars + PlayerPrefs.GetInt("levelstar8");
        stars = stars + PlayerPrefs.GetInt("levelstar9");
        stars = stars + PlayerPrefs.GetInt("levelstar10");
        stars = stars + PlayerPrefs.GetInt("levelstar11");
        stars = stars + PlayerPrefs.GetInt("levelstar12");
        stars = stars + PlayerPrefs.GetInt("levelstar13");
        stars = stars + PlayerPrefs.GetInt("levelstar14");
        stars = stars + PlayerPrefs.GetInt("levelstar15");
        stars = stars + PlayerPrefs.GetInt("levelstar16");
        stars = stars + PlayerPrefs.GetInt("levelstar17");
        // This is the eighteenth read. The sum covers keys "levelstar1" to "levelstar18" and no
        // others.
        stars = stars + PlayerPrefs.GetInt("levelstar18");

        // The sum is stored before the unlock checks below, because those checks read "totalstars"
        // back from PlayerPrefs rather than the local field.
        PlayerPrefs.SetInt("totalstars", stars);
        // The label shows the value read back from PlayerPrefs, which equals the stars total just
        // written.
        total_stars_text.text = PlayerPrefs.GetInt("totalstars").ToString();

        // locks[k] is the button for level k + 2. Level 1 has no entry in locks. A level opens
        // when its "level N" key equals 2; any other value leaves the button as the scene set it.
        if (PlayerPrefs.GetInt("level 2") == 2)
		{
            locks[0].interactable = true;
		}
        if (PlayerPrefs.GetInt("level 3") == 2)
        {
            locks[1].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 4") == 2)
        {
            locks[2].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 5") == 2)
        {
            locks[3].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 6") == 2)
        {
            locks[4].interactable = true;
        }
        // Level 7 also needs at least 20 total stars, so finishing level 6 alone does not open it.
        if (PlayerPrefs.GetInt("level 7") == 2 && PlayerPrefs.GetInt("totalstars") >= 20)
        {
            // Example: with "level 7" equal to 2 and a total of 19, locks[5] keeps its scene
            // state. With a total of 20 it becomes interactable.
            locks[5].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 8") == 2)
        {
            locks[6].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 9") == 2)
        {
            locks[7].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 10") == 2)
        {
            locks[8].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 11") == 2)
        {
            locks[9].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 12") == 2)
        {
            locks[10].interactable = true;
        }
        // Level 13 also needs at least 42 total stars.
        if (PlayerPrefs.GetInt("level 13") == 2 && PlayerPrefs.GetInt("totalstars") >= 42)
        {
            // Example: 41 total stars leave locks[11] as the scene set it, and 42 opens it,
            // provided "level 13" equals 2.
            locks[11].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 14") == 2)
        {
            locks[12].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 15") == 2)
        {
            locks[13].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 16") == 2)
        {
            locks[14].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 17") == 2)
        {
            locks[15].interactable = true;
        }
        if (PlayerPrefs.GetInt("level 18") == 2)
        {
            // locks[16] is the button for level 18, the last unlock checked.
            locks[16].interactable = true;
        }
    }
	/// <summary>
	/// Resets the race settings to 0 on every return to this scene, so a race started without
	/// level_call never reuses the previous level's opponents or laps.
	/// </summary>
	void Start()
	{
        // Clears the quit flag in case a quit dialog was open when the scene was left.
        PlayerPrefs.SetInt("quit", 0);
        // Heyzap is started on every visit to this scene, and an interstitial is fetched right
        // after. This gives push_heyzap an ad to show when the quit flow later asks for one.
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.Fetch();
        // The "admobforcash" key is reset to 0 on every visit to this scene.
        PlayerPrefs.SetInt("admobforcash", 0);
        // The second argument is Unity Ads' test-mode flag, here false. The SDK must be
        // initialised before ShowAd calls Advertisement.Show.
        Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
        // The coin label is filled from the stored balance, so it already includes the 500-coin
        // grant that Awake may have just made.
        Score.text = PlayerPrefs.GetInt ("score").ToString ();
        smoke_weed_everyday = 0;
        // The main menu is switched on by default. The next_pressed branch below can switch it off
        // again in the same frame.
        Main_canvas.SetActive(true);
        total_enemies_car2 = 0;
		number_of_laps_for_enemy2 = 0;
		number_of_laps2 = 0;
        PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
		PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
		PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
		// The car shown at start is the last one saved by setcar_gameplay. It reads 0 when nothing
		// was saved, and it must be a valid index into CARS.
		cars_pref_instantiate_start = PlayerPrefs.GetInt ("CarSelected");
        get_pref_int_color_garage = PlayerPrefs.GetInt("colorcar");
		// Only the saved car is switched on, and the others are not switched off. The other cars
		// must therefore start inactive in the scene for a single car to show.
		CARS[cars_pref_instantiate_start].SetActive(true);
        // The colour target index is reset to 0 whatever car is shown. car_selection also resets
        // it to 0 before the garage opens.
        my_color_manager.go = 0; 
        // When a race scene sets a next_pressed flag, the menu opens straight on level select. All
        // three flags are cleared so the next plain visit opens the main menu.
        if(bike_level1_manager.next_pressed || bike_level2_manager.next_pressed || bike_level3_manager.next_pressed)
        {
            Main_canvas.SetActive(false);
            car_selection_canvas.SetActive(false);
            level_canvas.SetActive(true);
            bike_level1_manager.next_pressed = false;
            bike_level2_manager.next_pressed = false;
            bike_level3_manager.next_pressed = false;
        }

    }
    /// <summary>
    /// Polls the "heyzap" flag that quit_pressed sets. The flag is cleared after the call so
    /// push_heyzap runs once per request.
    /// </summary>
    void Update()
    {
        // The check runs every frame, so the interstitial is shown on the frame after quit_pressed
        // rather than inside its click handler.
        if(PlayerPrefs.GetInt("heyzap") == 1)
        {
            push_heyzap();
            PlayerPrefs.SetInt("heyzap",0);
        }
    }
	/// <summary>
	/// Moves the garage one car forward. COUNT is raised only while it is below 4, the last of the
	/// five cars that the switch handles.
	/// </summary>
	public void next_car()
	{
		// Example: at COUNT 4 a press leaves it at 4, and the switch re-runs case 4, so the
		// display is simply redrawn.
		if (COUNT < 4) {
			COUNT++;
		}

		// Each case shows exactly one car and its matching performance panel, and sets
		// my_color_manager.go to the same index so colour changes apply to the shown car.
		switch (COUNT) {
		// COUNT is raised before the switch, so next_car reaches this case only when COUNT was
		// below 0 beforehand.
		case 0:
			CARS [0].SetActive (true);
			CARS [1].SetActive (false);
			CARS [2].SetActive (false);
			CARS [3].SetActive (false);
            CARS [4].SetActive (false);
            // Car 0 has no ownership key, so this case leaves every buy button hidden.
            my_color_manager.go = 0;
            performance_panels[0].SetActive(true);
            performance_panels[1].SetActive(false);
            performance_panels[2].SetActive(false);
            performance_panels[3].SetActive(false);
            performance_panels[4].SetActive(false);
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            break;

		case 1:
			CARS [0].SetActive (false);
			CARS [1].SetActive (true);
			CARS [2].SetActive (false);
			CARS [3].SetActive (false);
            CARS [4].SetActive (false);
            my_color_manager.go = 1;
            performance_panels[0].SetActive(false);
            performance_panels[1].SetActive(true);
            performance_panels[2].SetActive(false);
            performance_panels[3].SetActive(false);
            performance_panels[4].SetActive(false);
            // Every buy button is hidden first, so a button left over from the previously shown
            // car never stays visible.
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            // buybuttons[k] belongs to car k + 1, and ownership is the "carsbought(k+1)" key equal
            // to 1. Car 0 has no buy button, so it is always treated as owned here.
            if (PlayerPrefs.GetInt("carsbought1") != 1)
            {
                // Only buybuttons[0] changes here. The other four calls repeat the hides just made
                // above.
                buybuttons[0].SetActive(true);
                buybuttons[1].SetActive(false);
                buybuttons[2].SetActive(false);
                buybuttons[3].SetActive(false);
                buybuttons[4].SetActive(false);
            }
            break;

		case 2:
			CARS [0].SetActive (false);
			CARS [1].SetActive (false);
			CARS [2].SetActive (true);
			CARS [3].SetActive (false);
            CARS [4].SetActive (false);
            my_color_manager.go = 2;
            performance_panels[0].SetActive(false);
            performance_panels[1].SetActive(false);
            performance_panels[2].SetActive(true);
            performance_panels[3].SetActive(false);
            performance_panels[4].SetActive(false);
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            // Example: a "carsbought2" that reads 0 because the car was never bought shows
            // buybuttons[1]. After buybutton(1) stores 1, the button stays hidden.
            if (PlayerPrefs.GetInt("carsbought2") != 1)
            {
                buybuttons[0].SetActive(false);
                buybuttons[1].SetActive(true);
                buybuttons[2].SetActive(false);
                buybuttons[3].SetActive(false);
                buybuttons[4].SetActive(false);
            }
            break;

		case 3:
			CARS [0].SetActive (false);
			CARS [1].SetActive (false);
			CARS [2].SetActive (false);
			CARS [3].SetActive (true);
            CARS [4].SetActive (false);
            my_color_manager.go = 3; 
            performance_panels[0].SetActive(false);
            performance_panels[1].SetActive(false);
            performance_panels[2].SetActive(false);
            performance_panels[3].SetActive(true);
            performance_panels[4].SetActive(false);
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            if (PlayerPrefs.GetInt("carsbought3") != 1)
            {
                buybuttons[0].SetActive(false);
                buybuttons[1].SetActive(false);
                buybuttons[2].SetActive(true);
                buybuttons[3].SetActive(false);
                buybuttons[4].SetActive(false);
            }
            break;

		case 4:
			CARS [0].SetActive (false);
			CARS [1].SetActive (false);
			CARS [2].SetActive (false);
			CARS [3].SetActive (false);
            CARS [4].SetActive (true);
            my_color_manager.go = 4; 
            performance_panels[0].SetActive(false);
            performance_panels[1].SetActive(false);
            performance_panels[2].SetActive(false);
            performance_panels[3].SetActive(false);
            performance_panels[4].SetActive(true);
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            // Car 4 is checked through "carsbought4" and offered through buybuttons[3], which
            // follows the k + 1 mapping. buybutton(3) is the method that sets this key.
            if (PlayerPrefs.GetInt("carsbought4") != 1)
            {
                buybuttons[0].SetActive(false);
                buybuttons[1].SetActive(false);
                buybuttons[2].SetActive(false);
                buybuttons[3].SetActive(true);
                buybuttons[4].SetActive(false);
            }
            break;
		}
        // This runs after every press, even when COUNT did not change. GetChild(0) throws if the
        // shown car has no children, and a COUNT outside 0–4 reuses the previous colour index.
        ColorPicker.go = CARS[my_color_manager.go].transform.GetChild(0).gameObject;
	}

	/// <summary>
	/// Moves the garage one car back, stopping at 0. The cases mirror next_car.
	/// </summary>
	public void back_car()
	{
		// At COUNT 0 the value stays 0, and case 0 runs again, redrawing car 0.
		if (COUNT != 0) {
			COUNT--;

		}

		switch (COUNT) 
		{
		// In back_car this case is reached by stepping back from car 1, or by pressing back while
		// already at 0.
		case 0:
			CARS [0].SetActive (true);
			CARS [1].SetActive (false);
			CARS [2].SetActive (false);
			CARS [3].SetActive (false);
            CARS [4].SetActive (false);
            my_color_manager.go = 0;
            performance_panels[0].SetActive(true);
            performance_panels[1].SetActive(false);
            performance_panels[2].SetActive(false);
            performance_panels[3].SetActive(false);
            performance_panels[4].SetActive(false);
            // This case hides buybuttons[0] three times and never touches buybuttons[3] or
            // buybuttons[4].
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[0].SetActive(false);
            buybuttons[0].SetActive(false);
            break;

		case 1:
			CARS [0].SetActive (false);
			CARS [1].SetActive (true);
			CARS [2].SetActive (false);
			CARS [3].SetActive (false);
            CARS [4].SetActive (false);
            my_color_manager.go = 1;
            performance_panels[0].SetActive(false);
            performance_panels[1].SetActive(true);
            performance_panels[2].SetActive(false);
            performance_panels[3].SetActive(false);
            performance_panels[4].SetActive(false);
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            // This is the same ownership test as in next_car, so both directions show the same buy
            // button for a given car.
            if (PlayerPrefs.GetInt("carsbought1") != 1)
            {
                buybuttons[0].SetActive(true);
                buybuttons[1].SetActive(false);
                buybuttons[2].SetActive(false);
                buybuttons[3].SetActive(false);
                buybuttons[4].SetActive(false);
            }
            break;

		case 2:
			CARS [0].SetActive (false);
			CARS [1].SetActive (false);
			CARS [2].SetActive (true);
			CARS [3].SetActive (false);
            CARS [4].SetActive (false);
            my_color_manager.go = 2;
            performance_panels[0].SetActive(false);
            performance_panels[1].SetActive(false);
            performance_panels[2].SetActive(true);
            performance_panels[3].SetActive(false);
            performance_panels[4].SetActive(false);
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            if (PlayerPrefs.GetInt("carsbought2") != 1)
            {
                buybuttons[0].SetActive(false);
                buybuttons[1].SetActive(true);
                buybuttons[2].SetActive(false);
                buybuttons[3].SetActive(false);
                buybuttons[4].SetActive(false);
            }
            break;

		case 3:
			CARS [0].SetActive (false);
			CARS [1].SetActive (false);
			CARS [2].SetActive (false);
			CARS [3].SetActive (true);
            CARS [4].SetActive (false);
            my_color_manager.go = 3;
            performance_panels[0].SetActive(false);
            performance_panels[1].SetActive(false);
            performance_panels[2].SetActive(false);
            performance_panels[3].SetActive(true);
            performance_panels[4].SetActive(false);
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            if (PlayerPrefs.GetInt("carsbought3") != 1)
            {
                buybuttons[0].SetActive(false);
                buybuttons[1].SetActive(false);
                buybuttons[2].SetActive(true);
                buybuttons[3].SetActive(false);
                buybuttons[4].SetActive(false);
            }
            break;

		case 4:
			CARS [0].SetActive (false);
			CARS [1].SetActive (false);
			CARS [2].SetActive (false);
			CARS [3].SetActive (false);
            CARS [4].SetActive (true);
            my_color_manager.go = 4;
            performance_panels[0].SetActive(false);
            performance_panels[1].SetActive(false);
            performance_panels[2].SetActive(false);
            performance_panels[3].SetActive(false);
            performance_panels[4].SetActive(true);
            buybuttons[0].SetActive(false);
            buybuttons[1].SetActive(false);
            buybuttons[2].SetActive(false);
            buybuttons[3].SetActive(false);
            buybuttons[4].SetActive(false);
            if (PlayerPrefs.GetInt("carsbought4") != 1)
            {
                buybuttons[0].SetActive(false);
                buybuttons[1].SetActive(false);
                buybuttons[2].SetActive(false);
                buybuttons[3].SetActive(true);
                buybuttons[4].SetActive(false);
            }
            break;
		}
        // This is the same colour retargeting as at the end of next_car, and it has the same need
        // for a first child on the shown car.
        ColorPicker.go = CARS[my_color_manager.go].transform.GetChild(0).gameObject;
	}

    /// <summary>
    /// Saves the shown car as the race car. No ownership check happens here, so this relies on the
    /// buy button covering the select control for unowned cars.
    /// </summary>
    public void setcar_gameplay()
    {
        // Example: browsing to car 3 and pressing this saves 3. The next Start shows CARS[3], and
        // back_from_car_selection also returns to it.
        PlayerPrefs.SetInt("CarSelected", COUNT);
        car_selection_canvas.SetActive(false);
        level_canvas.SetActive(true);
    }
    public void back_from_chapters_to_main()
    {
        // Only the level and main screens are swapped. The garage canvas is not touched here.
        level_canvas.SetActive(false);
        Main_canvas.SetActive(true);
    }
	/// <summary>
	/// Sets up a race for level i (1–18). i is kept in i_to_i for the loading coroutine, and level
	/// is set for other scripts. Any value outside 1–18 does nothing.
	/// </summary>
	public void level_call(int i)
	{			//level 1
        // The value is stored before the switch, so an i outside 1–18 still overwrites i_to_i,
        // even though no load starts.
        i_to_i = i;
        switch (i) { 
		// Race settings repeat every six levels: (opponents, enemy laps, player laps) = (2,1,1),
		// (3,1,1), (2,3,2), (3,4,2), (2,5,3), (3,7,3). For example, levels 4, 10 and 16 all use 3
		// opponents, 4 enemy laps and 2 player laps.
		case 1:
			level = 1;
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 1;
			number_of_laps2 = 1;
            // These three keys are how the race scene receives the settings. They must be written
            // before the scene loads.
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                // The loading screen appears right away because the scene change is held back by
                // the coroutine.
                loading_canvas.SetActive(true);
                // The coroutine reads i_to_i only after its wait. A second level_call during those
                // two seconds therefore changes which scene loads and starts another coroutine.
                StartCoroutine(for_loadlevel());
			break;
		case 2:				//level 2
			level = 2;
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 1;
			number_of_laps2 = 1;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 3:				//level 3
			level = 3;
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 3;
			number_of_laps2 = 2;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 4:				//level 4	
			level = 4;                         
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 4;
			number_of_laps2 = 2;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 5:             //level 5
			level = 5;
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 5;
			number_of_laps2 = 3;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
                break;
		case 6:				//level 6
			level = 6;
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 7;
			number_of_laps2 = 3;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 7:				//level 7
			level = 7;
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 1;
			number_of_laps2 = 1;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
            // Only level 7 logs. With the values above, the message ends in 2, the opponent count.
            UnityEngine.Debug.Log("checking what was passed " + total_enemies_car2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 8:				//level 8
			level = 8;   
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 1;
			number_of_laps2 = 1;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 9:				//level 9
			level = 9;       
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 3;
			number_of_laps2 = 2;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 10:				//level 10
			level = 10;
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 4;
			number_of_laps2 = 2;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 11:				//level 11
			level = 11;
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 5;
			number_of_laps2 = 3;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 12:				//level 12
			level = 12;
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 7;
			number_of_laps2 = 3;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 13:				//level 13
			level = 13;
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 1;
			number_of_laps2 = 1;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 14:				//level 14
			level = 14;      
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 1;
			number_of_laps2 = 1;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 15:				//level 15
			level = 15;               
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 3;
			number_of_laps2 = 2;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 16:				//level 16
			level = 16;
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 4;
			number_of_laps2 = 2;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		case 17:				//level 17
			level = 17;
			total_enemies_car2 = 2;
			number_of_laps_for_enemy2 = 5;
			number_of_laps2 = 3;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		// This is the last case. There is no default, so other values fall through without
		// touching the race keys or level.
		case 18:				//level18
			level = 18;
			total_enemies_car2 = 3;
			number_of_laps_for_enemy2 = 7;
			number_of_laps2 = 3;
            PlayerPrefs.SetInt ("total_enemies", total_enemies_car2);
			PlayerPrefs.SetInt ("laps_enemies", number_of_laps_for_enemy2);
			PlayerPrefs.SetInt ("number_of_laps", number_of_laps2);
                loading_canvas.SetActive(true);
                StartCoroutine(for_loadlevel());
			break;
		}

	}
    /// <summary>
    /// Always opens the garage on car 0, whatever car is saved. COUNT is reset to match, so next
    /// and back step on from car 0.
    /// </summary>
    public void car_selection()
    {
        COUNT = 0;
        Main_canvas.SetActive(false);
        car_selection_canvas.SetActive(true);
        // The garage opens on car 0 whatever car is saved, and the other four cars are switched
        // off so only one shows.
        CARS[0].SetActive(true);
        CARS[1].SetActive(false);
        CARS[2].SetActive(false);
        CARS[3].SetActive(false);
        CARS[4].SetActive(false);
        my_color_manager.go = 0;
        // This is set directly here because opening the garage runs neither next_car nor back_car,
        // which would otherwise set it. No buy button is shown, because car 0 has none.
        ColorPicker.go = CARS[0].transform.GetChild(0).gameObject;
        performance_panels[0].SetActive(true);
        performance_panels[1].SetActive(false);
        performance_panels[2].SetActive(false);
        performance_panels[3].SetActive(false);
        performance_panels[4].SetActive(false);
    }
    /// <summary>
    /// Level select opens without passing through the garage, so the race uses whatever
    /// "CarSelected" already holds.
    /// </summary>
    public void play()
    {
        Main_canvas.SetActive(false);
        level_canvas.SetActive(true);
    }
    /// <summary>
    /// Hides every buy button and shows the saved car again, so browsing without saving does not
    /// change the car on the main menu.
    /// </summary>
    public void back_from_car_selection()
    {
        // Buy buttons live over the garage view, so all five are hidden before leaving it.
        buybuttons[0].SetActive(false);
        buybuttons[1].SetActive(false);
        buybuttons[2].SetActive(false);
        buybuttons[3].SetActive(false);
        buybuttons[4].SetActive(false);
        car_selection_canvas.SetActive(false);
        Main_canvas.SetActive(true);
        // The saved index must be within CARS, or the last line fails.
        int i = PlayerPrefs.GetInt("CarSelected");
        // All cars are switched off before the saved one is switched on, so exactly one shows.
        // Example: a saved 2 leaves only CARS[2] active.
        CARS[0].SetActive(false);
        CARS[1].SetActive(false);
        CARS[2].SetActive(false);
        CARS[3].SetActive(false);
        CARS[4].SetActive(false);
        CARS[i].SetActive(true);
    }
    public void setting()
    {
        // activeInHierarchy is also false when a parent is inactive. In that case this branch
        // calls SetActive(true), but the panel still does not show.
        if (setting_panel.activeInHierarchy == false)
        {
            setting_panel.SetActive(true);
        }
        else if (setting_panel.activeInHierarchy == true)
        {
            setting_panel.SetActive(false);
        }
    }

    /// <summary>
    /// index is the buy button number: 0–4 buy cars 1–5 for 5000, 15000, 20000, 30000 and 40000
    /// coins. For example, 16000 coins buys index 1 and leaves 1000. Other indices do nothing.
    /// </summary>
    public void buybutton(int index)
    {

        // The balance is read once for the check. The subtraction reads it again, which gives the
        // same value because nothing else writes it in between.
        int score = PlayerPrefs.GetInt("score");
        switch (index)
        {
            case 0:
                // The check uses greater-than-or-equal, so an exact balance buys the car. Example:
                // 5000 coins buy index 0 and leave 0.
                if (score >= 5000)
                {
                            // The coins are taken before the ownership flag is set, and the label
                            // is refreshed from the stored value so it matches what was saved.
                            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 5000);
                            buybuttons[0].SetActive(false);
                            buybuttons[1].SetActive(false);
                            buybuttons[2].SetActive(false);
                            buybuttons[3].SetActive(false);
                            buybuttons[4].SetActive(false);
                            // Ownership is stored as 1, the value that the garage cases compare
                            // against.
                            PlayerPrefs.SetInt("carsbought1", 1);
                            Score.text = PlayerPrefs.GetInt("score").ToString ();
                }
                else
                {
                    // A failed purchase toggles the panel instead of only opening it. A second
                    // failed tap while it is open closes it.
                    not_enough_coins();
                }
                break;
            case 1:
                // Example: 14999 coins fail this check and toggle the not-enough-coins panel, and
                // the balance is not touched.
                if (score >= 15000)
                {
                        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 15000);
                        buybuttons[0].SetActive(false);
                        buybuttons[1].SetActive(false);
                        buybuttons[2].SetActive(false);
                        buybuttons[3].SetActive(false);
                        buybuttons[4].SetActive(false);
                        PlayerPrefs.SetInt("carsbought2", 1);
                        Score.text = PlayerPrefs.GetInt("score").ToString ();
                }
                else
                {
                    not_enough_coins();
                }
                break;
            case 2:
                // A successful purchase leaves the garage on the same car with its buy button
                // hidden, because all five buttons are switched off above.
                if (score >= 20000)
                {
                        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 20000);
                        buybuttons[0].SetActive(false);
                        buybuttons[1].SetActive(false);
                        buybuttons[2].SetActive(false);
                        buybuttons[3].SetActive(false);
                        buybuttons[4].SetActive(false);
                        PlayerPrefs.SetInt("carsbought3", 1);
                        Score.text = PlayerPrefs.GetInt("score").ToString ();
            }
                else
                {
                    not_enough_coins();
                }
            break;
            case 3:
                // Index 3 costs 30000 and sets "carsbought4", the key that garage case 4 reads.
                if (score >= 30000)
                {
                        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 30000);
                        buybuttons[0].SetActive(false);
                        buybuttons[1].SetActive(false);
                        buybuttons[2].SetActive(false);
                        buybuttons[3].SetActive(false);
                        buybuttons[4].SetActive(false);
                        PlayerPrefs.SetInt("carsbought4", 1);
                        Score.text = PlayerPrefs.GetInt("score").ToString ();
            }
                else
                {
                    not_enough_coins();
                }
            break;
            case 4:
                // Index 4 is the most expensive, at 40000 coins.
                if (score >= 40000)
                {
                        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 40000);
                        buybuttons[0].SetActive(false);
                        buybuttons[1].SetActive(false);
                        buybuttons[2].SetActive(false);
                        buybuttons[3].SetActive(false);
                        buybuttons[4].SetActive(false);
                        // "carsbought5" is written here, but the garage cases read only
                        // carsbought1–4.
                        PlayerPrefs.SetInt("carsbought5", 1);
                        Score.text = PlayerPrefs.GetInt("score").ToString ();
            }
                else
                {
                    not_enough_coins();
                }
            break;
            default:
                break;
        }
    }
    /// <summary>
    /// Toggles: opens the panel when hidden, closes it when shown. The other panel methods below
    /// follow the same pattern.
    /// </summary>
    public void not_enough_coins()
    {
        // This is the panel's own active flag, so the toggle follows whatever state the scene or
        // an earlier call left.
        if (Panels_coins_not_enough.activeInHierarchy == false)
        {
            Panels_coins_not_enough.SetActive(true);
        }
        else if (Panels_coins_not_enough.activeInHierarchy == true)
        {
            Panels_coins_not_enough.SetActive(false);
        }
    }
    public void not_enough_coins2()
    {
        // This panel is toggled the same way, independently of the other two.
        if (Panels_coins_not_enough2.activeInHierarchy == false)
        {
            Panels_coins_not_enough2.SetActive(true);
        }
        else if (Panels_coins_not_enough2.activeInHierarchy == true)
        {
            Panels_coins_not_enough2.SetActive(false);
        }
    }
    public void not_enough_coins3()
    {
        // This panel is toggled the same way, independently of the other two.
        if (Panels_coins_not_enough3.activeInHierarchy == false)
        {
            Panels_coins_not_enough3.SetActive(true);
        }
        else if (Panels_coins_not_enough3.activeInHierarchy == true)
        {
            Panels_coins_not_enough3.SetActive(false);
        }
    }
    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the ad call without a compile error.
    /// </summary>
    void ShowPreLevelAd()
    {
        // AdsManager.defaultManager is read when the Invoke fires, one second after level_call, so
        // it must be set by then.
        AdsManager.defaultManager.ShowPreLevelAd();
    }
    /// <summary>
    /// The ad is requested after 1 second and the scene loads after 2, so the ad call runs while
    /// the loading screen is showing.
    /// </summary>
    IEnumerator for_loadlevel()
    {
        // Invoke and WaitForSeconds both run on scaled time, so a Time.timeScale of 0 holds off
        // both the ad request and the scene load.
        Invoke("ShowPreLevelAd", 1f);
        yield return new WaitForSeconds(2f);

        // Build indices: levels 1–6 load scene 2, levels 7–12 load scene 3, and levels 13–18 load
        // scene 4. Changing the build order changes which track each level uses.
        switch (i_to_i)
        {
            case 1:
                // Application.LoadLevel replaces the current scene, which destroys this object
                // together with the loading canvas it switched on.
                Application.LoadLevel(2);
                break;
            case 2:
                Application.LoadLevel(2);
                break;
            case 3:
                Application.LoadLevel(2);
                break;
            case 4:
                Application.LoadLevel(2);
                break;
            case 5:
                Application.LoadLevel(2);
                break;
            case 6:
                Application.LoadLevel(2);
                break;
            case 7:
                // Example: an i_to_i of 9 lands here and loads build index 3.
                Application.LoadLevel(3);
                break;
            case 8:
                Application.LoadLevel(3);
                break;
            case 9:
                Application.LoadLevel(3);
                break;
            case 10:
                Application.LoadLevel(3);
                break;
            case 11:
                Application.LoadLevel(3);
                break;
            case 12:
                Application.LoadLevel(3);
                break;
            case 13:
                // Example: an i_to_i of 16 lands here and loads build index 4, the same track as
                // level 13.
                Application.LoadLevel(4);
                break;
            case 14:
                Application.LoadLevel(4);
                break;
            case 15:
                Application.LoadLevel(4);
                break;
            case 16:
                Application.LoadLevel(4);
                break;
            case 17:
                Application.LoadLevel(4);
                break;
            case 18:
                Application.LoadLevel(4);
                break;
        }
    }
    public void ShowAd()
    {
        // A call with no arguments shows the default Unity Ads placement. The buttons are then
        // locked for a fixed ten seconds, whatever the ad does.
        Advertisement.Show();
        StartCoroutine(wait_for_unity());
    }
    public void bonus()
    {
    }
    /// <summary>
    /// Disables the three buttons for 10 seconds, then enables them again. This blocks repeat taps
    /// while an ad is pending.
    /// </summary>
    IEnumerator wait_for_unity()
    {
        // Only indices 0 to 2 are touched, so extra entries in unity_buttons stay interactable.
        unity_buttons[0].interactable = false;
        unity_buttons[1].interactable = false;
        unity_buttons[2].interactable = false;

        // The wait is measured in scaled time. If Time.timeScale is 0, the buttons stay disabled
        // until time resumes.
        yield return new WaitForSeconds(10f);
        
        unity_buttons[0].interactable = true;
        unity_buttons[1].interactable = true;
        unity_buttons[2].interactable = true;
    }
    /// <summary>
    /// Sets the "heyzap" flag that Update picks up on the next frame, and also sets "quit" so other
    /// scripts can tell the dialog is open.
    /// </summary>
    public void quit_pressed()
    {
        PlayerPrefs.SetInt("quit",1);
        PlayerPrefs.SetInt("heyzap", 1);
        // Two ad calls happen for each quit tap: this one now, and the Heyzap interstitial on the
        // next frame through Update.
        AdsManager.defaultManager.ShowQuitAd();
        // The dialog opens after the flags are written, so scripts that poll "quit" already see 1
        // while it is showing.
        quit_canvas.SetActive(true);
    }
    /// <summary>
    /// Outside the editor, writes the saved values to disk and then ends the process directly. In
    /// the editor nothing happens, so play mode keeps running.
    /// </summary>
    public void yes_quit()
    {
        if (!Application.isEditor)
        {
            // PlayerPrefs are normally written on an orderly application quit. Killing the process
            // skips that step, so the values are saved explicitly first.
            PlayerPrefs.Save();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

    }
    /// <summary>
    /// Clears the quit flag that quit_pressed set.
    /// </summary>
    public void no_quit()
    {
        // The dialog is closed before the flag is cleared. "heyzap" is left to Update, which has
        // already cleared it.
        quit_canvas.SetActive(false);
        PlayerPrefs.SetInt("quit", 0);
    }
    public void push_heyzap ()
    {
        // This shows the interstitial fetched in Start. The only caller in this class is Update.
        Heyzap.HZInterstitialAd.Show();
    }
    public void privacy_policy()
    {
        // The toggle follows the panel's own active state, so repeated taps alternate between open
        // and closed.
        if (panel_privacy_policy.activeInHierarchy == false)
        {
            panel_privacy_policy.SetActive(true);
        }
        else if (panel_privacy_policy.activeInHierarchy == true)
        {
            panel_privacy_policy.SetActive(false);
        }
    }
    public void rate_us()
    {
        // The toggle follows the panel's own active state, so repeated taps alternate between open
        // and closed.
        if (rate_us_panel.activeInHierarchy == false)
        {
            rate_us_panel.SetActive(true);
        }
        else if (rate_us_panel.activeInHierarchy == true)
        {
            rate_us_panel.SetActive(false);
        }
    }
    public void more_games()
    {
        // The toggle follows the panel's own active state. more_no is the non-toggling way to
        // close it.
        if (more_games_panel.activeInHierarchy == false)
        {
            more_games_panel.SetActive(true);
        }
        else if (more_games_panel.activeInHierarchy == true)
        {
            more_games_panel.SetActive(false);
        }
    }
    /// <summary>
    /// Opens the store listing in the external browser or store app. The panel stays open.
    /// </summary>
    public void more_yes()
    {
        // Nothing is saved before the external app opens, so only values already in PlayerPrefs
        // carry over if the game is closed.
        Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789&hl=en");
    }
    public void more_no()
    {
        // This only hides the panel, so calling it while the panel is already closed leaves it
        // closed.
        more_games_panel.SetActive(false);
    }
}
