/*
 * Shows a full-screen splash movie once, then loads the next scene in build order 2.2 seconds
 * after Start.
 */
using UnityEngine;

public class PlayMovieBegin : MonoBehaviour {
    void Start()
    {
        playMovie = true;
        Invoke("LoadNextLevel", 2.2f);
    }

    private bool playMovie;
    void PlayMovieNow()
    { playMovie = true; }
    void Update()
    {

    }
    void OnGUI()
    {
        if (playMovie)
        {
            // Cleared first because OnGUI can run several times per frame.
            playMovie = false;
            Handheld.PlayFullScreenMovie("nibiru.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        }
    }

    void LoadNextLevel()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
