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
		float disp = (float)(UnityEngine.Screen.width);
		float nmh = (float)(UnityEngine.Screen.height);
		// Width is set to height times current y scale over screen width, times hiritsu; on
		// 1920x1080 with y scale 1 and hiritsu 1, x becomes 0.5625.
		float mh = (nmh * transform.localScale.y);
		float siz = ((mh / disp) * hiritsu);
		UnityEngine.Vector3 scl = transform.localScale;
		float scl_2;
		scl.x = (scl_2 = siz);
		UnityEngine.Vector3 scl_3;
		transform.localScale = (scl_3 = scl);
	}

}
