/*
 * Shows a ScoreManager's score in a UI Text and lets the shown number count toward the real score
 * one unit at a time. Start draws the current score at once, and from then on a coroutine waits
 * for any difference, steps the shown value by 1 and then pauses for updateTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ScoreText : MonoBehaviour
{
    public ScoreManager score;
    Text text;
    public string formatter;
    int currentScore;
    public float updateTime;

    // Start is called before the first frame update
    void Start()
    {
        if (!score) {
            // Falls back to the first ScoreManager found in the scene.
            score = FindObjectOfType<ScoreManager>();
        }

        text = GetComponent<Text>();

        if (string.IsNullOrEmpty(formatter)) {
            formatter = "{0}";
        }

        UpdateVisual(true);

        StartCoroutine(UpdateCR());
    }

    IEnumerator UpdateCR() {
        while(true) {
            // Each pass moves the shown number by one. For example, shown 3, score 6 and
            // updateTime 0.1 give 4, 5 and 6 about 0.1 s apart. With no pause, it moves at most
            // one step per frame.
            yield return new WaitUntil(() => currentScore != score.score);
            UpdateVisual();
            if (updateTime > 0) yield return new WaitForSeconds(updateTime);
        }
    }

    void UpdateVisual(bool now = false) {
        if (now) {
            currentScore = score.score;
            UpdateText();
        } else {
            if (currentScore != score.score) {
                if (currentScore < score.score) {
                    currentScore += 1;
                } else {
                    currentScore -= 1;
                }

                UpdateText();
            }
        }
    }

    void UpdateText() {
        text.text = string.Format(formatter, currentScore);
    }
}
