/*
 * Follows three dice. Each frame it takes the axis-aligned bounding box of their world positions,
 * moves this object to the box center and stores the box size in disDice. Awake records the
 * starting position in DefPos; DefPos and pos are not read here.
 */
using UnityEngine;

[System.Serializable]
public class CenterBox : MonoBehaviour {

	public Vector3 DefPos;
	public Transform dice01;
	public Transform dice02;
	public Transform dice03;
	
	public Vector3 centerPos = new Vector3(0,0,0);
	public Vector3 disDice = new Vector3(0,0,0);
	
	private Vector3 maxPos = new Vector3(-100,-100,-100);
	private Vector3 minPos = new Vector3(100,100,100);
	
	public Vector3 pos;

	public void Update ()
	{
		// Reset each frame so the box covers only current positions; coordinates are assumed to
		// lie within ±100.
		maxPos = new Vector3(-100,-100,-100);
		minPos = new Vector3(100,100,100);
		
		maxPos.x = Mathf.Max(maxPos.x,dice01.transform.position.x);
		maxPos.x = Mathf.Max(maxPos.x,dice02.transform.position.x);
		maxPos.x = Mathf.Max(maxPos.x,dice03.transform.position.x);
		
		maxPos.y = Mathf.Max(maxPos.y,dice01.transform.position.y);
		maxPos.y = Mathf.Max(maxPos.y,dice02.transform.position.y);
		maxPos.y = Mathf.Max(maxPos.y,dice03.transform.position.y);
		
		maxPos.z = Mathf.Max(maxPos.z,dice01.transform.position.z);
		maxPos.z = Mathf.Max(maxPos.z,dice02.transform.position.z);
		maxPos.z = Mathf.Max(maxPos.z,dice03.transform.position.z);
		
		minPos.x = Mathf.Min(minPos.x,dice01.transform.position.x);
		minPos.x = Mathf.Min(minPos.x,dice02.transform.position.x);
		minPos.x = Mathf.Min(minPos.x,dice03.transform.position.x);
		
		minPos.y = Mathf.Min(minPos.y,dice01.transform.position.y);
		minPos.y = Mathf.Min(minPos.y,dice02.transform.position.y);
		minPos.y = Mathf.Min(minPos.y,dice03.transform.position.y);
		
		minPos.z = Mathf.Min(minPos.z,dice01.transform.position.z);
		minPos.z = Mathf.Min(minPos.z,dice02.transform.position.z);
		minPos.z = Mathf.Min(minPos.z,dice03.transform.position.z);
		
		// Example: dice at x = 1, 3 and 7 give a center x of 4 and a disDice.x of 6.
		centerPos = (maxPos+minPos)/2;
		
		transform.position = centerPos;
		disDice = maxPos-minPos;
	}

	public void Awake()
	{
		DefPos = transform.position;
	}
}
