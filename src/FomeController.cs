using UnityEngine;
using UnityEngine.UI;

public class FomeController : MonoBehaviour {
    public PlayerInput playerInput;
    public Slider fome;
    public float velocidadeFome;
    
    // Update is called once per frame
    void Update() {
        
        // velocidadeFome is set negative, and a negative step moves away from 10, so hunger falls;
        // the slider stops it at 0. It is frozen while a cutscene runs.
        if(!playerInput.emCutscene)
            fome.value =  Mathf.MoveTowards(fome.value, 10f, velocidadeFome * Time.deltaTime);
       
        // The game ends only when the slider value reaches exactly 0.
        if (fome.value == 0) {
            playerInput.gameObject.GetComponent<GameFinisher>().GameOver();
        }
    }

    /// <summary>
    /// Adds 2 but caps at 10, so for example 9 becomes 10, not 11.
    /// </summary>
    public void RetardarFome() {
        if (fome.value <= 8)
            fome.value += 2;
        else 
            fome.value = 10;
    }
    
}
