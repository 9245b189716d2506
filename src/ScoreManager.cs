/*
 * Holds the score, which starts at 0 in Start and is clamped at 0 unless negatives are allowed.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public int score;
    public bool alowNegative = false;

    void Start() {
        score = 0;
    }

    public void SetScore(int newScore) {
        score = newScore;

        // For example, a score of 2 followed by AddScore(-5) ends at 0.
        if (score < 0 && !alowNegative) score = 0;
    }

    public void AddScore(int increment) {
        SetScore(score + increment);
    }
}
