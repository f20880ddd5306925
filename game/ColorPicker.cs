/*
 * Samples a grid of colors from a palette texture, keeps a clamped selected index and previews
 * that color on a UI image. The selected color can then be put on a sprite, or on the shared
 * static GameObject as a texture offset, with the index saved to PlayerPrefs. OnEnable builds the
 * arrays, so it must run before ChangeColor or either apply method.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPicker : MonoBehaviour {
	
	/// <summary>
	/// Static copy of the grid offsets, filled with the same values as colorOffsets so that other
	/// classes can read them.
	/// </summary>
	public static Vector2[] coloroffsets_pass;
       public static GameObject go;
       public int COUNT_COLOR;
	public Texture2D colorsPalette;
	
	public int numRows;
	public int numCols;
	public int textureSize;
	
	private Color32[] allColors;
	private int totalNumColors;
	
	private Color32 selectedColor;
	public Image selectedColorImage;
	
	private  int count;
	
	private Vector2[] colorOffsets;
	
	void OnEnable(){
		count = 0;
		if(allColors == null){
			CreateColorsArray();
		}
		// The selection restarts at the first color on every enable, while the sampled colors are
		// built only once.
		selectedColorImage.color = allColors[0];
	}
	
	private Color32 SamplePaletteTexture(float xOffset, float yOffset){
		
		// For example, with textureSize 512 an offset of 0.25 reads pixel 128 - 5 = 123.
		return colorsPalette.GetPixel((int)(xOffset * textureSize)-5, (int)(yOffset * textureSize)-5);

	}
	
	private void CreateColorsArray(){
		
		totalNumColors = numRows * numCols;
		allColors = new Color32[totalNumColors];
		colorOffsets = new Vector2[totalNumColors];

            coloroffsets_pass = new Vector2[totalNumColors];

            int count = 0;
		
		for(int i = 0 ; i < numRows ; i++){
			for(int j = 0 ; j < numCols ; j++){
				
				// Colors are sampled at the far edge of each cell, while the offsets stored below
				// use the near edge, i / numRows.
				allColors[count] = SamplePaletteTexture((i + 1.0f) / numRows, (j + 1.0f) / numCols);
				colorOffsets[count] = new Vector2((float)i / numRows, (float)j / numCols);

                    coloroffsets_pass[count] = new Vector2((float)i / numRows, (float)j / numCols);


                    count++;
				
			}
		}
		
	}
	
	public void ChangeColor(int num){

		// The index is clamped to the range 0 to totalNumColors - 1, so a count of 3 with num -5
		// gives 0.
		count += num;


		if(count < 0)
				count = 0;
		
		if(count > totalNumColors - 1)
			count = totalNumColors - 1;



		selectedColorImage.color = allColors[count];


		
	}
	public void ApplyColorToSprite(Image image){
		image.color = allColors[count];
	}
	
	public void ApplyColorToGameObject(){


            go.GetComponent<MeshRenderer>().material.mainTextureOffset = colorOffsets[count];

            // The index is stored under "colorcar" so that the chosen color can be looked up
            // later.
            PlayerPrefs.SetInt("colorcar", count);
		
	}

       public void change_color_pallete_forward()
       {
		
		// COUNT_COLOR grows to at most 5.
		if(COUNT_COLOR < 5)
		COUNT_COLOR = COUNT_COLOR + 1;
                
       }

       public void change_color_pallete_back()
       {

		if(COUNT_COLOR != 0)
		COUNT_COLOR = COUNT_COLOR - 1;

	}

}
