/*
 * Caches the PlayerInput and Animator on the same object and stores a cutscene point at (320, 32)
 * on Start. ResolverTurno counts the turn and starts a cutscene: the arrows are off, hunger and cold
 * hold still, and Update walks the player to the cutscene point; on arrival play goes on.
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

    public void ResolverTurno()
    {
        turnoAtual++;
        playerInput.emCutscene = true;
        playerInput.movimentoHabilitado = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!playerInput.emCutscene) return;

        Vector2 falta = posicaoCutscene - playerInput.posicao;
        if (falta == Vector2.zero)
        {
            playerInput.emCutscene = false;
            playerInput.movimentoHabilitado = true;
            playerAnimator.Play("IdleBaixo");
            return;
        }

        // One step a frame at the walking speed, shortened to land on the point.
        float passo = playerInput.velocidadeHorizontal;
        Vector3 velocity = new Vector3(Mathf.Clamp(falta.x, -passo, passo), Mathf.Clamp(falta.y, -passo, passo));
        playerInput.playerMovimento.Mover(velocity);

        if (velocity.x > 0)
            playerAnimator.Play("AndandoDireita");
        else if (velocity.x < 0)
            playerAnimator.Play("AndandoEsquerda");
        else if (velocity.y > 0)
            playerAnimator.Play("AndandoCima");
        else
            playerAnimator.Play("AndandoBaixo");
    }

}
