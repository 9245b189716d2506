/*
 * Fires OnEvent once, in the frame the key is pressed down.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnKeyDown : MonoBehaviour
{
    public KeyCode keyCode;
    public UnityEvent OnEvent;

    void Update() {
        if (Input.GetKeyDown(keyCode)) {
            OnEvent.Invoke();
        }
    }
}
