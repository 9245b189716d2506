/*
 * Reads an input axis every frame, scales it by multiplier and sends it clamped to min..max. For
 * example, 0.8 times 2 is sent as 1.
 */
using UnityEngine;

public class SendAxis : MonoBehaviour
{

    [System.Serializable]
    public class FloatUnityEvent : UnityEngine.Events.UnityEvent<float>
    {
    }

    public string axisName;
    public FloatUnityEvent OnEvent;
    public float multiplier = 1;
    public float min = -1;
    public float max = 1;

    void Update()
    {
        var axis = Input.GetAxis(axisName);

        OnEvent.Invoke(Mathf.Clamp(axis * multiplier, min, max));
    }
}
