/*
 * Ends the round on the player object: a countdown from 120 seconds ends it with GameOver, and the
 * raft can end it with Win. Start looks up the player, the HUD, both end panels and the timer text
 * by scene name, so those objects must exist before it runs. GameOver and Win share one pattern:
 * show a panel, stop the timer, hide the HUD, stop the player's music and play a closing sound on
 * the camera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameFinisher : MonoBehaviour {
    private GameObject panelGameOver;
    private GameObject panelWin;
    private GameObject hud;
    private Text timerText;
    private PlayerInput playerInput;
    public Animator animatorGameOver;

    /// <summary>
    /// Win can be called on every frame while the player stands on a finished raft, so this keeps
    /// the win sound to a single play.
    /// </summary>
    bool winmusicplayed;

    bool contandoTimer = true;
    float timerNativo = 120;

    // Start is called before the first frame update
    void Start() {
        playerInput = GameObject.Find("jogador").GetComponent<PlayerInput>();
        hud = GameObject.Find("HUD");

        GameObject telaWinLose = GameObject.Find("TelaWinLose");
        // The TelaWinLose children are read by index: child 0 is the game-over panel and child 1
        // is the win panel.
        panelGameOver = telaWinLose.transform.GetChild(0).gameObject;
        panelWin = telaWinLose.transform.GetChild(1).gameObject;

        contandoTimer = true;
        timerText = GameObject.Find("TimerNativo").GetComponent<Text>();
        winmusicplayed = false;
    }

    // Update is called once per frame
    void Update() {
        if (contandoTimer) {
            timerNativo -= Time.deltaTime;
            // The timer is shown floored to whole seconds, so 119.7 displays as 119.
            timerText.text = Mathf.FloorToInt(timerNativo).ToString();
            if (timerNativo <= 0) {
                GameOver();
            }
        }
    }

    public void RestartGame() {
        SceneManager.LoadScene("Cena1");
    }

    public void GameOver() {
        panelGameOver.SetActive(true);
        contandoTimer = false;
        hud.SetActive(false);
        playerInput.audioSourcePlayer.Stop();
        playerInput.audioSourceCamera.PlayOneShot(playerInput.gameover);
        animatorGameOver.Play("mortenativo");
    }

    public void Win() {
        panelWin.SetActive(true);
        contandoTimer = false;
        hud.SetActive(false);
        playerInput.audioSourcePlayer.Stop();
        if (!winmusicplayed) {
            playerInput.audioSourceCamera.PlayOneShot(playerInput.winscreen);
            winmusicplayed = true;
        }
    }
}
