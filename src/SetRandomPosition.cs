/*
 * Puts the object at a random point on the straight line from min to max.
 */
using UnityEngine;

public class SetRandomPosition : MonoBehaviour
{
    public Vector2 min;
    public Vector2 max;

    public void Randomize() {
         // A single random value drives both axes, so a value of 0.5 gives the midpoint; z becomes
         // 0.
         transform.position = Vector2.Lerp(min, max, Random.value);
    }
}
