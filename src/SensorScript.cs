/*
 * Each frame reads touch count, mouse position and the accelerometer, turns the acceleration into
 * target angles, and turns obj02 one degree per frame on x and z toward them. It also spawns a
 * copy of obj at this object's position on the a key, or while exactly one touch is down. Update
 * writes the shared fields and OnGUI prints them as labels.
 */
using System;

[Serializable]
public class SensorScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform obj;
	public UnityEngine.Transform obj02;
	public object tCount;
	public UnityEngine.Vector3 mPos;
	object bullit;
	UnityEngine.Vector3 acc;
	UnityEngine.Vector3 rot;
	UnityEngine.Vector3 objRot;

	public virtual void Update()
	{
		tCount = UnityEngine.Input.touchCount;
		mPos = UnityEngine.Input.mousePosition;
		acc = UnityEngine.Input.acceleration;
		// Scales each axis by 90, so a reading of 1 gives a 90 degree target and 0.5 gives 45.
		rot.x = (90 * acc.x);
		rot.y = (90 * acc.y);
		rot.z = (90 * acc.z);
		objRot.x = obj02.transform.eulerAngles.x;
		objRot.y = obj02.transform.eulerAngles.y;
		objRot.z = obj02.transform.eulerAngles.z;
		// Euler angles come back from 0 to 360; values above 180 are shifted down, so 350 becomes
		// -10 and can be compared with the signed targets.
		if (!(objRot.x <= 180))
		{
			objRot.x = (objRot.x - 360);
		}
		if (!(objRot.x >= -180))
		{
			objRot.x = (objRot.x + 360);
		}
		if (!(objRot.z <= 180))
		{
			objRot.z = (objRot.z - 360);
		}
		if (!(objRot.z >= -180))
		{
			objRot.z = (objRot.z + 360);
		}
		if (UnityEngine.Input.GetKeyDown("a"))
		{
			bullit = (UnityEngine.Object.Instantiate(obj, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform);
		}
		// Spawns every frame for as long as exactly one touch is held; bullit keeps only the
		// latest instance.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tCount, 1))
		{
			bullit = (UnityEngine.Object.Instantiate(obj, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform);
		}
		if (!(objRot.x >= rot.x))
		{
			obj02.transform.Rotate(1, 0, 0);
		}
		if (!(objRot.x <= rot.x))
		{
			obj02.transform.Rotate(-1, 0, 0);
		}
		// The z rotation is steered by rot.y, the accelerometer's y axis; when both checks fail,
		// the angle equals the target and nothing turns.
		if (!(objRot.z >= rot.y))
		{
			obj02.transform.Rotate(0, 0, 1);
		}
		if (!(objRot.z <= rot.y))
		{
			obj02.transform.Rotate(0, 0, -1);
		}
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, 100, 100), "touchCount:");
		// Adding the value to an empty string turns it into label text.
		UnityEngine.GUI.Label(new UnityEngine.Rect(100, 0, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, tCount));
		UnityEngine.GUI.Label(new UnityEngine.Rect(0, 30, 100, 100), "mousePosition:");
		UnityEngine.GUI.Label(new UnityEngine.Rect(100, 30, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, mPos.x));
		UnityEngine.GUI.Label(new UnityEngine.Rect(200, 30, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, mPos.y));
		UnityEngine.GUI.Label(new UnityEngine.Rect(300, 30, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, mPos.z));
		UnityEngine.GUI.Label(new UnityEngine.Rect(0, 50, 100, 100), "acceleration: ");
		UnityEngine.GUI.Label(new UnityEngine.Rect(100, 50, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, acc.x));
		UnityEngine.GUI.Label(new UnityEngine.Rect(200, 50, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, acc.y));
		UnityEngine.GUI.Label(new UnityEngine.Rect(300, 50, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, acc.z));
		UnityEngine.GUI.Label(new UnityEngine.Rect(0, 70, 100, 100), "angle: ");
		UnityEngine.GUI.Label(new UnityEngine.Rect(100, 70, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, rot.x));
		UnityEngine.GUI.Label(new UnityEngine.Rect(200, 70, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, rot.y));
		UnityEngine.GUI.Label(new UnityEngine.Rect(300, 70, 100, 100), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, rot.z));
	}

}
