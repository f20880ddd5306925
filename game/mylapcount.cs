using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts laps on the finish line's trigger. The level managers, checkpoint2 and lap_display read
/// and write these statics; they are reset when each race scene wakes.
/// </summary>
public class mylapcount : MonoBehaviour {
	/// <summary>
	/// The lap being ridden, so lapcount - 1 is the laps done.
	/// </summary>
	public static int lapcount;
	/// <summary>
	/// Set by checkpoint2; a finish crossing counts a lap only while it is set.
	/// </summary>
	public static bool wait_for_lap;
	public static bool player_completed;
	/// <summary>
	/// Opponents that finished before the player: 0 is first place.
	/// </summary>
	public static int count_enemies;
	private Dictionary<GameObject, int> enemy_laps = new Dictionary<GameObject, int> ();

	void Awake () {
		lapcount = 1;
		wait_for_lap = false;
		player_completed = false;
		count_enemies = 0;
	}
	void OnTriggerEnter(Collider collide)
	{
		if (collide.gameObject.tag == "Player" && wait_for_lap)
		{
			lapcount++;
			wait_for_lap = false;
			if (lapcount - 1 >= PlayerPrefs.GetInt ("number_of_laps"))
			{
				player_completed = true;
			}
		}
		if (collide.gameObject.tag == "enemy" && !player_completed)
		{
			int laps;
			enemy_laps.TryGetValue (collide.gameObject, out laps);
			enemy_laps [collide.gameObject] = laps + 1;
			// Each opponent is counted once, when its crossings reach its saved laps.
			if (laps + 1 == PlayerPrefs.GetInt ("laps_enemies"))
			{
				count_enemies++;
			}
		}
	}
}
