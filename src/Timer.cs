/*
 * Calls OnEvent after startTime and then every repeatTime, for as long as the component stays
 * enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class Timer : MonoBehaviour
{
    public float startTime;
    public float repeatTime = 1;

    public UnityEvent OnEvent;

    void OnEnable() {
        Invoke("Call", startTime);
    }

    void OnDisable() {
        // Stops the chain; enabling the component again restarts it from startTime.
        CancelInvoke();
    }

    public void Call() {
        OnEvent.Invoke();
        // Each call schedules the next one, so calling Call from outside starts a second chain.
        Invoke("Call", repeatTime);
    }
}
