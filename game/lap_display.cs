/*
 * Shows mylapcount.lapcount on a TextMesh, updated every frame.
 */
using UnityEngine;

public class lap_display : MonoBehaviour {
	public TextMesh text_lap;
	void Update () {
		text_lap.GetComponent<TextMesh> ().text = "" + mylapcount.lapcount;
	}
}
