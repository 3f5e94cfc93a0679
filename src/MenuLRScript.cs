/*
 * Draws one side slot of a carousel menu: each frame it picks the entry next to the selected index
 * in MenuTextureScript, wraps it into range and shows that entry's texture.
 */
using UnityEngine;

public class MenuLRScript : MonoBehaviour {

	public int plus = 1;

	public GameObject menuTextureObj;
	public MenuTextureScript menuTextureSC;

	public int myNum;

	public bool left;

	// Use this for initialization
	void Start () {
		Rect inset = guiTexture.pixelInset;
		// Sizes this slot at half the width and height of the main menu texture's inset.
		inset.width = menuTextureObj.guiTexture.pixelInset.width*0.5f;
		inset.height = menuTextureObj.guiTexture.pixelInset.height*0.5f;
		guiTexture.pixelInset = inset;
	}
	
	// Update is called once per frame
	void Update () {

	if(left) myNum = menuTextureSC.num - plus;
			else myNum = menuTextureSC.num + plus;
			// Handles offsets of up to two past either end. For example, with a length of 6, num 0
			// and plus 2 on the left side, -2 becomes 4.
			if(myNum == -1) myNum = (menuTextureSC.menuLength[menuTextureSC.iconType] - 1);
			if(myNum == -2) myNum = (menuTextureSC.menuLength[menuTextureSC.iconType] - 2);
			if(myNum == menuTextureSC.menuLength[menuTextureSC.iconType]) myNum = 0;
			if(myNum == (menuTextureSC.menuLength[menuTextureSC.iconType]+1)) myNum = 1;
			guiTexture.texture = menuTextureSC.iconTex[menuTextureSC.iconType,myNum];

		// For type 1 the slot also takes that entry's RGB from colorList and keeps its own alpha.
		if(menuTextureSC.iconType == 1){
			Color myColor = guiTexture.color;
			myColor.r = menuTextureSC.colorList[myNum].r;
			myColor.g = menuTextureSC.colorList[myNum].g;
			myColor.b = menuTextureSC.colorList[myNum].b;
			guiTexture.color = myColor;
			}

	} //update
} //class
