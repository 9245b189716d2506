using UnityEngine;

/// <summary>
/// Component with empty Start and Update; attaching it has no effect on the scene.
/// </summary>
public class ColetaSeletiva : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }
}
