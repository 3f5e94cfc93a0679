using UnityEngine;

/// <summary>
/// Settings of the object named MasterObject, which the menus write, and the dice of the scene;
/// startPostion sets the dice up after every change.
/// </summary>
[System.Serializable]
public class MasterScript : MonoBehaviour {

	public int		totalDice = 1;		// 1-50
	public int		diceHeight = 10;	// 10-100
	public int		kindNum;
	public int		diceColor;
	public int		BG;
	public bool		soundSW = true;

	public Transform[]	useDice = new Transform[50];

	public void Start()
	{
		startPostion();
	}

	public void Update()
	{
		// A tap below the menu strip throws the held dice, and once thrown sets them up again.
		if( Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(0).position.y < Screen.height - 200 )
		{
			if( useDice[0].GetComponent<DiceControl>().downStart )
				startPostion();
			else
				for( int i=0; i<totalDice; ++i )
					useDice[i].GetComponent<DiceControl>().downStart = true;
		}
	}

	public void startPostion()
	{
		for( int i=0; i<useDice.Length; ++i )
		{
			useDice[i].gameObject.SetActive( i < totalDice );
			if( i >= totalDice )
				continue;

			DiceControl dice = useDice[i].GetComponent<DiceControl>();
			// Ten dice a row, two apart.
			dice.firstPos = new Vector3( (i%10)*2 - 9, diceHeight, (i/10)*2 - 4 );
			dice.transform.position = dice.firstPos;
			dice.ColorNo = diceColor;
			dice.prepare = true;
			dice.downStart = false;
			dice.rigidbody.useGravity = false;
			dice.collider.isTrigger = true;
		}
	}
}
