using UnityEngine;

public class EnemyTestControl : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Touching the player with this collider ends the run.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			GameStateControl.Instance.GameOver();
		}   
	}
}
