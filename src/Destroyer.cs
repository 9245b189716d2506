/*
 * Exposes a public method so a UnityEvent can destroy this object.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    public void Destroy() {
        Destroy(gameObject);
    }
}
