/*
 * Moves this object toward the target's position plus the dist offset, on the chosen axes only.
 * Axes that are not enabled keep their current value.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    public Transform target;
    public Vector3 dist;

    public bool applyToX = false;
    public bool applyToY = false;
    public bool applyToZ = false;

    /// <summary>
    /// Lerp clamps its factor to 1, so the infinite default snaps straight to the goal, and any
    /// value of at least 1/deltaTime does the same.
    /// </summary>
    public float velocity = Mathf.Infinity;

    public void Follow() {
        if (target) {
            Vector3 mePos = transform.position;
            Vector3 targetPos = target.transform.position + dist;

            if (applyToX) mePos.x = targetPos.x;
            if (applyToY) mePos.y = targetPos.y;
            if (applyToZ) mePos.z = targetPos.z;

            Vector3 next = Vector3.Lerp(transform.position, mePos, velocity * Time.deltaTime);

            transform.position = next;
        }
    }

    /// <summary>
    /// Runs in LateUpdate so the target has already moved this frame.
    /// </summary>
    void LateUpdate() {
        Follow();
    }
}
