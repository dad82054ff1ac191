/*
 * Works like the single xiandou pickup but credits through PlusXianDouShuangBei. It then refreshes
 * the display and removes the parent from the pool and from its ObstaclIns list.
 */
using UnityEngine;

public class XianDouShouBeiPlus : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.CompareTo("PlayerRun") == 0){
			GetScore();
		}
	}
	void GetScore(){
		DataCost.instance.PlusXianDouShuangBei();
		DataCost.instance.SetXianDouUINum ();
		RunPoolingSystem.Instance.RemoveInsObjOutofPool(transform.parent.gameObject);
        // The lists are checked in order and only the first match is removed; if none holds the
        // parent, an error is logged.
        if(ObstaclIns.Instance.xiandouInNow.Contains(transform.parent.gameObject)){
            ObstaclIns.Instance.xiandouInNow.Remove(transform.parent.gameObject);
        }else if(ObstaclIns.Instance.xiandouobjInSecond.Contains(transform.parent.gameObject)){
            ObstaclIns.Instance.xiandouobjInSecond.Remove(transform.parent.gameObject);
        }else if(ObstaclIns.Instance.xiandouobjInThird.Contains(transform.parent.gameObject)){
            ObstaclIns.Instance.xiandouobjInThird.Remove(transform.parent.gameObject);
        }else{
            Debug.LogError("仙豆不属于这些数组");
        }
	}
}
