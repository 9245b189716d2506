/*
 * Caches the PlayerInput and Animator on the same object and stores a cutscene point at (320, 32)
 * on Start; ResolverTurno has an empty body.
 */
using UnityEngine;

public class TurnoControl : MonoBehaviour
{
    PlayerInput playerInput;
    Animator playerAnimator;
    Vector2 posicaoCutscene;

    int turnoAtual = 1;

    // Start is called before the first frame update
    void Start()
    {
        playerInput = gameObject.GetComponent<PlayerInput>();
        playerAnimator = gameObject.GetComponent<Animator>();
        posicaoCutscene = new Vector2(320, 32);
    }

    public void ResolverTurno() { }

}
