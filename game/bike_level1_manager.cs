/*
 * Sets up and runs one race scene. Start reads saved settings (volume, chosen bike, lap count and
 * enemy count), activates the matching bike and opponents, points the BikeCamera at the chosen
 * bike, and starts the startplay countdown, which later gives the player control. Each frame,
 * Update compares the lap counter held in mylapcount with lap_set_to, and decider then shows a
 * finishing panel and writes score and progress to PlayerPrefs a single time. The public methods
 * toggle the pause panel or load a scene, and every scene load first resets Time.timeScale to 1
 * because pausing leaves it near zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bike_level1_manager : MonoBehaviour {
	//set from menu
	public static int lap_set_to ;
	//all ui panels
	public GameObject [] panel_position;
	//all players
	public GameObject[] player_bike;
	//all enemies
	public GameObject[] enemy_bike;
	//total enemies needed
	public int number_of_ai_bikes;
	//selected from garage
	public int player_bike_selected;
	//count for ui panel
	public int count_for_damage_control;	
	//assign pause panel
	public GameObject pause_panel;
	//for rewards panel
	public static bool next_pressed = false;
	//cameras in game
	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject go;
	//fourth line stuff
	public GameObject [] fourth_line;
	public GameObject [] fourth_line2;
	public GameObject [] fourth_line3;

	/// <summary>
	/// Parallel with bikes_1_pelvis: slots 0, 1 and 2 serve player bikes 1, 2 and 4 in the camera
	/// switch in Start.
	/// </summary>
	public Transform [] bikes_1_target;
	public Transform [] bikes_1_pelvis;
	public Transform shhhcamera;

	void Start()
	{
		// Volume is capped at 0.15. The saved volume is used only when it is lower than the cap; a
		// volume never saved counts as the cap.
		AudioListener.volume = 0.15f;
		
		if (PlayerPrefs.GetFloat ("volume", 0.15f) < 0.15f)
		{
			AudioListener.volume = PlayerPrefs.GetFloat("volume");
		}
		//assign which u r playing
		count_for_damage_control = 0;
		// Used directly as an index into player_bike, so it must be in range; a key never saved
		// gives 0.
		player_bike_selected = PlayerPrefs.GetInt ("CarSelected");
		//load bike
		player_bike [player_bike_selected].SetActive (true);
		//switch camera accordingly
		switch (player_bike_selected) {
		// Only selections 1, 2 and 4 retarget the camera; any other selection leaves BikeCamera as
		// set in the scene. For example, selection 4 uses bikes_1_target[2], bikes_1_pelvis[2] and
		// player_bike[4]'s cameraSwitchView.
		case 1:
			shhhcamera.GetComponent<BikeCamera>().target = bikes_1_target[0];	
			shhhcamera.GetComponent<BikeCamera>().Switch = 0;	
			shhhcamera.GetComponent<BikeCamera>().cameraSwitchView = player_bike[1].GetComponent<BikeControl>().bikeSetting.cameraSwitchView;	
			shhhcamera.GetComponent<BikeCamera>().BikerMan = bikes_1_pelvis[0];	
			break;
		case 2:
			shhhcamera.GetComponent<BikeCamera>().target = bikes_1_target[1];
			shhhcamera.GetComponent<BikeCamera>().Switch = 0;
			shhhcamera.GetComponent<BikeCamera>().cameraSwitchView = player_bike[2].GetComponent<BikeControl>().bikeSetting.cameraSwitchView;
			shhhcamera.GetComponent<BikeCamera>().BikerMan = bikes_1_pelvis[1];
			break;
		case 4:
			shhhcamera.GetComponent<BikeCamera>().target = bikes_1_target[2];
			shhhcamera.GetComponent<BikeCamera>().Switch = 0;
			shhhcamera.GetComponent<BikeCamera>().cameraSwitchView = player_bike[4].GetComponent<BikeControl>().bikeSetting.cameraSwitchView;
			shhhcamera.GetComponent<BikeCamera>().BikerMan = bikes_1_pelvis[2];
			break;
		}
		//no control at start
		try {
			// Control stays off until startplay turns it on after the countdown; if this throws a
			// NullReferenceException it is caught and logged, so the lap and enemy setup below
			// still runs.
			player_bike [player_bike_selected].GetComponent<BikeControl>().activeControl = false;
		} catch (System.NullReferenceException) {
			Debug.Log ("handled");
		}
		//lap globals set from menu
		lap_set_to = PlayerPrefs.GetInt ("number_of_laps");
		Debug.Log ("laps" + lap_set_to);
		//management of number of enemies
		number_of_ai_bikes = PlayerPrefs.GetInt ("total_enemies");
		// A value of 2 turns on the first two enemies and hides slots 0 to 2 of each fourth_line
		// array; 3 turns on three enemies; any other value, including 0 for a key never saved,
		// turns on none here.
		switch (number_of_ai_bikes) {
		case 2:
			enemy_bike[0].SetActive(true);
			enemy_bike[1].SetActive(true);
			//suitable cameras
			fourth_line[0].SetActive(false);fourth_line[1].SetActive(false);fourth_line[2].SetActive(false);
			fourth_line2[0].SetActive(false);fourth_line2[1].SetActive(false);fourth_line2[2].SetActive(false);
			fourth_line3[0].SetActive(false);fourth_line3[1].SetActive(false);fourth_line3[2].SetActive(false);
			break;
		case 3:
			enemy_bike[0].SetActive(true);
			enemy_bike[1].SetActive(true);
			enemy_bike[2].SetActive(true);
			break;
		}
		//calling in startplay
		StartCoroutine (startplay());
	}

	/// <summary>
	/// Results are checked only while lapcount is exactly one above lap_set_to, so with 3 laps set
	/// that is when lapcount reads 4.
	/// </summary>
	void Update()
	{
		//for checking panel if client has positioned himself
		if(mylapcount.lapcount - 1 == lap_set_to)
		{
			decider();
		}
	}

	void decider()
	{
		// Both conditions are needed: the player must have finished, and the guard must still be
		// 0. It is raised at once, so a second frame inside the same lap window does nothing.
		if (mylapcount.player_completed && count_for_damage_control == 0)
		{
			count_for_damage_control++;
            PlayerPrefs.SetInt("unityads", 1);
            Debug.Log ("went_in");
			// The count of enemies chooses the panel: 0 shows panel 0 and adds 500 to the score, 1
			// shows panel 1 and adds 200, 2 and 3 only show their panel with no score or unlock,
			// and any other count shows nothing.
			switch(mylapcount.count_enemies)
			{
			case 0:
				panel_position[0].SetActive(true);
                PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt("score") + 500);
                Debug.Log ("player 1");
				// For level n from 1 to 17 this stores 4 under "levelstarn" and sets "level n+1"
				// to 2; level 18 stores only its stars. For example, level 5 writes levelstar5 = 4
				// and "level 6" = 2.
				switch(GarageManager.level)
				{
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
				panel_position[1].SetActive(true);
                PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt("score") + 200);
				Debug.Log ("player 2");
				// Same mapping as the first-place branch, but it stores 3 stars.
				switch(GarageManager.level)
				{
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
				panel_position[2].SetActive(true);
				Debug.Log ("player 3");
				break;
			case 3:
				panel_position[3].SetActive(true);
				Debug.Log ("player 4");
				break;
			}
		}
	}

	public void pause()
	{
		// The panel's active state decides the direction. Pausing mutes audio and sets timeScale
		// to 0.001 rather than 0, and resuming restores scale 1 and volume 0.15, not the saved
		// volume that Start may have applied.
		if (pause_panel.activeInHierarchy == false)
		{
            PlayerPrefs.SetInt("unityads", 1);
            pause_panel.SetActive(true);
			AudioListener.volume = 0;
            Time.timeScale = 0.001f;
        }
        else if (pause_panel.activeInHierarchy == true)
        {
            pause_panel.SetActive(false);
            Time.timeScale = 1;
            AudioListener.volume = 0.15f;
        }
    }

	public void next_pressed_button()
	{
		next_pressed = true;
		// timeScale carries over into the next scene, so it is reset here in case the game was
		// paused.
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}

	public void quit()
	{
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}

	public void restart()
	{
		Time.timeScale = 1;
		// Reloads the current scene by its build index, so Start runs again and the countdown
		// restarts.
		Application.LoadLevel (Application.loadedLevel);
	}

	IEnumerator startplay()
	{
		// Waits use scaled time, so the cues show at 0.5 s, 1.5 s, 2.5 s and 3.5 s, when control
		// is given, and all four hide at 4.5 s. A pause during the countdown stretches it.
		yield return new WaitForSeconds (0.5f);
		one.SetActive (true);
		yield return new WaitForSeconds (1f);
		two.SetActive (true);
		yield return new WaitForSeconds (1f);
		three.SetActive (true);
		yield return new WaitForSeconds (1f);
		go.SetActive (true);
		player_bike [player_bike_selected].GetComponent<BikeControl>().activeControl = true;
		yield return new WaitForSeconds (1f);
		one.SetActive (false);
		two.SetActive (false);
		three.SetActive (false);
		go.SetActive (false);
	}

}
