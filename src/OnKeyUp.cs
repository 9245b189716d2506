/*
 * Fires OnEvent once, in the frame the key is released.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnKeyUp : MonoBehaviour
{
    public KeyCode keyCode;
    public UnityEvent OnEvent;

    void Update()
    {
        if (Input.GetKeyUp(keyCode))
        {
            OnEvent.Invoke();
        }
    }
}
