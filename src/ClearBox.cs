/*
 * Counts consecutive frames of accelerometer tilt. Once z stays above 0.5 for more than five
 * frames while the die is above y=10, this collider becomes a trigger for two seconds so objects
 * can pass through it. OnGUI draws the counters and state on screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ClearBox : MonoBehaviour {

	public Transform dice;
	
	public int upside;
	public int downside;
	public bool sw;

	public void Update ()
	{
	
		Vector3 acce = Input.acceleration;	
		// upside stops at 10; a reading of exactly ±0.5 matches neither branch, so both counters
		// keep their value.
		if( acce.z < -0.5f )
		{
			if( upside < 10 )
				upside++;
		}
		if( acce.z > -0.5f )
		{
			if( upside != 0 )
			{
				upside = 0;
			}
		}
	
	
		if( acce.z > 0.5f )
		{
			downside++;
		}
		if( acce.z < 0.5f )
		{	
			if( downside != 0 )
			{
				downside = 0;
			}
		}
		
		
		if( downside > 5 )
		{
			if( dice.transform.position.y > 10 )
			{
				// Runs every frame while the condition holds, so several coroutines can overlap.
				StartCoroutine(TriggerOff());
			}
		}
	}
	
	public void OnGUI()
	{
		GUI.Label( new Rect(0, 200, 100, 100), "upside=:");
		GUI.Label( new Rect(100, 200, 100, 100), string.Empty + upside);
		GUI.Label( new Rect(0, 220, 100, 100), "downside=:");
		GUI.Label( new Rect(100, 220, 100, 100), string.Empty + downside);
		GUI.Label( new Rect(0, 240, 100, 100), "Trigger=:");
		GUI.Label( new Rect(100, 240, 100, 100), string.Empty + collider.isTrigger);
		GUI.Label( new Rect(0, 260, 100, 100), "dice.transform.position.y=:");
		GUI.Label( new Rect(100, 260, 100, 100), string.Empty + dice.transform.position.y);
	}
	
	public IEnumerator TriggerOff()
	{
		collider.isTrigger = true;
		yield return new WaitForSeconds(2);
		collider.isTrigger = false;
	}
}
