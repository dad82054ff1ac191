/*
 * Drives a start screen from the same controller messages. B loads the next scene at once. Once
 * canApress is set, X opens shoubingInfo with a five-second countdown during which key-downs are
 * ignored; after the countdown, any key-down loads the next scene. The key handlers set keyDownnow
 * alongside keycode and action, and Update consumes a pending press each frame.
 */
using UnityEngine;
using System;

public class controllerOne : MonoBehaviour {

	private const int ACTION_PRESSED = 1;
	private const int ACTION_NONE = 2;
	private const int KEY_B = 97;
	private const int KEY_X = 99;

	private int playerOrder;
	private int action;
	private int keycode;
	private double x;
	private double y;
	
	public bool canApress = false;
	private bool showingtheinfo = false;
	
	private bool testnow  = false;
	
	public GameObject loadingInfo;
	public GameObject shoubingInfo;
	public UILabel countLabel;
	public UILabel alabelnow;
	
	
	private int totalCount;
	
	private float timenow;
	
	public bool keyDownnow;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// B is checked before canApress, so it loads the next scene even while other input is
		// disabled.
		if(action == ACTION_PRESSED && keycode == KEY_B)
		{
			action = ACTION_NONE;
			
			loadingInfo.SetActive(true);
			Application.LoadLevel (Application.loadedLevel+1);
		}
		
		if(!canApress)
			return;
		if(shoubingInfo.activeSelf)
		{
			// timenow advances by whole seconds, so the count drops about once per second.
			// Starting at 5 with timenow = now + 1, it reaches 0 after about five seconds, ends
			// the countdown and hides the label.
			if(Time.time > timenow)
			{
				timenow ++;
				totalCount -- ;
				if(totalCount <=0)
				{
					showingtheinfo = false;
					totalCount = 0;
					countLabel.gameObject.SetActive(false);
				}
				countLabel.text = totalCount + "";
			}
			// During the countdown any key-down is discarded.
			if(showingtheinfo)
			{
				keyDownnow = false;
				return;
			
			}
				
			if(keyDownnow)
			{
				shoubingInfo.SetActive(false);
				loadingInfo.SetActive(true);				
				keyDownnow=false;
				action = ACTION_NONE;
				Application.LoadLevel(Application.loadedLevel +1);
			}
		}
		else
		{
			if(action == ACTION_PRESSED)
			{
				action = ACTION_NONE;
				switch(keycode)
				{
				case KEY_X:
					ShowScreenLog();
					break;
				}
			}
		}
		// Any press still pending is consumed here so it doesn't carry into a later frame.
		if(action == ACTION_PRESSED)
		{
			action = ACTION_NONE;
		}
	}
	
	void ShowScreenLog()
	{
		keyDownnow = false;
		if(!shoubingInfo.activeSelf)
		{	
			showingtheinfo = true;
			shoubingInfo.SetActive(true);
			alabelnow.gameObject.SetActive(false);
			totalCount = 5;
			countLabel.text = totalCount+"";
			timenow = Time.time + 1;

		}
	}
	
	void ShouBingInfoChangeBack()
	{
		TweenScale.Begin(shoubingInfo,0.2f,Vector3.zero);
	}
	
	void onControllerStickEvent(string message)
	{
		try
		{
			string[] messages = message.Split(' ');
			x=Convert.ToDouble(messages[0]);
			y = Convert.ToDouble(messages[1]);				
			}catch(Exception)
			{};
	}
	
	void onControllerKeyDown(string message)
	{
		try
		{
			string[] messages = message.Split(' ');
			playerOrder=Convert.ToInt32(messages[0]);
			keycode=Convert.ToInt32(messages[1]);
			action = Convert.ToInt32(messages[2]);
			// Stays true from a key-down until a key-up or Update clears it; after the countdown
			// Update checks it instead of action.
			keyDownnow = true;
			}catch(Exception)
			{};
	}
	
	void onControllerKeyUp(string message)
	{
		try
		{
			string[] messages = message.Split(' ');
			playerOrder=Convert.ToInt32(messages[0]);
			keycode=Convert.ToInt32(messages[1]);
			action = Convert.ToInt32(messages[2]);
			keyDownnow = false;		
		}catch(Exception)
			{};
	}
	

	
	
}
