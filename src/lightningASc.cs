/*
 * While diceChase is set, each frame copies the x and z of pos onto this object and leaves y
 * alone. While aniOn is set, the material's main texture steps through tex00, tex01, tex02 and
 * back, one step per frame.
 */
using System;

[Serializable]
public class lightningASc : UnityEngine.MonoBehaviour
{
	public bool diceChase;
	public UnityEngine.Texture2D tex00;
	public UnityEngine.Texture2D tex01;
	public UnityEngine.Texture2D tex02;
	public bool aniOn;
	public UnityEngine.Transform pos;

	public lightningASc()
	{
		diceChase = true;
	}

	public virtual void Update()
	{
		if (diceChase)
		{
			float lpX = pos.transform.position.x;
			UnityEngine.Vector3 myPos = transform.position;
			myPos.x = lpX;
			transform.position = myPos;
			float lpZ = pos.transform.position.z;
			myPos = transform.position;
			myPos.z = lpZ;
			transform.position = myPos;
		}
		if (aniOn)
		{
			lightningAni();
		}
	}

	public virtual void lightningAni()
	{
		UnityEngine.Texture matTex = renderer.material.GetTexture("_MainTex");
		// If the current texture is none of the three, nothing changes, so the cycle only runs
		// from one of them.
		if (matTex == tex00)
		{
			renderer.material.SetTexture("_MainTex", tex01);
		}
		else
		{
			if (matTex == tex01)
			{
				renderer.material.SetTexture("_MainTex", tex02);
			}
			else
			{
				if (matTex == tex02)
				{
					renderer.material.SetTexture("_MainTex", tex00);
				}
			}
		}
	}

}
