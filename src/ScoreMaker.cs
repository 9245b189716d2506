/*
 * Adds points to a ScoreManager; the manager is found in the scene the first time one is needed if
 * none is assigned.
 */
using UnityEngine;

public class ScoreMaker : MonoBehaviour
{
    public ScoreManager scoreManager;
    public int defaultScore;

    public void MakeScore(int score) {
        if (scoreManager == null) scoreManager = FindObjectOfType<ScoreManager>();
        scoreManager.AddScore(score);
    }

    public void MakeScore() {
        MakeScore(defaultScore);
    }
}
