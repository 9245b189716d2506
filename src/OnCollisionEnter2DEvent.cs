/*
 * Forwards 2D collision entries to OnEvent, either for every collision or only for objects
 * carrying one of the listed tags.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnCollisionEnter2DEvent : MonoBehaviour
{
    [System.Serializable]
    public class Collision2DUnityEvent : UnityEvent<Collision2D>
    { }

    public string[] tags;
    public Collision2DUnityEvent OnEvent;

    private void OnCollisionEnter2D(Collision2D col) {
        // An empty tag list lets every collision through.
        if (tags.Length == 0) {
            OnEvent.Invoke(col);
        } else {
            foreach (var tag in tags) {
                if (col.gameObject.CompareTag(tag)) {
                    OnEvent.Invoke(col);
                    // Stops at the first matching tag so the event fires only once per collision.
                    break;
                }
            }
        }
    }
}
