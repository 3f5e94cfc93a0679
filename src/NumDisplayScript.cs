/*
 * Displays displayValue as up to three digit textures centred on centerPos. Slot 0 holds the ones
 * digit, slot 1 the tens and slot 2 the hundreds. Each frame it resizes the slots, enables only as
 * many as the value needs, positions them, and assigns their digit textures.
 */
using UnityEngine;

public class NumDisplayScript : MonoBehaviour {

	public bool displayView = true;
	public bool TortalNumber;//トータル数表示かを問う

	public int displayValue;

	public Vector4 numColor = new Vector4(0.0f,0.0f,0.0f,0.5f);

	public int keta = 3;//文字の桁数

	//画像素材
	public Texture2D[] numTex = new Texture2D[10];

	//センター表示位置
	public Vector2 centerPos;

	//高さサイズを元に幅を決める
	public int heightSize = 64;

	//TotalNumberの場合、Highさをいじる
	public float heightHiritsu = 0.08f;

	public GUITexture[] GUITex = new GUITexture[5];

	private int beforeNum;//直前の数値



	// Use this for initialization
	void Start () {

		//サイズを決める
		int i;
		// Each digit is half as wide as it is tall.
		for(i=0;i<keta;i++){
			//基本的にどんなにキリが良くても偶数にしちゃ駄目なんだよなぁ
			Rect numInset = GUITex[i].pixelInset;
			numInset.width = heightSize/2;
			numInset.height = heightSize;
			GUITex[i].pixelInset = numInset;
		}



	

	}//start
	
	// Update is called once per frame
	void Update () {

		int i;//for分などのループ用
		Rect numInset;
		//高さ決め
		if(TortalNumber)
		heightSize = (int)(Screen.height*heightHiritsu);

		//値のチェック
		if(displayValue < 0) displayValue = 0;

		//描画処理

		//初期化
		
		for(i=0;i<keta;i++){
			GUITex[i].color = numColor;
			//基本的にどんなにキリが良くても偶数にしちゃ駄目なんだよなぁ
			numInset = GUITex[i].pixelInset;
			numInset.width = heightSize/2;



			numInset.height = heightSize;
			GUITex[i].pixelInset = numInset;
		}

		//枠を見えなくする
		if(displayValue <= 0)
			if(GUITex[0].enabled == true)
				GUITex[0].enabled = false;
		//0-9 中央の数値を表示する
		if((displayValue >= 0 ) && (displayValue < 10)){

			if(displayView && displayValue > 0) GUITex[0].enabled = true;
				else GUITex[0].enabled = false;
			GUITex[1].enabled = false;
			GUITex[2].enabled = false;


			numInset = GUITex[0].pixelInset;
			// One digit is centred: it is h/2 wide and starts h/4 left of centre.
			numInset.x = centerPos.x - heightSize/4;

			numInset.y = centerPos.y - heightSize/2;
			GUITex[0].pixelInset = numInset;


		}

		//10-100 中央にフォーカスを合わせる 
		if(displayValue >= 10 && displayValue < 100){

			if(displayView){
			GUITex[0].enabled = true;
			GUITex[1].enabled = true;
			}else{
				GUITex[0].enabled = false;
				GUITex[1].enabled = false;
			}
			if(GUITex[2].enabled == true) GUITex[2].enabled = false;

			// Two digits span centerPos ± h/2. Tens start at centre − h/2 and ones start at
			// centre.
			numInset = GUITex[0].pixelInset;
			numInset.x = centerPos.x;
			
			numInset.y = centerPos.y - heightSize/2;
			GUITex[0].pixelInset = numInset;


			numInset = GUITex[1].pixelInset;
			numInset.x = centerPos.x - heightSize/2;
			
			numInset.y = centerPos.y - heightSize/2;
			GUITex[1].pixelInset = numInset;

			//endif
		}
		

		//100以上 全部表示させる
		if(displayValue >= 100){
			for(i=0;i<3;i++){

				if(displayView)GUITex[i].enabled = true;
				else GUITex[i].enabled = false;

				//高さ決め
				numInset = GUITex[i].pixelInset;
				numInset.y = centerPos.y - heightSize/2;
				GUITex[i].pixelInset = numInset;

				//幅決め		
				numInset = GUITex[0].pixelInset;
				// Three digits span centerPos ± 3h/4. Hundreds start at −3h/4, tens at −h/4 and
				// ones at +h/4.
				numInset.x = centerPos.x + heightSize/4;
				GUITex[0].pixelInset = numInset;
				
				numInset = GUITex[1].pixelInset;
				numInset.x = centerPos.x - heightSize/4;
				GUITex[1].pixelInset = numInset;
				
				numInset = GUITex[2].pixelInset;
				numInset.x = centerPos.x - heightSize*3/4;
				GUITex[2].pixelInset = numInset;
			}


		}

		


				//数字当りを行う

			int place = 1;
			// Picks each digit by dividing by 1, 10 and 100 and taking the remainder mod 10. For
			// 123 this gives 3, 2 and 1. Values of 1000 or more show only their last three digits.
			for(i=0;i<3;i++){//位置はテクスチャ単位
				GUITex[i].texture = numTex[(displayValue/place)%10];
				place *= 10;
				}




		beforeNum = displayValue;

	}
}
