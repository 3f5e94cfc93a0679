/*
 * Each frame sets the x scale to the y scale times screen height over width times hiritsu; at 1920
 * by 1080 with both at 1, x becomes 0.5625.
 */
using System;

[Serializable]
public class TextSizeScript : UnityEngine.MonoBehaviour
{
	public float hiritsu;

	public TextSizeScript()
	{
		hiritsu = 1;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		float screenWidth = UnityEngine.Screen.width;
		float screenHeight = UnityEngine.Screen.height;
		float scaledHeight = (screenHeight * transform.localScale.y);
		float siz = ((scaledHeight / screenWidth) * hiritsu);
		UnityEngine.Vector3 scl = transform.localScale;
		scl.x = siz;
		transform.localScale = scl;
	}

}
