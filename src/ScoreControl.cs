/*
 * Holds the run's score and distance, plus the best score read from PlayerPrefs key "highestscore"
 * (0 if absent), through a static Instance set in Awake.
 */
using UnityEngine;

public class ScoreControl : MonoBehaviour
{
    public static ScoreControl Instance;

    public float score;
    public float highestScore;

    public float distance;

    void Awake()
    {
        highestScore = PlayerPrefs.GetFloat("highestscore", 0.0f);
        Instance = this;
    }

    void Update()
    {

    }
}
