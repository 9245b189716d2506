/*
 * Scrolls the renderer's main texture by speed per second; reading material gives this renderer
 * its own material instance.
 */
using UnityEngine;

public class UVSpan : MonoBehaviour
{
    public Vector2 speed;

    void Update() {
        GetComponent<Renderer>().material.mainTextureOffset += speed * Time.deltaTime;
    }
}
