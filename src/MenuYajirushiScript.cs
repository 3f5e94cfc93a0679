/*
 * Acts as a touch arrow button. On the first touch's Began phase it builds its screen rectangle
 * and hit-tests the touch. On a hit it either asks MenuTextureScript to rotate, by setting upSW or
 * downSW, or steps MenuTotalScript's num by upValue and sets changeSW.
 */
using UnityEngine;

public class MenuYajirushiScript : MonoBehaviour {

	//タッチを取得する
	public bool pushSW;
	public bool pushFlag;
	public bool up;

	public MenuTextureScript menuTextureSC;
	public MenuTotalScript menuTotalSC;

	//矢印座標
	public int upValue = 1;

	public Vector2 touchPosition;//タップ座標
	public Rect myRect;//自分の座標は転送できないので自分で作る


	//メソッド
	// Use this for initialization
	void Start(){


	}

	// Update is called once per frame
	void Update () {

		//タッチしてから離すまでのパットを取る
		if(Input.touchCount>0)// スクリーンに触ったら
			if(Input.GetTouch(0).phase == TouchPhase.Began){// タッチした瞬間だったら


				touchPosition = Input.GetTouch(0).position;
				//この場で作った矩形と呼ばれるデータ（変数を作ってそこに自分の位置サイズを入れるだけ
				myRect = new Rect(transform.position.x * Screen.width,transform.position.y * Screen.height,0,0);
				
				//上記の位置と 座標系を足し算したもの：自分の座標系と位置
				myRect = new Rect(myRect.x + gameObject.guiTexture.pixelInset.x, myRect.y + gameObject.guiTexture.pixelInset.y,
				                  myRect.width + gameObject.guiTexture.pixelInset.width, myRect.height + gameObject.guiTexture.pixelInset.height);
				
				//ターゲットのRectの中にタップが含まれるかどうかの判定
				
				
				//rect = 位置 + 描画サイズ
				//タッチしてたらフラッグを立てる
				if(touchposInRect(touchPosition,myRect)){
					pushSW = true;
				}

			} 


		if(pushSW) {
			pushSW = false;

			// The if/else below is nested under this null check, so neither flag is set when
			// menuTextureSC is null.
			if(menuTextureSC != null)
			if(up) menuTextureSC.upSW = true;
			else menuTextureSC.downSW = true;

			// Changes num and sets changeSW. MenuTotalScript then wraps the value and saves it on
			// its next Update.
			if(menuTotalSC != null){
				menuTotalSC.changeSW = true;
				if(up) menuTotalSC.num = menuTotalSC.num + upValue;
				else menuTotalSC.num = menuTotalSC.num - upValue;
			}
			
		}


	}//update

	//メソッド

	//自分をタップしているか   rectPos:ターゲットRECT
	public bool touchposInRect(Vector2 tPos,Rect rectPos){
		//画面サイズ
		int sw = Screen.width;//上下になるギャップを計算したいので座標軸をかけるためにintにする
		int sh = Screen.height;
		
		// The edges are inclusive, so a touch exactly on the border counts as a hit.
		if((0 <= tPos.x - rectPos.x)   &&
		   (0 <= rectPos.x + rectPos.width - tPos.x  )&&
		   (0 <= tPos.y - rectPos.y )&&
		       (0 <= rectPos.y + rectPos.height - tPos.y))
		     {
			
			return true;
		}else{
			return false;
		}

	}

}//class
