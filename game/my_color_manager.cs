/*
 * Reads six saved integer choices from PlayerPrefs and applies one of them as a texture to one car
 * object's first child mesh. The static field go picks the slot. Start uses ChosenColor[go] to
 * choose one of textures[0..8] and assigns it to the material of car_intl[go]'s first child. Awake
 * sets go to 0 before Start reads it, so any other slot must be written to go between those two
 * callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class my_color_manager : MonoBehaviour {
		/// <summary>
		/// Six texture indices, one per car slot, filled in Start. Index i holds the value saved
		/// under key ChosenColorfor(i+1). A value only takes effect if it is in 0..8.
		/// </summary>
		public int[] ChosenColor;
	/// <summary>
	/// Static, so every instance shares this one value, and each Awake resets it. Start's switch
	/// only handles 0..5.
	/// </summary>
	public static int go;
	/// <summary>
	/// Indexed by go, so it needs at least go+1 entries. The entry that is used must have a child
	/// at index 0 with a MeshRenderer; otherwise GetChild or the renderer access fails in Start.
	/// </summary>
	public GameObject[] car_intl;
    /// <summary>
    /// Indexed by the saved choice. Choices up to 8 are handled, so all nine entries must exist for
    /// every choice to work.
    /// </summary>
    public Texture[] textures;


	/// <summary>
	/// Unity calls Awake before Start, so the switch in Start sees 0 here unless go is changed in
	/// between.
	/// </summary>
	public void Awake () {
		go = 0;
		
	}
	// Use this for initialization
	void Start () {
		// A new array is made on every Start, so values from an earlier run of this component are
		// discarded.
		ChosenColor = new int[6];
		// PlayerPrefs.GetInt returns 0 for a missing key, so a slot that was never saved selects
		// textures[0].
		ChosenColor[0] = PlayerPrefs.GetInt ("ChosenColorfor1");
		ChosenColor[1] = PlayerPrefs.GetInt ("ChosenColorfor2");
		ChosenColor[2] = PlayerPrefs.GetInt ("ChosenColorfor3");
		ChosenColor[3] = PlayerPrefs.GetInt ("ChosenColorfor4");
		ChosenColor[4] = PlayerPrefs.GetInt ("ChosenColorfor5");
		ChosenColor[5] = PlayerPrefs.GetInt ("ChosenColorfor6");

		// Worked example: go is 2 and ChosenColorfor3 holds 4. Then ChosenColor[2] is 4, and
		// car_intl[2]'s first child gets textures[4]. There is no default case, so a go outside
		// 0..5 changes nothing.
		switch (go) {
		case 0:
			// The ifs in each case test one value against distinct constants, so at most one
			// assignment runs. A value outside 0..8, such as 9 or -1, matches none and leaves the
			// current texture in place.
			if(ChosenColor[0]==0){
				// Writing through sharedMaterial changes the material object itself. Every
				// renderer that uses that same material shows the new texture, not only this car.
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[0];
				
			}
			if(ChosenColor[0]==1){
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[1];
				
				
			}
			if(ChosenColor[0]==2){
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[2];
				
				
			}
			if(ChosenColor[0]==3){
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[3];
				
			}
			
			if(ChosenColor[0]==4){
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[4];
				
			}
			if(ChosenColor[0]==5){
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[5];
				
			}
			if(ChosenColor[0]==6){
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[6];
				
			}
			if(ChosenColor[0]==7){
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[7];
				
			}
			if(ChosenColor[0]==8){
				car_intl[0].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[8];
				
			}

			break;

		// Same pattern as case 0, for slot 1: value from key ChosenColorfor2, target car_intl[1].
		case 1:
			if(ChosenColor[1]==0){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[0];
				

			}
			if(ChosenColor[1]==1){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[1];
				
			}
			if(ChosenColor[1]==2){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[2];
				
			}
			if(ChosenColor[1]==3){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[3];
				
			}
			
			if(ChosenColor[1]==4){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[4];
				
			}
			if(ChosenColor[1]==5){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[5];
				
			}
			if(ChosenColor[1]==6){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[6];
				
			}
			if(ChosenColor[1]==7){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[7];
				
			}
			if(ChosenColor[1]==8){
				car_intl[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[8];
				
			}
			
			break;

		// Slot 2: value from key ChosenColorfor3, applied to car_intl[2]'s first child.
		case 2:
			if(ChosenColor[2]==0){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[0];
				
				
			}
			if(ChosenColor[2]==1){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[1];
				
				
			}
			if(ChosenColor[2]==2){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[2];
				
				
			}
			if(ChosenColor[2]==3){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[3];
				
			}
			
			if(ChosenColor[2]==4){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[4];
				
			}
			if(ChosenColor[2]==5){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[5];
				
			}
			if(ChosenColor[2]==6){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[6];
				
			}
			if(ChosenColor[2]==7){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[7];
				
			}
			if(ChosenColor[2]==8){
				car_intl[2].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[8];
				
			}
			break;

		// Slot 3: value from key ChosenColorfor4, applied to car_intl[3]'s first child.
		case 3:
			if(ChosenColor[3]==0){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[0];
				
			}
			if(ChosenColor[3]==1){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[1];
				
				
			}
			if(ChosenColor[3]==2){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[2];
				
			}
			if(ChosenColor[3]==3){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[3];
				
			}
			
			if(ChosenColor[3]==4){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[4];
				
			}
			if(ChosenColor[3]==5){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[5];
			}
			if(ChosenColor[3]==6){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[6];
				
			}
			if(ChosenColor[3]==7){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[7];
				
			}
			if(ChosenColor[3]==8){
				car_intl[3].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[8];
				
			}
			break;

		// Slot 4: value from key ChosenColorfor5, applied to car_intl[4]'s first child.
		case 4:
			if(ChosenColor[4]==0){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[0];
				
			}
			if(ChosenColor[4]==1){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[1];
				
				
			}
			if(ChosenColor[4]==2){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[2];
				
			}
			if(ChosenColor[4]==3){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[3];
				
			}
			
			if(ChosenColor[4]==4){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[4];
				
			}
			if(ChosenColor[4]==5){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[5];
				
			}
			if(ChosenColor[4]==6){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[6];
				
			}
			if(ChosenColor[4]==7){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[7];
				
			}
			if(ChosenColor[4]==8){
				car_intl[4].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[8];
				
			}

			break;

		// Last handled slot: value from key ChosenColorfor6, target car_intl[5]. This needs
		// car_intl to have six entries.
		case 5:
			if(ChosenColor[5]==0){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[0];
				
				
			}
			if(ChosenColor[5]==1){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[1];
				
				
			}
			if(ChosenColor[5]==2){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[2];
				
				
			}
			if(ChosenColor[5]==3){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[3];
				
				
			}
			
			if(ChosenColor[5]==4){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[4];

				
			}
			if(ChosenColor[5]==5){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[5];
				
				
			}
			if(ChosenColor[5]==6){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[6];
				
				
			}
			if(ChosenColor[5]==7){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[7];
				
				
			}
			if(ChosenColor[5]==8){
				car_intl[5].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.mainTexture=textures[8];
				
				
			}
			// After any case, Start ends and the texture is not reapplied later, because Update is
			// empty. A change to the saved value only shows after Start runs again on a new
			// instance.
			break;

		}		


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
