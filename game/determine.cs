/*
 * Sets the static check_for_loose to true when an object tagged "myplayer" enters this trigger.
 */
using UnityEngine;

public class determine : MonoBehaviour {
	public static bool check_for_loose;
	void OnTriggerEnter(Collider collide){
		if (collide.tag == "myplayer") {
			Debug.Log ("check for loose set for  true ");
			check_for_loose = true;
		}
	}
}
