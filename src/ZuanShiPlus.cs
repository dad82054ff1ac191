/*
 * When the player-tagged collider enters, adds one diamond to this run's count and removes the
 * parent from the pool and from the ObstaclIns lists. It then plays the diamond sound.
 */
using UnityEngine;

public class ZuanShiPlus : MonoBehaviour {
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.CompareTo("PlayerRun") == 0){
			DataCost.instance.this_ZuanShi_Num ++;
			RunPoolingSystem.Instance.RemoveInsObjOutofPool(transform.parent.gameObject);
			ObstaclIns.Instance.xiandouInNow.Remove(transform.parent.gameObject);//去掉加分道具
            if(ObstaclIns.Instance.xiandouInNow.Contains(transform.parent.gameObject)){
                ObstaclIns.Instance.xiandouInNow.Remove(transform.parent.gameObject);
            }else if(ObstaclIns.Instance.xiandouobjInSecond.Contains(transform.parent.gameObject)){
                ObstaclIns.Instance.xiandouobjInSecond.Remove(transform.parent.gameObject);
            }else if(ObstaclIns.Instance.xiandouobjInThird.Contains(transform.parent.gameObject)){
                ObstaclIns.Instance.xiandouobjInThird.Remove(transform.parent.gameObject);
            }else{
                Debug.LogError("仙豆不属于这三种数组");
            }
			// The sound plays after the list checks, including when the error above was logged.
			SoundControl.instance.PlayZuanShiSound();
		}
	}
}
