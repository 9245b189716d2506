/*
 * Moves the thermometer slider each frame and ends the game when its value reaches exactly 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThermoController : MonoBehaviour
{
    public PlayerInput playerInput;
    public Slider termometro;

    public float velocidadeTermometro;

    public bool pertoDaFogueira = false;
    public bool dentroDoMar = false;

    void Update()
    {
        if (pertoDaFogueira == false && playerInput.emCutscene == false)
        {
            // This step runs only while pertoDaFogueira is false, and that flag is set each frame
            // by fogueira.
            termometro.value = Mathf.MoveTowards(termometro.value, 10, velocidadeTermometro * Time.deltaTime);
        }

        if (playerInput.dentroDagua == true && playerInput.emCutscene == false)
        {
            // In water this runs on top of the step above, so away from the fire the value moves
            // at three times the base rate. velocidadeTermometro is set negative, so both steps
            // move away from 10 and the value falls; fogueira's -1 turns it back toward 10.
            termometro.value = Mathf.MoveTowards(termometro.value, 10, velocidadeTermometro *2 * Time.deltaTime);
        }

        if (termometro.value == 0)
        {
            playerInput.gameObject.GetComponent<GameFinisher>().GameOver();
        }
    }

}
