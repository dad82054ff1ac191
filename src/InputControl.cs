/*
 * Each physics step, sets PathControl's turnLeft and turnRight flags from either device tilt or
 * touch, as chooseControl selects. At most one flag is true at a time.
 */
using UnityEngine;

public class InputControl : MonoBehaviour {
    public static InputControl instance;
	#region 方向控制
	/// <summary>
	/// 如果为true,则利用陀螺仪控制方向，如果为false，则利用触控方式
	/// </summary> 
    [System.NonSerialized]
    public  bool chooseControl;
    #endregion
    private float halfWidth;
    
	// Use this for initialization
	void Awake () {
		instance = this;;
	


        // Screen width is read only once here, so later resolution or orientation changes keep the
        // old split point.
        halfWidth = Screen.width * 0.5f;
	}
	
	void FixedUpdate () {

		if (chooseControl)
		{

			// Tilt between -0.02 and 0.02 on x is a dead zone that clears both flags.
			if (Input.acceleration.x < -0.02f)
			{

				PathControl.instance.turnRight = false;
				PathControl.instance.turnLeft = true;
			}

			else if (Input.acceleration.x > 0.02f)
			{

				PathControl.instance.turnRight = true;
				PathControl.instance.turnLeft = false;
			}
			else
			{
				
				PathControl.instance.turnRight = false;
				PathControl.instance.turnLeft =false;
			}
		}

		else 
		{
			if (Input.touchCount > 0)
			{


				// Only the first touch counts. The left half turns left, and the right half,
				// including the exact middle, turns right.
				if (Input.GetTouch(0).position.x < halfWidth)
				{

					PathControl.instance.turnRight = false;
					PathControl.instance.turnLeft = true;
				}
				else
				{

					PathControl.instance.turnRight = true;
					PathControl.instance.turnLeft = false;
				}


				
			}

			else
			{
				PathControl.instance.turnRight = false;
				PathControl.instance.turnLeft = false;
			}
			
			
		}

	}
}
