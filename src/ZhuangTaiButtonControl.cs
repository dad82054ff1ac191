/*
 * On each enable, fills the labels by index from ZhuangTaiDate, which needs at least as many
 * entries as there are labels.
 */
using UnityEngine;

public class ZhuangTaiButtonControl : MonoBehaviour{
	public UILabel[] uilablesZhuangTai;  //5项。
	void OnEnable () {
		GetDate();
	}
	void GetDate(){
		for (int i = 0; i < uilablesZhuangTai.Length; i++) {
			uilablesZhuangTai[i].text = ZhuangTaiDate.instance.GetDate()[i].ToString();
		}
	}
}
