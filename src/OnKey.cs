/*
 * Sends whether the key is held to OnEvent every frame, as true or false, so listeners also hear
 * when it is released.
 */
using UnityEngine;

public class OnKey : MonoBehaviour
{

    [System.Serializable]
    public class BoolUnityEvent : UnityEngine.Events.UnityEvent<bool>
    {
    }

    public KeyCode keyCode;
    public BoolUnityEvent OnEvent;

    void Update()
    {
        OnEvent.Invoke(Input.GetKey(keyCode));
    }
}
