/*
 * Moves a camera rig each frame in two optional modes. Auto mode frames every die listed on
 * masterSC: it puts this pivot at the center of their bounding box, pulls the child ZoomCamera
 * back in proportion to their x spread, and sets the pitch from the center's height. Touch mode
 * pans the pivot with one finger and zooms ZoomCamera with a two-finger pinch, then clamps both.
 * When both flags are set, auto runs first and touch input is applied on top in the same frame.
 */
using UnityEngine;

[System.Serializable]
public class CameraControler : MonoBehaviour
{
	public bool  cameraAutoControl;
	public bool  cameraControl;
	public float speed = 0.1f;
	public Transform ZoomCamera;
	private float beforeTouchDis;
	
	/// <summary>
	/// Holds positions for up to 50 dice, so masterSC.totalDice must not exceed 50.
	/// </summary>
	public Vector3[]	useDicePos = new Vector3[50];	
	public Vector3		maxVec;
	public Vector3		minVec;
	public float		diceDistance = 40;
	
	public MasterScript masterSC;
	
	public void OnEnabled()
	{
	}
	
	public void Update( )
	{
		// Reset to sentinels every frame so the box reflects only current positions; dice
		// coordinates are assumed to lie within ±100.
		maxVec = new Vector3(-100,-100,-100);
		minVec = new Vector3(100,100,100);
		
		
		if( cameraAutoControl )
		{
			for( int i=0; i<masterSC.totalDice; ++i ){
				useDicePos[i] = masterSC.useDice[i].position;
				if( maxVec.x <= useDicePos[i].x )
					maxVec.x = useDicePos[i].x;
				if( maxVec.y <= useDicePos[i].y )
					maxVec.y = useDicePos[i].y;
				if( maxVec.z <= useDicePos[i].z )
					maxVec.z = useDicePos[i].z;
				
				if( minVec.x >= useDicePos[i].x )
					minVec.x = useDicePos[i].x;
				if( minVec.y >= useDicePos[i].y )
					minVec.y = useDicePos[i].y;
				if( minVec.z >= useDicePos[i].z )
					minVec.z = useDicePos[i].z;
			}
			
			Vector3 dicePos = (maxVec + minVec) / 2;
			transform.position = dicePos;
			
			// Only the x extent drives zoom, e.g. dice from x=-3 to x=5 give 8, so dis = -(10 +
			// 16) = -26.
			diceDistance = maxVec.x - minVec.x;
			
			float dis = (10+(diceDistance*2)) *-1;
			
			Vector3 vec = ZoomCamera.localPosition;
			vec.z = dis;
			ZoomCamera.localPosition = vec;
			
			// Pitch is 70° at y=0, 0° at y=50 and -70° at y=100; Lerp clamps the factor to 0..1,
			// so heights outside that range keep the end angles.
			float x = Mathf.Lerp(70, -70, (dicePos.y / 100));
			this.transform.localEulerAngles = new Vector3(x,0,0);
		}
		
		
		if( cameraControl )
		{
			if(Input.touchCount == 1)
            {
            	if( Input.GetTouch(0).phase == TouchPhase.Moved )
            	{
					// Touch y is measured from the screen bottom, so drags in the top 200 pixels
					// do not pan.
					if( Input.GetTouch(0).position.y < Screen.height - 200 )
					{
						Vector2 moveVec = Input.GetTouch(0).deltaPosition;
		            	// Moves opposite to the finger in the pivot's own space, with screen y
		            	// mapped to local z.
		            	this.transform.Translate(-moveVec.x*speed, 0, -moveVec.y*speed, Space.Self);
					}
            	}
			}
			
            if(Input.touchCount > 1)
            {
                if( Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved )
                {
                    //２点間の距離を求める
                    float dis = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
					// Zero means no earlier pinch sample, so the first pinch frame only records
					// the distance. Spreading fingers by 10 px gives -(-10)*0.3 = +3 on local z.
					if( beforeTouchDis != 0 )
						ZoomCamera.transform.Translate(0,0,-(beforeTouchDis - dis)*0.3f);
						
					beforeTouchDis = dis;
				}
            }
			else if( beforeTouchDis != 0 )
				beforeTouchDis = 0;
			
			// Keeps the zoom camera between -50 and -7 on local z.
			if( ZoomCamera.transform.localPosition.z > -7 )
			{
				Vector3 zoomPos = ZoomCamera.transform.localPosition;
				zoomPos.z = -7;
				ZoomCamera.transform.localPosition = zoomPos;
			}
			if( ZoomCamera.transform.localPosition.z < -50 )
			{
				Vector3 zoomPos = ZoomCamera.transform.localPosition;
				zoomPos.z = -50;
				ZoomCamera.transform.localPosition = zoomPos;
			}
			
			
			
			// Keeps the pivot within ±20 on local x and z.
			if( this.transform.localPosition.x < -20 )
			{
				Vector3 localPos = this.transform.localPosition;
				localPos.x = -20;
				this.transform.localPosition = localPos;
			}
			if( this.transform.localPosition.x > 20 )
			{
				Vector3 localPos = this.transform.localPosition;
				localPos.x = 20;
				this.transform.localPosition = localPos;
			}
			if( this.transform.localPosition.z < -20 )
			{
				Vector3 localPos = this.transform.localPosition;
				localPos.z = -20;
				this.transform.localPosition = localPos;
			}
			if( this.transform.localPosition.z > 20 )
			{
				Vector3 localPos = this.transform.localPosition;
				localPos.z = 20;
				this.transform.localPosition = localPos;
			}
		}
	}
}
