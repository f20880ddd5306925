/*
 * Runs one race scene from start to finish. Start reads saved settings from PlayerPrefs (volume,
 * chosen bike, lap count, enemy count), shows the chosen bike and points the camera at it. It also
 * switches on the AI bikes, then starts the startplay countdown, which gives the player control at
 * "go". Each frame, Update checks the lap count kept by mylapcount; once the last lap is passed,
 * decider shows a finishing-position panel and saves score, stars and the next level's unlock, a
 * single time. The pause, next, quit and restart handlers set Time.timeScale around scene loads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Advertisements;


using UnityEngine.UI;

public class bike_level2_manager : MonoBehaviour
{
	/// <summary>
	/// Indexed by mylapcount.count_enemies in decider, so slots 0 to 3 are the panels for finishing
	/// first to fourth.
	/// </summary>
	public GameObject[] panel_position;
	public GameObject[] player_bike;
    public GameObject[] enemy_bike;
    /// <summary>
    /// Static, so every script shares it; Start fills it from the saved "number_of_laps", and
    /// Update compares the lap counter against it.
    /// </summary>
    public static int lap_set_to = 0;
	public int number_of_ai_bikes;
	public int player_bike_selected;
	/// <summary>
	/// Once-only guard for decider: it is raised on the first pass, so later frames never show the
	/// panel or add the score again.
	/// </summary>
	public int count_for_damage_control = 0;
	public GameObject pause_panel;
	public static bool next_pressed;
	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject go;
	/// <summary>
	/// These three arrays are hidden only when there are two AI bikes, and three slots (0 to 2) of
	/// each are used.
	/// </summary>
	public GameObject[] fourth_line;
	public GameObject[] fourth_line2;
	public GameObject[] fourth_line3;
	public Transform[] bikes_1_target;
	public Transform[] bikes_1_pelvis;
	public Transform shhhcamera;







    // Use this for initialization
    void Start ()
	{
		// Volume starts at 0.15 and only a lower saved value replaces it. For example, a saved
		// 0.05 gives 0.05, a saved 0.5 stays 0.15, and a missing key reads as 0.15 and changes
		// nothing.
		AudioListener.volume = 0.15f;
		if (PlayerPrefs.GetFloat ("volume", 0.15f) < 0.15f) {
			AudioListener.volume = PlayerPrefs.GetFloat ("volume");
		}






        // A missing key reads as 0, which selects player_bike[0]. The index must lie within
        // player_bike or the next line throws.
        player_bike_selected = PlayerPrefs.GetInt("CarSelected");
        lap_set_to = PlayerPrefs.GetInt("number_of_laps");
		player_bike [player_bike_selected].SetActive (true);
		// Only selections 1, 2 and 4 retarget the camera, each to its own bike's target and
		// pelvis. Any other value leaves the camera as set up in the scene.
		switch (player_bike_selected) {
		// Selection 1 uses target and pelvis slot 0, selection 2 uses slot 1, and selection 4 uses
		// slot 2. cameraSwitchView is copied from the selected bike's BikeControl settings.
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
			shhhcamera.GetComponent<BikeCamera> ().BikerMan = bikes_1_pelvis [2];
			break;
		}
        // Player control stays off during the countdown; startplay turns it back on when "go"
        // appears.
        player_bike[player_bike_selected].GetComponent<BikeControl>().activeControl = false;

        try
        { player_bike[player_bike_selected].GetComponent<BikeControl>().activeControl = false; }
        catch (NullReferenceException e)
        {
            Debug.Log("handled");
        }
        



		// Only values 2 and 3 switch any AI bikes on; any other count leaves every enemy bike in
		// its scene state.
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
	void Update(){
		// Runs decider on every frame once the counter is one past the set lap count. For example,
		// with lap_set_to 3 this happens when lapcount reaches 4; decider's own guard keeps the
		// effects to one pass.
		if(mylapcount.lapcount-1==lap_set_to){
			decider ();
		}
	}

    void decider()
	{
		// Nothing happens until mylapcount reports the player finished. The counter is raised
		// before the switch, so a count_enemies outside 0 to 3 shows no panel and is never looked
		// at again.
		if (mylapcount.player_completed && count_for_damage_control == 0) {
			count_for_damage_control++;
			// Stores 1 under the "unityads" key; pause stores the same value.
			PlayerPrefs.SetInt ("unityads", 1);
			Debug.Log ("went_in");

			// Zero enemies ahead means first place: +500 score and a star value of 4. One ahead
			// means second place: +200 score and a star value of 3. Third and fourth only show
			// their panel.
			switch (mylapcount.count_enemies) {
			case 0:
				panel_position [0].SetActive (true);

				PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 500);
				Debug.Log ("player 1");
				// For level n this writes "levelstar" + n and sets "level " + (n+1) to 2. Level 18
				// writes only its star key, and levels outside 1 to 18 save no stars.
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

	public void pause(){
		// Toggles on whether the pause panel is active. Pausing mutes audio and slows time to
		// 0.001 rather than 0. Resuming sets time back to 1 and volume to 0.15.
		if (pause_panel.activeInHierarchy == false) {
			PlayerPrefs.SetInt ("unityads", 1);
			pause_panel.SetActive (true);

			AudioListener.volume = 0f;
			Time.timeScale = 0.001f;
		}else if(pause_panel.activeInHierarchy == true){
			pause_panel.SetActive (false);
			Time.timeScale = 1f;

			AudioListener.volume = 0.15f;
		}
	}
	public void next_pressed_button(){

		next_pressed = true;
		// Time.timeScale carries over into the loaded scene, so it is reset to 1 before loading
		// scene index 1. quit and restart do the same.
		Time.timeScale = 1f;
		Application.LoadLevel (1);
	}
	public void quit(){
		Time.timeScale = 1f;
		Application.LoadLevel (1);
	}
	public void restart(){
		Time.timeScale = 1f;
		// Reloads the current scene by its build index, which runs Start and the countdown again.
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Timeline from the start of the coroutine: "one" at 0.5 s, then AI engine torque set and
	/// "two" at 1.5 s, "three" at 2.5 s, "go" plus player control at 3.5 s, and every countdown
	/// object hidden at 4.5 s.
	/// </summary>
	IEnumerator startplay(){


		yield return new WaitForSeconds (0.5f);
		one.SetActive (true);
		yield return new WaitForSeconds (1f);
		// Only the enemy bikes that Start switched on get a torque. The first bike gets 2500 and
		// the rest get 2000.
		switch (number_of_ai_bikes) {
		case 2:
			enemy_bike [0].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 2500f;
			enemy_bike [1].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 2000f;
			break;
		case 3:
			enemy_bike [0].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 2500f;
			enemy_bike [1].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 2000f;
			enemy_bike [2].GetComponent<RGSK.Motorbike_Controller>().engineTorque = 2000f;
			break;
		}

		two.SetActive (true);
		yield return new WaitForSeconds (1f);
		three.SetActive (true);
		yield return new WaitForSeconds (1f);
		go.SetActive (true);


		player_bike[player_bike_selected].GetComponent<BikeControl>().activeControl = true;
		yield return new WaitForSeconds (1f);
		one.SetActive (false);
		two.SetActive (false);
		three.SetActive (false);
		go.SetActive (false);
	}
}
