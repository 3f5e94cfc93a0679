/*
 * Runs a five-slot carousel menu for the current icon type. Outside scripts set upSW or downSW.
 * Update then moves through moveLRDG from 1 to 2 to 3 to 0, easing the slot objects between stored
 * positions, sizes and alphas. At the end it shifts num with wrap-around. seiretsu then snaps the
 * slots back to rest, applies textures and tints, and writes the selection into masterSC before
 * startPostion is called. On the first Update, openSW loads the saved selection from masterSC
 * instead.
 */
using UnityEngine;

public class MenuTextureScript : MonoBehaviour {

	public int num;

	public bool upSW;
	public bool downSW;

	private bool changeTexSW;//テクスチャを切り替えるSW


	private int moveLRDG;
	//DG0動かない
	//DG1 動いた瞬間
	//DG2 動いている
	//DG3 動き終わり
	private bool moveLRSW;
	private bool moveLREndSW;


	private bool moveLRFlag;


	private bool moveLeft;

	public int iconType;//0ダイス 1サイコロ 2背景
	public bool openSW = true;
	public int[] menuLength = new int[10];
	private Vector3[] beforePos = new Vector3[5];
	private int[] buttonSize = new int[5];
	private float[] buttonAlpha = new float[5];

	//配列 サイズ 要素数
	public Texture2D[] shapeTex = new Texture2D[10];//テクスチャの要素数
	public Texture2D[] colorTex = new Texture2D[10];//テクスチャの要素数
	public Texture2D[] BGTex = new Texture2D[10];//テクスチャの要素数
	public Color[] colorList = new Color[10];//カラー用の保存場所
	public Texture2D[,] iconTex = new Texture2D[10,10];
	public MasterScript masterSC;

	//0が左、1が右 2が現スクリーン 3が左奥 4が右奥
	public Transform[] menuLRObj = new Transform[2];
	public float nowPos;

	// Use this for initialization
	void Start () {
		openSW = true;

		// Each type's length is the inspector array length, so wrapping in Update and in
		// MenuLRScript follows the number of assigned textures.
		menuLength[0] = shapeTex.Length;
		menuLength[1] = colorTex.Length;
		menuLength[2] = BGTex.Length;

		// Copies each source array into one row of iconTex, stopping at that array's length or 10.
		for(int i=0; i < 10;i++){
		if(i<menuLength[0]) iconTex[0,i] = shapeTex[i];
		if(i<menuLength[1]) iconTex[1,i] = colorTex[i];
		if(i<menuLength[2]) iconTex[2,i] = BGTex[i];
		}

		// Six entries are set, which matches the %6 neighbour wrap in seiretsu.
		colorList[0] =  new Color32(0x80, 0x80, 0x80, 0x80);
		colorList[1] =  new Color32(0x80, 0x00, 0x00, 0x80);
		colorList[2] =  new Color32(0x00, 0x00, 0x80, 0x80);
		colorList[3] =  new Color32(0x00, 0x80, 0x00, 0x80);
		colorList[4] =  new Color32(0x80, 0x80, 0x00, 0x80);
		colorList[5] =  new Color32(0x80, 0x80, 0x80, 0x80);

		//position格納
		beforePos[2] = transform.position;
		// These rest positions are the start and end points that every move lerps between.
		beforePos[0] = menuLRObj[0].position;
		beforePos[1] = menuLRObj[1].position;
		beforePos[3] = menuLRObj[3].position;
		beforePos[4] = menuLRObj[4].position;

		//サイズ格納
		//button

		buttonSize[2] = (int)(Screen.height*0.08f);
		buttonSize[0] = (int)(buttonSize[2]*0.3f);
		buttonSize[1] = (int)(buttonSize[2]*0.5f);
		buttonSize[3] = (int)(buttonSize[2]*0.5f);
		buttonSize[4] = (int)(buttonSize[2]*0.3f);

		// The far slots 0 and 4 are fully transparent, so a button fades in or out as it crosses
		// to or from them.
		buttonAlpha[0] = 0;
		buttonAlpha[1] = 0.2f;
		buttonAlpha[2] = 0.5f;
		buttonAlpha[3] = 0.2f;
		buttonAlpha[4] = 0;

	} 
	
	// Update is called once per frame
	void Update () {
		//Upボタンが押されたら左(1)に動く方向を設定
		//Downボタンが押されたら右(2)に動く方向を設定。
		//動いて良い移動方向かどうかの判定は後
		//moverl=1 クリックされた

		int i=0;//ループ用


		//スタート地点
		//スタート地点を決める
		if(upSW || downSW){
			// Up moves the carousel left, so num later increases.
			if(upSW){
				upSW = false;

				moveLeft = true;
			}
			if(downSW){
				downSW = false;
				moveLRSW = true;
				moveLeft = false;
			}

			// Any press restarts the move, even one made during a running animation.
			moveLRDG = 1;
		}

		if(moveLRDG == 1){
		moveLRDG = 2;

		//画像テクスチャローラーをする
		if(nowPos != 0){
			changeTexSW = true;																				//リストの画像インデックスの参照番号をずらす
		}

			nowPos = 0;																		//0番目に移動するためnowPosを０にする
			transform.position = beforePos[0];													//自分の位置を０番目に移動

			}

	//ボタン移動
		if(moveLRDG == 2){

			// Five per second, so the move takes about 0.2 s. Lerp clamps t at 1 on the final
			// frame.
			nowPos += Time.deltaTime*5;															//動的ボタンの位置座標のIDを足す

			int b;																				//どのボタンからのスタートか
			int g;																				//次のポジション IDを格納するのに使う
			// b and g choose the slots and their targets. Moving right, slots 0–3 move to 1–4.
			// Moving left, slots 1–4 move to 0–3.
			if(!moveLeft){	//右回転																				
				b = 0;
				g = 1;

			}else{	//左回転
				b = 1;
				g = -1;
			}
			for(i=b;i < b+4;i++){																			//iを初期値としてループする
				menuLRObj[i].position = Vector3.Lerp(beforePos[i],beforePos[i+g],nowPos);						//一つ目のオブジェクトを判定する、座標を移動する
				Rect buttonInset = menuLRObj[i].gameObject.guiTexture.pixelInset;
				buttonInset.width = Mathf.Lerp(buttonSize[i],buttonSize[i+g],nowPos);
				buttonInset.height = Mathf.Lerp(buttonSize[i],buttonSize[i+g],nowPos);
				// Keeps each button centred on its transform as its size changes.
				buttonInset.x = buttonInset.width * -0.5f;
				buttonInset.y = buttonInset.height * -0.5f;
				menuLRObj[i].gameObject.guiTexture.pixelInset = buttonInset;
				Color buttonColor = menuLRObj[i].gameObject.guiTexture.color;
				buttonColor.a = Mathf.Lerp(buttonAlpha[i],buttonAlpha[i+g],nowPos);
				menuLRObj[i].gameObject.guiTexture.color = buttonColor;

			}



			// The move ends only once nowPos is past 1, after the last lerp has landed on its
			// target values.
			if(nowPos > 1){
				moveLRDG = 3;
			}

		}

		if(moveLRDG == 3){
			moveLRDG = 0;
			changeTexSW = true;
		}


		//背景切り替え（実際の参照情報もずれる）
		if(changeTexSW){
			changeTexSW = false;

			if(moveLeft){
				num ++;
			}else{
				num --;
			}

			// Wraps the index. With a length of 6, -1 becomes 5 and 6 becomes 0.
			if(num < 0) num = menuLength[iconType]-1;
			if(num >= menuLength[iconType]) num = 0;
			seiretsu();

			masterSC.startPostion();
		}



		//Main
		Rect mainInset = guiTexture.pixelInset;
		// Centres the main texture on its transform.
		mainInset.x = mainInset.width * -0.5f;
		mainInset.y = mainInset.height * -0.5f;
		guiTexture.pixelInset = mainInset;

		// openSW is true after Start, so the first frame takes num from masterSC for the current
		// type, and seiretsu writes it back.
		if(openSW){
			openSW = false;
			if(iconType == 0) num = masterSC.kindNum;
			if(iconType == 1) num = masterSC.diceColor;
			if(iconType == 2) num = masterSC.BG;
		seiretsu();
		}

	} //update

	/// <summary>
	/// Snaps the five slots back to their rest positions, sizes and alphas, and resets nowPos. It
	/// then shows the selected texture and stores num in the masterSC field for the current type.
	/// </summary>
	public void seiretsu(){

		int i = 0;//ループ用
		nowPos = 0;

		//RL初期化
		for(i=0;i<=4;i++){
			menuLRObj[i].position = beforePos[i];
			Rect buttonInset = menuLRObj[i].gameObject.guiTexture.pixelInset;
			buttonInset.width = buttonSize[i];
			buttonInset.height = buttonSize[i];
			buttonInset.x = buttonSize[i]* -0.5f;
			buttonInset.y = buttonSize[i]* -0.5f;
			menuLRObj[i].gameObject.guiTexture.pixelInset = buttonInset;
			Color buttonColor = menuLRObj[i].gameObject.guiTexture.color;
			buttonColor.a = buttonAlpha[i];
			menuLRObj[i].gameObject.guiTexture.color = buttonColor;
			}

			//配列整理
			guiTexture.color = colorList[0];
			guiTexture.texture = iconTex[iconType,num];

			if(iconType == 1){
				guiTexture.color = colorList[num];
				Color leftColor = menuLRObj[1].gameObject.guiTexture.color;
				// With num 0, the left slot takes colour 5 and the right slot takes colour 1.
				leftColor.r = colorList[(num+5)%6].r;
				leftColor.g = colorList[(num+5)%6].g;
				leftColor.b = colorList[(num+5)%6].b;
				menuLRObj[1].gameObject.guiTexture.color = leftColor;
				Color rightColor = menuLRObj[3].gameObject.guiTexture.color;
				rightColor.r = colorList[(num+1)%6].r;
				rightColor.g = colorList[(num+1)%6].g;
				rightColor.b = colorList[(num+1)%6].b;
				menuLRObj[3].gameObject.guiTexture.color = rightColor;
			}

			if(iconType == 0) masterSC.kindNum = num;
			if(iconType == 1) masterSC.diceColor = num;
			if(iconType == 2) masterSC.BG = num;



	}

} //class
