/*
 * Lets the player pick a vehicle paint texture from a row of on-screen buttons and keeps the
 * choice across sessions. Start reads the stored index from PlayerPrefs under "ChosenColor" and
 * reapplies it. Each OnGUI button applies its index and writes it back to the same key. Both paths
 * go through ChangeTexture, which swaps the main texture on vehicle01's shared material.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class VehicleGraphicsManager : MonoBehaviour
{
	/// <summary>
	/// Set only in Start from the stored preference; button presses in OnGUI leave it unchanged.
	/// </summary>
	public int ChosenColor;

	public int savedDecal;

	public Renderer vehicle01;

	public Texture2D[] textures;

	public Texture btnTextureGreen;

	public Texture btnTextureBlue;

	public Texture btnTextureRed;

	public Texture btnTextureYellow;

	public Texture btnTextureHotPink;

	public Texture btnTexturePurple;

	public Texture btnTextureGray;

	public Texture btnTextureTeal;

	public Texture btnTextureWhite;

	public virtual void Start()
	{
		// GetInt returns 0 for a missing key, so a first run applies texture 0; stored values
		// outside 0 to 8 match no branch and leave the material as it is.
		ChosenColor = PlayerPrefs.GetInt("ChosenColor");
		if (ChosenColor == 0)
		{
			ChangeTexture(0);
		}
		if (ChosenColor == 1)
		{
			ChangeTexture(1);
		}
		if (ChosenColor == 2)
		{
			ChangeTexture(2);
		}
		if (ChosenColor == 3)
		{
			ChangeTexture(3);
		}
		if (ChosenColor == 4)
		{
			ChangeTexture(4);
		}
		if (ChosenColor == 5)
		{
			ChangeTexture(5);
		}
		if (ChosenColor == 6)
		{
			ChangeTexture(6);
		}
		if (ChosenColor == 7)
		{
			ChangeTexture(7);
		}
		if (ChosenColor == 8)
		{
			ChangeTexture(8);
		}
	}

	public virtual void OnGUI()
	{
		// Buttons are 64 pixels wide, spaced every 80 pixels along y 40, so the ninth starts at x
		// 650; the textures array must follow these indices.
		if (GUI.Button(new Rect(10f, 40f, 64f, 32f), btnTextureBlue))
		{
			ChangeTexture(0);
			PlayerPrefs.SetInt("ChosenColor", 0);
			Debug.Log("ChosenColor = Blue");
		}
		if (GUI.Button(new Rect(90f, 40f, 64f, 32f), btnTextureRed))
		{
			ChangeTexture(1);
			PlayerPrefs.SetInt("ChosenColor", 1);
			Debug.Log("ChosenColor = Red");
		}
		if (GUI.Button(new Rect(170f, 40f, 64f, 32f), btnTextureGreen))
		{
			ChangeTexture(2);
			PlayerPrefs.SetInt("ChosenColor", 2);
			Debug.Log("ChosenColor = Green");
		}
		if (GUI.Button(new Rect(250f, 40f, 64f, 32f), btnTextureYellow))
		{
			ChangeTexture(3);
			PlayerPrefs.SetInt("ChosenColor", 3);
			Debug.Log("ChosenColor = Yellow");
		}
		if (GUI.Button(new Rect(330f, 40f, 64f, 32f), btnTexturePurple))
		{
			ChangeTexture(4);
			PlayerPrefs.SetInt("ChosenColor", 4);
			Debug.Log("ChosenColor = Purple");
		}
		if (GUI.Button(new Rect(410f, 40f, 64f, 32f), btnTextureTeal))
		{
			ChangeTexture(5);
			PlayerPrefs.SetInt("ChosenColor", 5);
			Debug.Log("ChosenColor = Teal");
		}
		if (GUI.Button(new Rect(490f, 40f, 64f, 32f), btnTextureGray))
		{
			ChangeTexture(6);
			PlayerPrefs.SetInt("ChosenColor", 6);
			Debug.Log("ChosenColor = Gray");
		}
		if (GUI.Button(new Rect(570f, 40f, 64f, 32f), btnTextureWhite))
		{
			ChangeTexture(7);
			PlayerPrefs.SetInt("ChosenColor", 7);
			Debug.Log("ChosenColor = White");
		}
		if (GUI.Button(new Rect(650f, 40f, 64f, 32f), btnTextureHotPink))
		{
			ChangeTexture(8);
			PlayerPrefs.SetInt("ChosenColor", 8);
			Debug.Log("ChosenColor = Hot Pink");
		}
	}

	public virtual void ChangeTexture(int index)
	{
		if (index >= textures.Length)
		{
			return;
		}
		// Assigning to sharedMaterial changes the material itself, so every renderer using it
		// shows the new texture.
		vehicle01.GetComponent<Renderer>().sharedMaterial.mainTexture = textures[index];
	}

	public virtual void Main()
	{
	}
}
