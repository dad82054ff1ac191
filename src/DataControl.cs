/// <summary>
/// PlayerPrefs key names and their defaults, and the item counts that DaojuDate fills.
/// </summary>
public class DataControl {

	private static DataControl instance;

	public string control_CunChu_Num = "control_CunChu_Num";
	// 2 means no control type chosen yet; UIBeginButton then shows the tilt/touch choice.
	public int control_CunChu_Default = 2;

	public string chuiZi_CunChu_Num = "chuiZi_CunChu_Num";
	public int chuiZiNum_Default = 0;

	public string daoju_CunChu_Num = "daoju_CunChu_Num";
	// One count per item, six items.
	public string daojuNum_Default = "0_0_0_0_0_0";

	public string fenshu_CunChu_Name = "fenshu_CunChu_Name";
	public int fenshuNum_Default = 0;

	public string mishu_CunChu_Num = "mishu_CunChu_Num";
	public int mishuNum_Default = 0;

	public string beishu_CunChu_Num = "beishu_CunChu_Num";
	public int beishuNum_Default = 1;

	public string[] daojuDataShuZu;

	public static DataControl GetInstance()
	{
		if (instance == null) {
			instance = new DataControl();
		}
		return instance;
	}
}
