/*
 * While a XianDouObj-tagged collider stays in this trigger, its parent moves along its up vector
 * every physics step.
 */
using UnityEngine;

public class XianDouMoveUp : MonoBehaviour {
    void OnTriggerStay(Collider xiandou)
    {
        if(xiandou.gameObject.tag == "XianDouObj"){
			Debug.Log(xiandou.transform.parent.name);
            xiandou.transform.parent.transform.Translate(xiandou.transform.parent.transform.up, Space.Self);
		}
    }
    
}
