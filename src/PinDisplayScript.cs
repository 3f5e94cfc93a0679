/*
 * Shows a die pip face for displayValue 1–6 in a tint chosen by colorNo, and hides the texture
 * when the value is 0.
 */
using UnityEngine;

public class PinDisplayScript : MonoBehaviour {

	public int displayValue;

	public int colorNo;
	//素材画像 1-6ピン
	public Texture2D[] DicePinTex = new Texture2D[6];


	// Update is called once per frame
	void Update () {
		//ピン表示
		if(displayValue != 0){
			//色決め
			if(colorNo == 0 || colorNo == 4)			guiTexture.color = new Vector4(0.2f,0.2f,0.2f,0.5f);
			else 										guiTexture.color = new Vector4(1.0f,1.0f,1.0f,0.5f);
			// Overrides the tint for colorNo 0 when the value is 1.
			if(colorNo == 0 && displayValue == 1)		guiTexture.color = new Vector4(0.7f,0.0f,0.0f,0.5f);
			//画像決め
			guiTexture.texture = DicePinTex[displayValue - 1];
			//表示
			guiTexture.enabled = true;
		
		}else{
			if(guiTexture.enabled == true)
			guiTexture.enabled = false;
		}


	}
}
