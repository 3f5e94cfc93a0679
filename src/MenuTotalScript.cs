using UnityEngine;

/// <summary>
/// Numeric setting: type 0 is dice count (1 to 50), type 1 is drop height (10 to 100).
/// </summary>
public class MenuTotalScript : MonoBehaviour {

	public int num;
	public int type;
	public bool changeSW;

	public NumDisplayScript numDisplaySC;
	public MasterScript masterSC;


	// Use this for initialization
		void Start () {
		//ダイスの合計は 50到達値、0が始点
		//高さは 100 到達値 10が始点

		if(type == 0) num = masterSC.totalDice;
		if(type == 1) num = masterSC.diceHeight;
		numDisplaySC.displayValue = num;

	}
	
	// Update is called once per frame
	void Update () {

		if(changeSW){
			changeSW = false;
			//最大値チェック
			if(type == 0){
				// Steps past either end wrap round, e.g. 51 becomes 1 and 0 becomes 50.
				if(num <= 0) num = 50;
				if(num > 50) num = 1;
				masterSC.totalDice = num;
			}

			if(type == 1){
				if(num < 10) num = 100;
				if(num > 100) num = 10;
				masterSC.diceHeight = num;
			}
			
			numDisplaySC.displayValue = num;

			//ダイス位置設定スクリプトを呼び出す

			masterSC.startPostion();


		}
	}
}//class
