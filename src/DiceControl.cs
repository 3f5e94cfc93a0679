/*
 * Drives one die through a roll. While prepare is set, accelerometer tilt spins it in place.
 * Setting downStart from outside drops it under gravity. Every ten frames its pose is compared
 * with the last sample, and a still die sets stop and judgeSW so the value is read once from the
 * highest face marker. The material is reapplied from ColorNo every frame, and hitting an object
 * whose name starts with "Cup" plays a sound.
 */
using UnityEngine;

[System.Serializable]
public class DiceControl : MonoBehaviour {
	
	public 	bool		iOSMode;
	public	int			diceKind = 6;
	public 	int			ColorNo;
	public	bool		SoundOn=true;
	
	public	bool		prepare = true;
	public	bool		downStart;
	public  bool		stop;
	public	bool		judgeSW;		//止まったあとに数字検出するスイッチ
	
	public 	int			diceValue;		//サイコロの数字
	
	public 	Transform[]	tar = new Transform[6];
	
	private	bool		judge;
	
	public  Rect[]		texRect = new Rect[10];
	public 	Vector3  	firstPos;
	public 	Vector3  	acc;
	
    public 	Vector3 	beforeRot;		//前の座標を入れる変数
    public 	Vector3 	beforePos;		//前の座標を入れる変数
	public	int			stopCounter;
	
	public	bool		OnePlay	= false;
    	
	public  Material[]	DiceMaterials = new Material[10];
	public 	Texture2D[]	DiceTexture   = new Texture2D[10];
	public 	Texture2D	DiceTexture_Nor;
      
	public 	Vector3[]	ColorValue = new Vector3[10];
	
	
	public void Start()
	{
		// Only the first five material slots get their textures.
		for(int i=0; i<5; ++i)
		{
			DiceMaterials[i].SetTexture("_BumpMap", DiceTexture_Nor);
			DiceMaterials[i].SetTexture("_MainTex", DiceTexture[i]);
		}
	}
	
	public void Awake()
	{
		firstPos = transform.position;
		// Vector4 values convert to Vector3, dropping the fourth component; ColorValue is not read
		// here.
		ColorValue[0] = new Vector4(0.5f,0.5f,0.5f,0.5f);
		ColorValue[1] = new Vector4(0.5f,0.1f,0.1f,0.5f);
		ColorValue[2] = new Vector4(0.1f,0.1f,0.5f,0.5f);
		ColorValue[3] = new Vector4(0.2f,0.5f,0.2f,0.5f);
		ColorValue[4] = new Vector4(0.5f,0.5f,0.2f,0.5f);
	}


	public void Update ()
	{
		if( prepare )
		{
			// A stop left from an earlier roll resets the die to its start position with a fixed
			// spin about x.
			if( stop )
			{
				stop = false;
				this.transform.position = firstPos;
				rigidbody.isKinematic = false;
				
				rigidbody.velocity = new Vector3(0,0,0);
				rigidbody.angularVelocity = new Vector3(-50,0,0);
			}
			
			Vector3 acce = Input.acceleration;
			acc = acce;
			// Device axes are remapped, e.g. acceleration (0.2, -0.5) gives acc (-0.5, -0.2) and
			// torque (-500, 0, -200).
			acc.x = acce.y;
			acc.y = acce.x * -1;
			
			// A zero reading falls back to a fixed torque of -1000 on x.
			if( acc.x==0 && acc.y==0 )
				acc.x = -1;
			
			rigidbody.AddTorque( new Vector3(acc.x*1000, 0,  acc.y*1000) );
		}
		
		
		if( downStart )
		{
			if( prepare )
				prepare = false;
			
			// Runs only on the first downStart frame, turning gravity on and making the collider
			// solid.
			if( rigidbody.useGravity == false )
			{
				rigidbody.useGravity = true;
				collider.isTrigger = false;
			}
			
			Vector3 rot = this.transform.eulerAngles;
			Vector3 pos = this.transform.position;
			
          // Stillness means moving under 0.02 units and under 1° per axis over ten frames;
          // otherwise the new pose becomes the reference.
          if( stopCounter >= 10 )
          {
          	if( pos.x<beforePos.x+0.02f 	&&
          		pos.x>beforePos.x-0.02f 	&&
          		pos.y<beforePos.y+0.02f 	&&
          		pos.y>beforePos.y-0.02f 	&&
          		pos.z<beforePos.z+0.02f 	&&
          		pos.z>beforePos.z-0.02f 	&&
          		rot.x<beforeRot.x+1f 		&&
          		rot.x>beforeRot.x-1f 		&&
          		rot.y<beforeRot.y+1f 		&&
          		rot.y>beforeRot.y-1f 		&&
          		rot.z<beforeRot.z+1f 		&&
          		rot.z>beforeRot.z-1f )
          	{
          		stop = true;
          		judgeSW = true;
          	}
          	else
          	{
          		stop = false;
          		beforePos = pos;	//座標保存
          		beforeRot = rot;	
          	}
          	stopCounter = 0;
          }
          
          stopCounter++;
		}
		
		
		if( stop && judgeSW )
          {
          int i = 0;
	      	float maxValue = -100;
	      	// The marker with the greatest world y wins, and diceValue is its index + 1; a tie
	      	// goes to the later marker because the test is >=. diceKind must not exceed tar's
	      	// length.
	      	for( i = 0; i < diceKind; i++ )
	      	{
	      		maxValue = Mathf.Max( maxValue, tar[i].transform.position.y );
	      		if( maxValue == tar[i].transform.position.y )
		      		diceValue = i + 1;
	      	}
          
          	judgeSW = false;
		}
		
		colorChange();
	}
	
	public void OnEnable()
	{
		
	}
		
	public void OnCollisionEnter(Collision other)
	{
		if( other.transform.name.StartsWith("Cup") && SoundOn )
		{
			// Raises the volume to 1 before each hit sound.
			if( audio.volume < 1)
				audio.volume = 1;
			
			audio.Play();
		}
	}
	public void colorChange()
	{
		renderer.material = DiceMaterials[ColorNo];
	}
}
