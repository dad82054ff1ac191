/*
 * Ends the run when an object tagged PlayerRun enters this trigger, unless skill 5 is active or
 * skill 3 is active.
 */
using UnityEngine;

public class GameOverControl : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.CompareTo("PlayerRun") == 0)
        {
            if (JiNengShow.instance.jinengShow[5])
            {
                // Skill 5 absorbs one hit: it is switched off and its UI and timer reset, instead
                // of ending the game.
                JiNengShow.instance.jinengShow[5] = false;
                UIJinengShow.instance.JinengShowMoveBack(5);
                UIJinengShow.instance.jinengShowTime[5].text = "0";
                return;
            }

            if (JiNengShow.instance.jinengShow[3])
            {
                return;
            }
            GameStateControl.Instance.GameOver();
        }
    }
}
