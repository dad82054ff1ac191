/*
 * Holds the current GameState and the static Instance that other scripts use to reach it. GameOver
 * and GameWon switch the state, notify PathControl and toggle the win and lose objects. Both do
 * nothing while the state is gameBegin.
 */
using UnityEngine;

public class GameStateControl : MonoBehaviour {

    public enum  GameState { gameBegin = 0, gameChoujiang =1 , gameSheZhi = 2,
        gameRunning = 3, gameOver = 4,gamePause = 5, gameWon =6,
        buyDaojuDuringPlayGame =7 , buyZuanShiWhenGameOver = 8};
    public GameState mGameState;


    public static GameStateControl Instance;

    public GameObject wonObj;
    public GameObject loseObj;
	public GameObject zanting;
    
    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }
    


    public void GameOver()
    {
        // GameOver has no repeat guard, so every call notifies PathControl and shakes the camera
        // again.
        if (mGameState != GameState.gameBegin)
        {
			zanting.SetActive(false);

			PathControl.instance.GameOver();
            mGameState = GameState.gameOver;
			
			
            loseObj.SetActive(true);
            
            wonObj.SetActive(false);

			// Shakes the main camera by up to one unit on each axis for half a second.
			iTween.ShakePosition(Camera.main.gameObject,Vector3.one,0.5f);
        }
       

    }




    public void GameWon()
    {
        if (mGameState != GameState.gameBegin)
        {
            
            // Skips repeat wins and calls during gameChoujiang, so PathControl.GameWon runs only
            // once per win.
            if (mGameState != GameState.gameWon && mGameState!=GameState.gameChoujiang)
            {
                PathControl.instance.GameWon();
                
     
                mGameState = GameState.gameWon;
                loseObj.SetActive(false);
                wonObj.SetActive(true);
			}
        }
    }

  
}
