using UnityEngine;

public class Areia : MonoBehaviour {
    public PlayerMovimento playerMovimento;
    public PlayerInput playerInput;

    private GameObject player;
    private Collider2D collider;
    private Bounds colliderBounds;

    // Start is called before the first frame update
    void Start() {
        // Bounds are read once here, so moving or resizing the sand collider later is not seen by
        // Update.
        collider = gameObject.GetComponent<Collider2D>();
        colliderBounds = collider.bounds;
        player = playerMovimento.gameObject;
    }

    // Update is called once per frame
    void Update() {
        //min é canto inferior esquerdo, max é canto superior direito.
        if (player.transform.position.y >= colliderBounds.min.y)
            if (player.transform.position.y <= colliderBounds.max.y - 32f) {
                // Leaving the water ends the wave turn only on the frame the player first reaches
                // the sand band.
                if (playerInput.dentroDagua) {
                    player.GetComponent<TurnoControl>().ResolverTurno();
                }

                if (playerInput.dentroDagua)
                    playerInput.gameObject.GetComponent<Animator>().Play("IdleBaixo");

                // The top 32 units of the collider are excluded, so the player counts as on sand
                // only below that strip.
                playerInput.dentroDagua = false;
            }
    }
}
