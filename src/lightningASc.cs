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
		var g_4 = true;
		// Only x and z follow pos; the effect keeps its own height.
		if (diceChase == g_4)
		{
			float lpX = pos.transform.position.x;
			UnityEngine.Vector3 pos_6 = transform.position;
			float pos_8;
			float pos_7;
			pos_6.x = (pos_7 = (pos_8 = lpX));
			UnityEngine.Vector3 pos_9;
			transform.position = (pos_9 = pos_6);
			float lpZ = pos.transform.position.z;
			UnityEngine.Vector3 pos_10 = transform.position;
			float pos_12;
			float pos_11;
			pos_10.z = (pos_11 = (pos_12 = lpZ));
			UnityEngine.Vector3 pos_13;
			transform.position = (pos_13 = pos_10);
		}
		if (aniOn)
		{
			lightningAni();
		}
	}

	/// <summary>
	/// Advances the texture one step per call, tex00 to tex01 to tex02 and back, so the cycle runs
	/// at frame rate. A texture that is none of the three is left unchanged, which stops the cycle.
	/// </summary>
	public virtual void lightningAni()
	{
		UnityEngine.Texture matTex = renderer.material.GetTexture("_MainTex");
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
