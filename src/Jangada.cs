/*
 * The raft collects delivered wood and rope up to set maximums, changes its sprite as it fills,
 * and ends the round when it is complete. Each frame it checks whether the player stands inside
 * its area. If so, it takes everything in the player's inventory and then empties it. When both
 * totals reach their maximums while the player is there, it calls Win on the player's
 * GameFinisher.
 */
using UnityEngine;
using UnityEngine.UI;

public class Jangada : MonoBehaviour {
    public GameObject player;

    public Sprite jangadaSemiPronta;
    public Sprite jangadaCompleta;

    AudioSource audioSourceJangada;

    public int madeiraMaxima = 0;
    public int cordaMaxima = 0;
    public int madeiraTotal { get; set; }
    public int cordaTotal { get; set; }

    // * PEGA O COLISOR DA JANGADA
    private Collider2D collider;
    /// <summary>
    /// The bounds are read once in Start, so the delivery area stays where the raft was at that
    /// moment.
    /// </summary>
    private Bounds colliderBounds;
    PlayerInput playerInput;

    // Start is called before the first frame update
    void Start() {
        audioSourceJangada = gameObject.GetComponent<AudioSource>();

        collider = GetComponent<Collider2D>();
        colliderBounds = collider.bounds;
        playerInput = player.GetComponent<PlayerInput>();
        // The delivery sound comes from the player's clip set.
        audioSourceJangada.clip = playerInput.handitems;
    }

    public void AdicionarMadeira() {
        madeiraTotal += 1;
        // Several items can arrive in one frame; the isPlaying check keeps the sound from
        // restarting for each one.
        if (!audioSourceJangada.isPlaying) {
            audioSourceJangada.Play();
        }

        // The total is capped at the maximum, so extra wood is lost.
        if (madeiraTotal > madeiraMaxima) {
            madeiraTotal = madeiraMaxima;
        }


        // Integer division decides the half-built sprite. For example, with maximums of 10 wood
        // and 10 rope it appears at 5 wood and 2 rope.
        if (madeiraTotal >= madeiraMaxima / 2 && cordaTotal >= cordaMaxima / 5) {
            gameObject.GetComponent<SpriteRenderer>().sprite = jangadaSemiPronta;
        }

        // This check runs only when wood is added, so the complete sprite is chosen when wood
        // arrives.
        if (madeiraTotal >= madeiraMaxima && cordaTotal >= cordaMaxima) {
            gameObject.GetComponent<SpriteRenderer>().sprite = jangadaCompleta;
        }
    }

    public void AdicionarCorda() {
        cordaTotal += 1;
        if (!audioSourceJangada.isPlaying) {
            audioSourceJangada.Play();
        }

        if (cordaTotal > cordaMaxima) {
            cordaTotal = cordaMaxima;
        }
    }

    private void Update() {
        // The player must be inside the raft's box, trimmed by 32 at the top and 16 on the right.
        if (player.transform.position.y >= colliderBounds.min.y)
            if (player.transform.position.y <= colliderBounds.max.y - 32)
                if (player.transform.position.x >= colliderBounds.min.x)
                    if (player.transform.position.x <= colliderBounds.max.x - 16) {
                        Inventario playerInventario = player.GetComponent<Inventario>();
                        playerInventario.UsarItens();
                        // Must follow UsarItens; otherwise the same items would be counted again
                        // on the next frame.
                        playerInventario.RemoverItens();
                        //such vitory
                        if (cordaTotal == cordaMaxima && madeiraTotal == madeiraMaxima) {
                            player.gameObject.GetComponent<GameFinisher>().Win();
                        }
                    }
    }
}
