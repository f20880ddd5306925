using UnityEngine;
using System.Collections;
using System.Collections.Generic;


using UnityEngine.UI;

public class disable_button : MonoBehaviour {
	public float downTime = 0.0f;
	public float upTime;
	public float pressTime;
	public float countDown = 3f;
	public bool ready = false;
	public Button nos;

	// Update is called once per frame
	void Update () {

		// Holding Space for countDown seconds (3 by default) disables the boost button.
		if(Input.GetKeyDown(KeyCode.Space) && !ready)
		{
			downTime = Time.time;

			pressTime = downTime+countDown;

			ready = true;

		}

		if(Input.GetKeyUp(KeyCode.Space))
		{
			ready = false;
		}

		// pressTime is only meaningful while ready is true; releasing Space early cancels the
		// lockout.
		if(Time.time >= pressTime && ready)
		{
			ready = false;
			nos.interactable=false;
			// The button is re-enabled about 3 seconds after it was disabled.
			StartCoroutine (wait_for_nos());
		}
	}
	IEnumerator wait_for_nos(){
		yield return new WaitForSeconds (3f);
		nos.interactable = true;
	}
}
