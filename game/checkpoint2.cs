using UnityEngine;

public class checkpoint2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
    void OnTriggerEnter(Collider collide)
    {
        if (collide.gameObject.tag == "Player")
        {
            // Only Player-tagged colliders set the flag; nothing here clears it.
            mylapcount.wait_for_lap = true;
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
