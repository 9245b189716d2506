/*
 * Moves the player inside a screen area measured in tiles, either by a free velocity in Mover or
 * by fixed vertical steps in MoverVertical. Start works out the area's width and height from
 * PlayerInput's tile counts and tile size, so playerInput must be assigned before Start runs.
 * Mover shortens each axis of the velocity so the position tracked in PlayerInput stays inside
 * that area, then moves both the transform and that tracked position by the same amount.
 * MoverVertical checks the transform's own y against 0 and 320 instead, and picks an idle
 * animation by direction and by whether the player is in water.
 */
using UnityEngine;

public class PlayerMovimento : MonoBehaviour
{
    public PlayerInput playerInput;
    Animator playerAnimator;
    int alturaDaTela;
    int larguraDaTela;

    // Start is called before the first frame update
    void Start()
    {
        // For example, 10 vertical tiles of size 32 give a height of 320; the collision checks
        // below measure against these two values.
        alturaDaTela = playerInput.numTilesVerticais * playerInput.tamanhoTile;
        larguraDaTela = playerInput.numTilesHorizontais * playerInput.tamanhoTile;

        playerAnimator = gameObject.GetComponent<Animator>();
    }
    public void Mover(Vector3 velocity)
    {
        if (velocity.x != 0)
        {
            ChecarColisaoHorizontal(ref velocity);
        }

        if (velocity.y != 0)
        {
            ChecarColisaoVertical(ref velocity);
        }

        // The transform and the tracked position get the same clamped step, so the two stay in
        // step only while nothing else moves either one.
        transform.Translate(velocity);
        playerInput.posicao = new Vector2(playerInput.posicao.x += velocity.x, playerInput.posicao.y += velocity.y);
    }
    public void MoverVertical(int direcaoMovimento)
    {
        if (direcaoMovimento == 1)
        {
            // A step that would pass 320 is skipped entirely rather than shortened, but the idle
            // animation below still changes.
            if (transform.position.y + playerInput.velocidadeVertical <= 320)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + playerInput.velocidadeVertical);
            }

            if (playerInput.dentroDagua)
            {
                playerAnimator.Play("IdleCimaAgua");
            }
            else
            {
                playerAnimator.Play("IdleCima");

            }
        }
        else
        {
            if (transform.position.y - playerInput.velocidadeVertical >= 0)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - playerInput.velocidadeVertical);
            }

            if (playerInput.dentroDagua)
            {
                playerAnimator.Play("IdleBaixoAgua");
            }
            else
            {
                playerAnimator.Play("IdleBaixo");

            }

        }
    }

    void ChecarColisaoHorizontal(ref Vector3 velocity)
    {
        if (velocity.x > 0)
        {
            if (playerInput.posicao.x + velocity.x > larguraDaTela - 16)
            {
                // Shortens the step so it lands exactly on the right limit; for example, with a
                // width of 320, x at 300 and a step of 10, the step becomes 4 and x ends at 304.
                velocity.x = larguraDaTela - 16 - playerInput.posicao.x;
            }
        }
        if (velocity.x < 0)
        {
            // A step that would go left of 0 is cancelled, not shortened to reach 0.
            if (playerInput.posicao.x + velocity.x < 0)
            {
                velocity.x = 0;
            }
        }
    }

    void ChecarColisaoVertical(ref Vector3 velocity)
    {
        if (velocity.y > 0)
        {
            // The top limit stays 96 units below the area's height, unlike the 16-unit margin on
            // the right.
            if (playerInput.posicao.y + velocity.y > alturaDaTela - 96)
            {
                velocity.y = alturaDaTela - 96 - playerInput.posicao.y;
            }
        }
        if (velocity.y < 0)
        {
            if (playerInput.posicao.y + velocity.y < 0)
            {
                velocity.y = 0;
            }
        }
    }
}
