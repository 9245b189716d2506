/*
 * Forwards 2D trigger exits to OnEvent, either for every collider or only for colliders whose
 * object carries one of the listed tags.
 */
using UnityEngine;


public class OnTriggerExit2DEvent : MonoBehaviour
{
    [System.Serializable]
    public class Collider2DUnityEvent : UnityEngine.Events.UnityEvent<Collider2D>
    { }

    public string[] tags;
    public Collider2DUnityEvent OnEvent;
    
    void OnTriggerExit2D(Collider2D col) {
        // An empty tag list lets every trigger through.
        if (tags.Length == 0) {
            OnEvent.Invoke(col);
        } else {
            foreach (var tag in tags) {
                if (col.CompareTag(tag)) {
                    OnEvent.Invoke(col);
                    // Stops at the first matching tag so the event fires only once per exit.
                    break;
                }
            }
        }
    }
}
