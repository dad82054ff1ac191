/*
 * In Awake, quits if the stored CloseNow value differs from its 100000 default. In the checked
 * year it also quits and sets that value when today's day of year has reached day or lies behind a
 * stored play day; otherwise it records today.
 */
using UnityEngine;
using System;

public class EndDateControl : MonoBehaviour {


	public int day;
	private int playdate;
	private int closeNow;

	private int np = 1;

	public float timescale;



	// Use this for initialization
	void Start () {
	
	}
	
	void Awake () {

		closeNow = PlayerPrefs.GetInt("CloseNow",100000);


		if (closeNow != 100000)
			{

				Application.Quit();
			}

				playdate = PlayerPrefs.GetInt("playdatenow",0); 

			if (DateTime.Now.Year.ToString().CompareTo("2014")==0) {
				if (DateTime.Today.DayOfYear >= day)
				{
					// Random.Range with ints excludes 100, so the stored value never equals
					// 100000, and every later launch quits at the first check.
					PlayerPrefs.SetInt("CloseNow",UnityEngine.Random.Range(-1000,100));
					Application.Quit();

				}
				
				else if (playdate<day) {
				PlayerPrefs.SetInt("playdatenow",DateTime.Today.DayOfYear);
					
				}
				
				else
				{
					PlayerPrefs.SetInt("CloseNow",UnityEngine.Random.Range(-1000,100));
				


				 Application.Quit();
				}
				
			}

	}
}
