using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sets a 640 by 416 window and starts Cena1 when Return is held.
/// </summary>
public class InstructionsScreen : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        // Twice a 320 by 208 base size, run windowed.
        Screen.SetResolution(320*2,208*2, false);
    }

    // Update is called once per frame
    void Update() {
        if(Input.GetKey(KeyCode.Return)){
            SceneManager.LoadScene("Cena1");
        }
    }
}
