/*
 * Runs an egg-smashing lottery screen: each egg click spends one hammer, plays a short hammer
 * animation, then reveals a random xiandou prize under that egg. Hammers cost 1000 xiandou or 1
 * diamond, and the balances live in DataCost and ChuiZiDate, which are saved after each change.
 * OnEnable subscribes the click handlers and resets the eggs, and OnDisable unsubscribes them.
 * After a win, Update counts the xiandou label up toward the new balance. Egg buttons are named
 * with their index into the parallel arrays jinDanButtons, zakaiJinDan, daojus and chuiziAnim.
 */
using UnityEngine;
using System.Collections;

public class UIChouJiangButtonControl : MonoBehaviour {
	public GameObject[] jinDanButtons;
	public GameObject[] zakaiJinDan;     //砸开金蛋的状态。
	public GameObject[] daojus;           //获得的道具，金蛋底下的道具。
	public GameObject goumaiXianDou;   //购买仙豆
	public GameObject goumaiZuanshi;    //购买钻石

	public UILabel chuizi_Num;  //锤子的数量。

	public UILabel xianDou;     //仙豆的数量显示。
	public UILabel zuanshi;     //钻石的数量显示。
	public GameObject chuiziObj;   //锤子的精灵。
	public GameObject buttonZuanshi; //砸金蛋的钻石按钮
	public GameObject buttonXiandou;   //砸金蛋的仙豆按钮

	private UILabel[] uilables;  //道具的数量。
	private Vector3[] daojuPosRaw;   //道具的默认位置。

	public GameObject guixiandou;  //规则界面。
	public GameObject guixiandouInfo;

	public GameObject[] shangDianObjs;  //CloseAllActiveShangDianGUI.只判断按钮的开启，并不判断规则界面。

    // 金蛋动画
    public GameObject[] chuiziAnim;
    // 刷新按钮
    public GameObject shuaxinObj;


	/// <summary>
	/// Shake amount for iTween: a small horizontal shake, a larger vertical one, and none in depth.
	/// </summary>
	private Vector3 tempVec;  //按钮的震动。
	void Start () {
		tempVec = Vector3.one;
		tempVec.x = 0.01f;
		tempVec.y = 0.05f;
		tempVec.z = 0;
		// Each prize object's first child must carry the label; its start position is kept so
		// InitButton can put the label back.
		uilables = new UILabel[daojus.Length];
		daojuPosRaw = new Vector3[daojus.Length];


		for(int i = 0; i < daojus.Length; i++){
			uilables[i] = daojus[i].transform.GetChild(0).GetComponent<UILabel>();
			daojuPosRaw[i] = daojus[i].transform.GetChild(0).transform.localPosition;
		}
	}
	void ButtonClick(GameObject button){
		if(ChuiZiDate.instance.chuiZiNum > 0){
            // The button name must parse as an index; an egg named "2" uses entry 2 of every egg
            // array.
            int index = int.Parse(button.name);
            // A second click during the 0.5 s animation returns here without spending another
            // hammer.
            if(chuiziAnim[index].activeSelf) return;  //这个金蛋正在被砸开。
            iTween.ShakePosition(jinDanButtons[index], tempVec, 0.5f);
            ChuiZiDate.instance.chuiZiNum--;
            ChuiZiDate.instance.SaveDate();
            chuizi_Num.text = "X " + ChuiZiDate.instance.chuiZiNum.ToString();
            chuiziAnim[index].SetActive(true);
            StartCoroutine(EffectShow(index));
        }
		else{
			iTween.ShakePosition(chuiziObj, tempVec, 0.3f);
			iTween.ShakePosition(buttonZuanshi, tempVec, 0.3f);  //获得锤子的按钮。
			iTween.ShakePosition(buttonXiandou, tempVec, 0.3f);
		}
	}

    IEnumerator EffectShow(int tempIndex)
    {
        // Waits for the same 0.5 s as the click shake before swapping the egg for its opened
        // state.
        yield return new WaitForSeconds(0.5f);
        chuiziAnim[tempIndex].SetActive(false);
        jinDanButtons[tempIndex].SetActive(false);
        zakaiJinDan[tempIndex].SetActive(true);
        ShowGiftNow(tempIndex);
    }

	void XianDouButton(GameObject xiandouButton){
		//　购买锤子按钮点击动作。
		if(DataCost.instance.all_XianDou_Num >= 1000){
			DataCost.instance.all_XianDou_Num = DataCost.instance.all_XianDou_Num - 1000;
			DataCost.instance.SaveXianDouDate();
			ShowXianDouAndZuanShi();
			ChuiZiDate.instance.chuiZiNum++;
			ChuiZiDate.instance.SaveDate();
			chuizi_Num.text = "X " + ChuiZiDate.instance.chuiZiNum.ToString();
            // Stops any count-up still running in Update, since the label already shows the lower
            // balance.
            getXiandou = false;
		}
		else{
			// Hides this panel and shows the rules panel; the shop buttons are closed a tenth of a
			// second later.
			this.gameObject.SetActive(false); //仙豆不足1000.
			guixiandouInfo.SetActive(true);
			guixiandou.SetActive(true);  //显示规则界面。
			Invoke("CloseAllActiveShangDianGUI",0.1f);
		}
	}

	void CloseAllActiveShangDianGUI(){  //只判断按钮的开启，并不判断规则界面。
		for(int i = 0; i < shangDianObjs.Length; i++){
			shangDianObjs[i].SetActive(false);
		}
	}
	void ZuanshiButton(GameObject zuanshiButton){
		// A diamond buys a hammer one for one, against 1000 xiandou above.
		if(DataCost.instance.all_ZuanShi_Num >= 1){
			DataCost.instance.all_ZuanShi_Num--;
			DataCost.instance.SaveZuanShiCost();
			ShowXianDouAndZuanShi();
			ChuiZiDate.instance.chuiZiNum++;
			ChuiZiDate.instance.SaveDate();
			chuizi_Num.text = "X " + ChuiZiDate.instance.chuiZiNum.ToString();
		}
		else{
			this.gameObject.SetActive(false); //钻石不足。
			guixiandouInfo.SetActive(true);
			guixiandou.SetActive(true);  //显示规则界面。
			Invoke("CloseAllActiveShangDianGUI",0.1f);
		}
	}

	void OnEnable(){
		for(int i = 0; i < jinDanButtons.Length; i++){
			UIEventListener.Get(jinDanButtons[i]).onClick += ButtonClick;
            // Clears any hammer animation left from an earlier visit; chuiziAnim must be at least
            // as long as jinDanButtons.
            chuiziAnim[i].SetActive(false);
		}

		UIEventListener.Get(goumaiXianDou).onClick += XianDouButton;
		UIEventListener.Get(goumaiZuanshi).onClick += ZuanshiButton;

		InitButton();
		ShowXianDouAndZuanShi();
		chuizi_Num.text = "X " + ChuiZiDate.instance.GetDate().ToString();
		UIEventListener.Get(shuaxinObj).onClick += ShuaXin;
	}

	void OnDisable(){
		for(int i = 0; i < jinDanButtons.Length; i++){
			UIEventListener.Get(jinDanButtons[i]).onClick -= ButtonClick;
		}
		UIEventListener.Get(goumaiXianDou).onClick -= XianDouButton;
		UIEventListener.Get(goumaiZuanshi).onClick -= ZuanshiButton;
		UIEventListener.Get(shuaxinObj).onClick -= ShuaXin; 
		// Syncs the counter to the saved balance so a later count-up starts from the right number.
		getXianDouTemp = DataCost.instance.all_XianDou_Num;
		getXiandou = false;
	}

	void InitButton(){   //开始界面。
		for(int i = 0; i < zakaiJinDan.Length; i++){
			zakaiJinDan[i].SetActive(false);
			jinDanButtons[i].SetActive(true);
			daojus[i].SetActive(false);
			// On the first activation Unity runs OnEnable before Start, so uilables is still null
			// and the label reset is skipped.
			if(uilables != null){
				uilables[i].transform.localPosition = daojuPosRaw[i];
			}
		}

	}

	void ShowXianDouAndZuanShi(){
		xianDou.text = DataCost.instance.all_XianDou_Num.ToString();
		zuanshi.text = DataCost.instance.all_ZuanShi_Num.ToString();
	}


    private Vector3 tempMoveUp = Vector3.zero;  //砸蛋出现的数据。
    private float randomRate; //抽道具之一。
    private int getXianDou; //抽道具之二
    private int getXianDouTemp; // 展现仙豆

    //展示物品，更改数量，动态播放仙豆数量变化，并添加到数据库里面。
    void ShowGiftNow(int index)
    {
        daojus[index].SetActive(true);  //道具显示。
        tempMoveUp = daojus[index].transform.position;
        tempMoveUp.y = daojus[index].transform.position.y + 0.1f;  //道具向上的位置。

        // The roll splits 0–100 as follows: below 70 there is no prize (70%); 70–97 gives 100–999
        // xiandou (27%); 97–99.8 gives 1000–8999 (2.8%); and the top 0.2% gives 10000.
        randomRate = Random.Range(0f, 100f);
        if (randomRate < 70) //几个几率不相同。
        {
            uilables[index].text = "加油,下次就可以中奖了";
        }
        else if (randomRate < 97)
        {
            // Each winning branch sets getXianDouTemp to the number on screen before the prize is
            // added, so Update ticks from there up to the new balance.
            getXianDou = Random.Range(100, 1000);
            getXiandou = true;
            uilables[index].text = "恭喜您获得了" + '\n' + getXianDou + "仙豆";
            //播放动画，两个数字不断增加。
            getXianDouTemp = int.Parse(xianDou.text);
            DataCost.instance.all_XianDou_Num += getXianDou;
            DataCost.instance.SaveXianDouDate();
        }
        else if (randomRate < 99.8f)
        {
            getXianDou = Random.Range(1000, 9000);
            getXiandou = true;
            uilables[index].text = "恭喜您获得了" + getXianDou + "仙豆";
            //播放动画，两个数字不断增加。
            getXianDouTemp = int.Parse(xianDou.text);
            DataCost.instance.all_XianDou_Num += getXianDou;
            DataCost.instance.SaveXianDouDate();
        }
        else if (randomRate < 100)
        {
            getXianDou = 10000;
            getXiandou = true;
            uilables[index].text = "恭喜,您获得了" + getXianDou + "仙豆";
            //播放动画，两个数字不断增加。
            getXianDouTemp = int.Parse(xianDou.text);
            DataCost.instance.all_XianDou_Num += getXianDou;
            DataCost.instance.SaveXianDouDate();
        }
        // Ping-pong looping keeps the prize bobbing between its place and 0.1 world units above it
        // until InitButton hides it.
        iTween.MoveTo(daojus[index], iTween.Hash("position", tempMoveUp, "time", 1, "looptype", iTween.LoopType.pingPong));
        //道具向上运动,来回运动。
    }

    



    private bool getXiandou;
    private float timeDelay;
    void Update()
    {
        if (getXiandou)
        {
            // Adds one at most once per frame and no faster than every 0.01 s, so a 500 prize
            // takes at least 5 seconds to count up.
            if (getXianDouTemp < DataCost.instance.all_XianDou_Num)
            {
                if (Time.time > timeDelay)
                {
                    timeDelay = Time.time + 0.01f;
                    getXianDouTemp++;
                    xianDou.text = getXianDouTemp.ToString();
                }
            }
            else
            {
                // Snaps to the exact balance and stops, which also covers a balance that is
                // already at or below the counter.
                getXianDouTemp = DataCost.instance.all_XianDou_Num;
                xianDou.text = DataCost.instance.all_XianDou_Num.ToString();
                getXiandou = false;
            }
        }
    }


    /// <summary>
    /// Refresh button: restores all eggs and reloads the counts without spending anything.
    /// </summary>
    void ShuaXin(GameObject button)
    {
        for (int i = 0; i < jinDanButtons.Length; i++)
        {
            chuiziAnim[i].SetActive(false);
        }
        InitButton();
        ShowXianDouAndZuanShi();
        chuizi_Num.text = "X " + ChuiZiDate.instance.GetDate().ToString();
    }
}
