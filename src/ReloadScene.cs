/*
 * Reloads the scene at build index 0, which is not always the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadScene : MonoBehaviour
{
    public void Reinicou()
    {
        SceneManager.LoadScene(0);
    }
}
