/*
 * Sells twelve fixed packages through an Android activity call and credits each one when a result
 * message comes back. Start builds parallel arrays of cost, reward, display name and product id,
 * all indexed 0–11; indices 0–5 grant diamonds and 6–11 grant xiandou. BuyThings sets the
 * controller's flag, records the index and passes the name, price and id to the activity's
 * starPaymentProcess method. payInfo reads the package index back out of the fifth field of the
 * result and adds that reward to DataCost, then saves it. The arrays are only filled in Start, so
 * BuyThings needs Start to have run first.
 */
using UnityEngine;

public class NibiruPay : MonoBehaviour {

    private string[] storeName ;      //购买名称
    private int[] costNiBi;           //花费ni币
    /// <summary>
    /// Reward amounts, indexed like costNiBi; entries 6–11 are exactly 1000 times entries 0–5 (5
    /// becomes 5000, 666 becomes 666000).
    /// </summary>
    private int[] getDaojuNum;  //计算后数值
    private string[] storeId;        //购买ID,256位之内 
    public static NibiruPay instance;
    private controller mcontroller;

    /// <summary>
    /// Index of the last package requested, kept static so it can be read without going through the
    /// instance.
    /// </summary>
    public static int buyIndex;

    void Awake()
    {
        // Set in Awake so it exists before any Start runs; the controller component must be on the
        // same GameObject for BuyThings to work.
        instance = this;
        mcontroller = GetComponent<controller>();
    }
    
	void Start ()
    {
        costNiBi = new int[12];
        getDaojuNum = new int[12];

        costNiBi[0] = 6;
        costNiBi[1] = 10;
        costNiBi[2] = 50;
        costNiBi[3] = 100;
        costNiBi[4] = 300;
        costNiBi[5] = 500;
        costNiBi[6] = 6;
        costNiBi[7] = 10;
        costNiBi[8] = 50;
        costNiBi[9] = 100;
        costNiBi[10] = 300;
        costNiBi[11] = 500;
        getDaojuNum[0] = 5;
        getDaojuNum[1] = 10;
        getDaojuNum[2] = 56;
        getDaojuNum[3] = 116;
        getDaojuNum[4] = 360;
        getDaojuNum[5] = 666;

        getDaojuNum[6] = 5000;
        getDaojuNum[7] = 10000;
        getDaojuNum[8] = 56000;
        getDaojuNum[9] = 116000;
        getDaojuNum[10] = 360000;
        getDaojuNum[11] = 666000;

        storeName = new string[12];
        storeId = new string[costNiBi.Length];
        for (int i = 0; i < costNiBi.Length; i++)
        {
            if (i < 6)
            {
               // Example: i = 2 has cost 50, shows 5 in the parentheses (50 * 0.1), and grants 56
               // diamonds.
               storeName[i] = "花费" + costNiBi[i] + "Ni币获得(" + (costNiBi[i]*0.1f) + "RMB)" + getDaojuNum[i] + "钻石";
            }
            else {
               storeName[i] = "花费" + costNiBi[i] + "Ni币获得(" + (costNiBi[i] * 0.1f) + "RMB)" + getDaojuNum[i] + "仙豆";
            }          
            // The number after the underscore is the package index that payInfo parses back to
            // choose the reward.
            storeId[i] = "com.BrireRa.Moteng.Cost_" + i ;
        }
    }

    public void BuyThings(int index)
    {
        // index must be 0–11; the flag and buyIndex are set before the array reads.
        mcontroller.buyThingNow = true;
        buyIndex = index;
        string name = storeName[index];
        double price = System.Convert.ToDouble(costNiBi[index]);  //转换为double类型
        string id = storeId[index];
        SendMessagePay(name, price, id);    
    }
	
	void SendMessagePay(string name,double price, string id)
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo =  jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The price is passed as text; a whole-number double such as 50 becomes "50".
        jo.Call<int>("starPaymentProcess", name, price.ToString(), id); 
        
        Debug.Log("unity buy: name is " + name + " price " + price + "  id " + id);//记录信息
	}

    void payInfo(string message)//买成功从此返回
    {
        try
        {
            // At least five space-separated fields are expected: name, result code, id, price, and
            // a value whose second underscore-separated piece is the package index.
            string[] buffers = message.Split(' ');
            string name = buffers[0];
            int payCode = System.Convert.ToInt32(buffers[1]);
            string id = buffers[2];
            double price = System.Convert.ToDouble(buffers[3]);
            string ratio = buffers[4]; 
            // Codes other than 100, 101 and 104 do nothing; a missing field or unparsable number
            // throws, is caught below, and credits nothing.
            switch (payCode) 
            { 
                case 100: //成功                             
                    // Example: a value ending in Cost_8 gives index 8, which is not below 6, so
                    // 56000 xiandou are added and saved.
                    if(int.Parse(ratio.Split('_')[1]) < 6)
                    {
                        int getZuanShi = getDaojuNum[int.Parse(ratio.Split('_')[1])];
                        DataCost.instance.all_ZuanShi_Num += getZuanShi;
                        DataCost.instance.SaveZuanShiCost();
                    }
                    else
                    {
                        int getXianDou = getDaojuNum[int.Parse(ratio.Split('_')[1])];
                        DataCost.instance.all_XianDou_Num += getXianDou;
                        DataCost.instance.SaveXianDouDate();                       
                    }              
                    break; 
                case 101: //失败    
                    Debug.LogError("支付失败，请查看原因 ");      
                    break;
                case 104: //取消
                    Debug.LogError("取消订单");
                    break; 
            } 
        }
        catch (System.Exception)
        { 
        }   
    }
}
