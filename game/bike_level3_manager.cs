/*
 * Runs one race scene from saved settings. Start reads volume, bike choice, lap count and opponent
 * count from PlayerPrefs, enables the matching bikes and grid markers, and points the camera at
 * the chosen bike. It then starts startplay, which shows the countdown, tunes the opponents and
 * gives the player control at "go". Each frame, Update compares the static lap counter with the
 * lap setting and calls decider, whose counter guard makes it save score, stars and the next
 * level's unlock only once. The public button handlers reset Time.timeScale before they load a
 * scene.
 */
using UnityEngine;

using System.Collections;


/// <summary>
/// Same flow as the level 2 manager, but it tunes faster opponents with a steering limit.
/// </summary>
public class bike_level3_manager : MonoBehaviour
{
	/// <summary>
	/// Indexed by mylapcount.count_enemies, so it needs four entries, one for each finishing place
	/// from 0 to 3.
	/// </summary>
	public GameObject[] panel_position;
	/// <summary>
	/// Indexed by the saved "CarSelected" value. The camera switch also reads entries 1, 2 and 4
	/// directly, and those entries need a BikeControl.
	/// </summary>
	public GameObject[] player_bike;
    /// <summary>
    /// Start and startplay use at most the first three entries, and only for opponent counts 2 and
    /// 3.
    /// </summary>
    public GameObject[] enemy_bike;
    public static int lap_set_to = 0;
	public int number_of_ai_bikes;
	public int player_bike_selected;
	/// <summary>
	/// Goes from 0 to 1 on the first award and never goes back down in this scene.
	/// </summary>
	public int count_for_damage_control = 0;
	public GameObject pause_panel;
	/// <summary>
	/// Set to true by next_pressed_button and never cleared in this class. It is static, so it
	/// keeps its value through the scene load that follows.
	/// </summary>
	public static bool next_pressed;
	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject go;
	/// <summary>
	/// Each of the three marker arrays needs at least three entries, because the two-opponent case
	/// hides indices 0 to 2 of each.
	/// </summary>
	public GameObject[] fourth_line;
	public GameObject[] fourth_line2;
	public GameObject[] fourth_line3;
	/// <summary>
	/// The three entries here and in bikes_1_pelvis match selections 1, 2 and 4 in that order. For
	/// example, selection 4 uses index 2.
	/// </summary>
	public Transform[] bikes_1_target;
	public Transform[] bikes_1_pelvis;
	public Transform shhhcamera;




    // Use this for initialization
    void Start ()
	{
		// Example: a saved volume of 0.1 is used as 0.1, and a saved 0.5 leaves 0.15. With nothing
		// saved, the default 0.15 fails the strict "<" test, so the volume stays 0.15.
		AudioListener.volume = 0.15f;
		if (PlayerPrefs.GetFloat ("volume", 0.15f) < 0.15f) {
			AudioListener.volume = PlayerPrefs.GetFloat ("volume");
		}







        // With no saved choice, GetInt returns 0. Bike 0 is then enabled and no camera case
        // matches.
        player_bike_selected = PlayerPrefs.GetInt("CarSelected");
        // Static, so it stays shared across scenes; it is reloaded from the saved lap setting on
        // each Start.
        lap_set_to = PlayerPrefs.GetInt("number_of_laps");
		player_bike [player_bike_selected].SetActive (true);
		switch (player_bike_selected) {
		case 1:
			Debug.Log ("yaaaaaaaaaaaaar 1");
			shhhcamera.GetComponent<BikeCamera> ().target = bikes_1_target [0];
			shhhcamera.GetComponent<BikeCamera> ().Switch = 0;
			shhhcamera.GetComponent<BikeCamera> ().cameraSwitchView = player_bike [1].GetComponent<BikeControl> ().bikeSetting.cameraSwitchView;
			shhhcamera.GetComponent<BikeCamera> ().BikerMan = bikes_1_pelvis [0];
			break;
		case 2:
			Debug.Log ("yaaaaaaaaaaaaar 2");
			shhhcamera.GetComponent<BikeCamera> ().target = bikes_1_target [1];
			shhhcamera.GetComponent<BikeCamera> ().Switch = 0;
			shhhcamera.GetComponent<BikeCamera> ().cameraSwitchView = player_bike [2].GetComponent<BikeControl> ().bikeSetting.cameraSwitchView;
			shhhcamera.GetComponent<BikeCamera> ().BikerMan = bikes_1_pelvis [1];
			break;
		case 4:
			shhhcamera.GetComponent<BikeCamera> ().target = bikes_1_target [2];
			shhhcamera.GetComponent<BikeCamera> ().Switch = 0;
			shhhcamera.GetComponent<BikeCamera> ().cameraSwitchView = player_bike [4].GetComponent<BikeControl> ().bikeSetting.cameraSwitchView;
			shhhcamera.GetComponent<BikeCamera> ().BikerMan = bikes_1_pelvis [2];			break;
		}
        
        
        // The selection must be a valid index into player_bike, or the SetActive call above throws
        // before reaching this point.
        Debug.Log("value of player" + player_bike_selected);
        
      

     
        // Input stays disabled until the countdown reaches "go".
        try
        { player_bike[player_bike_selected].GetComponent<BikeControl>().activeControl = false; }
        catch (System.NullReferenceException e)
        {
            Debug.Log("handled");
        }



		// With no saved count, this is 0: no opponents are enabled, no grid markers are hidden,
		// and startplay tunes nothing.
		number_of_ai_bikes = PlayerPrefs.GetInt ("total_enemies");
		switch (number_of_ai_bikes) {
		case 2:
			enemy_bike [0].SetActive (true);
			enemy_bike [1].SetActive (true);
			fourth_line [0].SetActive (false);
			fourth_line [1].SetActive (false);
			fourth_line [2].SetActive (false);
			fourth_line2 [0].SetActive (false);
			fourth_line2 [1].SetActive (false);
			fourth_line2 [2].SetActive (false);
			fourth_line3 [0].SetActive (false);
			fourth_line3 [1].SetActive (false);
			fourth_line3 [2].SetActive (false);
			break;
		case 3:
			enemy_bike [0].SetActive (true);
			enemy_bike [1].SetActive (true);
			enemy_bike [2].SetActive (true);
			break;
		}


		StartCoroutine (startplay ());


    }
	/// <summary>
	/// With no saved lap setting, lap_set_to is 0, so the check passes as soon as the lap counter
	/// reads 1.
	/// </summary>
	void Update(){
		// The race is treated as over once the lap counter passes the set lap count by one;
		// decider's guard keeps the award to a single run.
		if(mylapcount.lapcount-1==lap_set_to){
			decider ();
		}
	}

    void decider()
	{
		// The counter stops score from being added again on every later frame.
		if (mylapcount.player_completed && count_for_damage_control == 0) {
			// The counter goes up before the place switch. A place value outside 0 to 3 therefore
			// shows no panel and still blocks any later award.
			count_for_damage_control++;
			// Sets the "unityads" key to 1 when results are shown. pause sets the same key.
			PlayerPrefs.SetInt ("unityads", 1);
			Debug.Log ("went_in");

			switch (mylapcount.count_enemies) {
			case 0:
				panel_position [0].SetActive (true);

				// First place adds 500 to the saved score, sets 4 stars and unlocks the next
				// level. Level 18 only gets its stars.
				PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 500);
				Debug.Log ("player 1");
				// If GarageManager.level is outside 1 to 18, the score is still added but no stars
				// or unlock are saved.
				switch(GarageManager.level){
				case 1:
					PlayerPrefs.SetInt ("levelstar1", 4);
					PlayerPrefs.SetInt ("level 2", 2);
					break;
				case 2:
					PlayerPrefs.SetInt ("levelstar2", 4);
					PlayerPrefs.SetInt ("level 3", 2);
					break;
				case 3:
					PlayerPrefs.SetInt ("levelstar3", 4);
					PlayerPrefs.SetInt ("level 4", 2);
					break;
				case 4:
					PlayerPrefs.SetInt ("levelstar4", 4);
					PlayerPrefs.SetInt ("level 5", 2);
					break;
				case 5:
					PlayerPrefs.SetInt ("levelstar5", 4);
					PlayerPrefs.SetInt ("level 6", 2);
					break;
				case 6:
					PlayerPrefs.SetInt ("levelstar6", 4);
					PlayerPrefs.SetInt ("level 7", 2);
					break;
				case 7:
					PlayerPrefs.SetInt ("levelstar7", 4);
					PlayerPrefs.SetInt ("level 8", 2);
					break;
				case 8:
					PlayerPrefs.SetInt ("levelstar8", 4);
					PlayerPrefs.SetInt ("level 9", 2);
					break;
				case 9:
					PlayerPrefs.SetInt ("levelstar9", 4);
					PlayerPrefs.SetInt ("level 10", 2);
					break;
				case 10:
					PlayerPrefs.SetInt ("levelstar10", 4);
					PlayerPrefs.SetInt ("level 11", 2);
					break;
				case 11:
					PlayerPrefs.SetInt ("levelstar11", 4);
					PlayerPrefs.SetInt ("level 12", 2);
					break;
				case 12:
					PlayerPrefs.SetInt ("levelstar12", 4);
					PlayerPrefs.SetInt ("level 13", 2);
					break;
				case 13:
					PlayerPrefs.SetInt ("levelstar13", 4);
					PlayerPrefs.SetInt ("level 14", 2);
					break;
				case 14:
					PlayerPrefs.SetInt ("levelstar14", 4);
					PlayerPrefs.SetInt ("level 15", 2);
					break;
				case 15:
					PlayerPrefs.SetInt ("levelstar15", 4);
					PlayerPrefs.SetInt ("level 16", 2);
					break;
				case 16:
					PlayerPrefs.SetInt ("levelstar16", 4);
					PlayerPrefs.SetInt ("level 17", 2);
					break;
				case 17:
					PlayerPrefs.SetInt ("levelstar17", 4);
					PlayerPrefs.SetInt ("level 18", 2);
					break;
				case 18:
					PlayerPrefs.SetInt ("levelstar18", 4);
					break;
				}

				break;
			case 1:
				panel_position [1].SetActive (true);
				// Second place adds 200 and sets 3 stars; third and fourth place save nothing.
				PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 200);
				Debug.Log ("player 2");
				switch(GarageManager.level){
				case 1:
					PlayerPrefs.SetInt ("levelstar1", 3);
					PlayerPrefs.SetInt ("level 2", 2);
					break;
				case 2:
					PlayerPrefs.SetInt ("levelstar2", 3);
					PlayerPrefs.SetInt ("level 3", 2);
					break;
				case 3:
					PlayerPrefs.SetInt ("levelstar3", 3);
					PlayerPrefs.SetInt ("level 4", 2);
					break;
				case 4:
					PlayerPrefs.SetInt ("levelstar4", 3);
					PlayerPrefs.SetInt ("level 5", 2);
					break;
				case 5:
					PlayerPrefs.SetInt ("levelstar5", 3);
					PlayerPrefs.SetInt ("level 6", 2);
					break;
				case 6:
					PlayerPrefs.SetInt ("levelstar6", 3);
					PlayerPrefs.SetInt ("level 7", 2);
					break;
				case 7:
					PlayerPrefs.SetInt ("levelstar7", 3);
					PlayerPrefs.SetInt ("level 8", 2);
					break;
				case 8:
					PlayerPrefs.SetInt ("levelstar8", 3);
					PlayerPrefs.SetInt ("level 9", 2);
					break;
				case 9:
					PlayerPrefs.SetInt ("levelstar9", 3);
					PlayerPrefs.SetInt ("level 10", 2);
					break;
				case 10:
					PlayerPrefs.SetInt ("levelstar10", 3);
					PlayerPrefs.SetInt ("level 11", 2);
					break;
				case 11:
					PlayerPrefs.SetInt ("levelstar11", 3);
					PlayerPrefs.SetInt ("level 12", 2);
					break;
				case 12:
					PlayerPrefs.SetInt ("levelstar12", 3);
					PlayerPrefs.SetInt ("level 13", 2);
					break;
				case 13:
					PlayerPrefs.SetInt ("levelstar13", 3);
					PlayerPrefs.SetInt ("level 14", 2);
					break;
				case 14:
					PlayerPrefs.SetInt ("levelstar14", 3);
					PlayerPrefs.SetInt ("level 15", 2);
					break;
				case 15:
					PlayerPrefs.SetInt ("levelstar15", 3);
					PlayerPrefs.SetInt ("level 16", 2);
					break;
				case 16:
					PlayerPrefs.SetInt ("levelstar16", 3);
					PlayerPrefs.SetInt ("level 17", 2);
					break;
				case 17:
					PlayerPrefs.SetInt ("levelstar17", 3);
					PlayerPrefs.SetInt ("level 18", 2);
					break;
				case 18:
					PlayerPrefs.SetInt ("levelstar18", 3);
					break;
				}
				break;
			case 2:
				panel_position [2].SetActive (true);
				Debug.Log ("player 3");
				break;
			case 3:
				panel_position [3].SetActive (true);
				Debug.Log ("player 4");
				break;
			}
		}
	}

	/// <summary>
	/// Uses whether the panel is active as the pause state, so anything else that hides the panel
	/// outside this method also changes what the next press does.
	/// </summary>
	public void pause(){
		if (pause_panel.activeInHierarchy == false) {
			PlayerPrefs.SetInt ("unityads", 1);
			pause_panel.SetActive (true);
			// The time scale stays just above zero during pause, so time moves very slowly instead
			// of stopping completely.
			Time.timeScale = 0.001f;
			// Muting here is undone on resume only by the fixed 0.15 set below.
			AudioListener.volume = 0f;
		}else if(pause_panel.activeInHierarchy == true){
			pause_panel.SetActive (false);
			Time.timeScale = 1f;
			// Resume always sets volume to 0.15, even if a lower saved volume was in effect before
			// the pause.
			AudioListener.volume = 0.15f;
		}
	}
	/// <summary>
	/// Loads scene index 1, the same as quit. The only difference is the static next_pressed flag.
	/// </summary>
	public void next_pressed_button(){

		next_pressed = true;
		Time.timeScale = 1f;
		Application.LoadLevel (1);
	}
	public void quit(){
		// Resets time before loading, for the same reason as restart.
		Time.timeScale = 1f;
		Application.LoadLevel (1);
	}
	public void restart(){
		// Reset time first, or the reloaded scene would inherit the paused time scale.
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Timeline from Start: "one" at 0.5 s, opponent tuning and "two" at 1.5 s, "three" at 2.5 s,
	/// "go" and player control at 3.5 s, and all four images cleared at 4.5 s.
	/// </summary>
	IEnumerator startplay(){


		yield return new WaitForSeconds (0.5f);
		one.SetActive (true);
		yield return new WaitForSeconds (1f);
		// The counts match those in Start, so only the bikes Start enabled are tuned. Any other
		// count leaves every opponent at its scene values.
		switch (number_of_ai_bikes) {
		case 2:
			// These values are higher than in level 2, and each opponent's maxSteerAngle is set to
			// 45.
			enemy_bike [0].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 4000f;
			enemy_bike [0].GetComponent<RGSK.Motorbike_Controller>().maxSteerAngle = 45f;
			enemy_bike [1].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 3500f;
			enemy_bike [1].GetComponent<RGSK.Motorbike_Controller>().maxSteerAngle = 45f;
			break;
		case 3:
			enemy_bike [0].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 4000f;
			enemy_bike [0].GetComponent<RGSK.Motorbike_Controller>().maxSteerAngle = 45f;
			enemy_bike [1].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 3500f;
			enemy_bike [1].GetComponent<RGSK.Motorbike_Controller>().maxSteerAngle = 45f;
			enemy_bike [2].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 3500f;
			enemy_bike [2].GetComponent<RGSK.Motorbike_Controller>().maxSteerAngle = 45f;
			break;
		}

		two.SetActive (true);
		yield return new WaitForSeconds (1f);
		three.SetActive (true);
		yield return new WaitForSeconds (1f);
		go.SetActive (true);


		// This is the only place in the class that turns player input back on, so a restart or
		// scene change before "go" keeps control off until the coroutine reaches this line again.
		player_bike[player_bike_selected].GetComponent<BikeControl>().activeControl = true;
		yield return new WaitForSeconds (1f);
		one.SetActive (false);
		two.SetActive (false);
		three.SetActive (false);
		go.SetActive (false);
	}
}
