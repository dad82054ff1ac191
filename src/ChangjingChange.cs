/*
 * When a collider tagged Player enters the trigger, it fades the flash sprite in and swaps the
 * scenery at full opacity, then fades the sprite back out. Update runs a small state machine:
 * state 1 fades in, state 2 fades out, and 0 with channow false is idle.
 */
using UnityEngine;

public class ChangjingChange : MonoBehaviour {

	public UISprite flashObj ;
	private float alphachange;
	
	private bool channow;
	private int stateNow;
	private Color flashclore = Color.white;
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag.CompareTo("Player") == 0)
		{
			alphachange = 0;
			flashclore.a = alphachange;
			flashObj.color = flashclore;
			flashObj.gameObject.SetActive(true);

			channow = true;
			stateNow = 1;

		}
       
    }
	
	void Update () {
	
		if(channow)
		{
			switch(stateNow)
			{
			case 1:
			{

				alphachange += 0.015f;

				alphachange = Mathf.Min(alphachange,1);

				flashclore.a = alphachange;
				flashObj.color = flashclore;

				// Mathf.Min clamps alpha to exactly 1, so this equality test is reached. At 0.015
				// per frame, that takes 67 frames.
				if(alphachange==1)
				{
					stateNow = 2;

					ChangeSround.instance.ChangeAllSround(ShijiDate.instance.shijieNow);


					ObstaclIns.Instance.canNotIns = false;
					// This reset happens while the flash is fully opaque, so the scenery change
					// and the move are hidden.
					transform.parent.position = Vector3.zero;

				}

				break;

			}

			case 2:
			{
				
				alphachange -= 0.005f;
				alphachange = Mathf.Max(alphachange,0);
				
				flashclore.a = alphachange;
				flashObj.color = flashclore;
				
				// At 0.005 per frame the fade-out lasts about 200 frames. After that the sprite is
				// hidden.
				if(alphachange==0)
				{

					stateNow = 0;
					channow = false;
					flashObj.gameObject.SetActive(false);
				}
			break;
			}

			}
		}
	}
}
