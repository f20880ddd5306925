/*
 * At start, sets the background Image to imgs[0] or imgs[1] at random, since the integer Range
 * excludes 2.
 */
using UnityEngine;

using UnityEngine.UI;
using System;

public class loading : MonoBehaviour {
	public GameObject BG;
	public Sprite[] imgs;
	public int a=0;
	void Start(){
		a = UnityEngine.Random.Range (0, 2);

		BG.GetComponent<Image> ().sprite = imgs[a];

	}
	void Update(){
	}
}
