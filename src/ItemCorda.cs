/*
 * A rope pickup that checks every frame whether its collider's box overlaps anything tagged
 * Player. If it does, it tries to go into the player's inventory. It plays the pickup sound and
 * removes itself only when a slot was free, so with a full inventory it stays in the water. It
 * also removes itself once it drifts past either side of the 0 to 640 screen.
 */
using UnityEngine;

public class ItemCorda : MonoBehaviour {
    PlayerInput playerInput;
    Inventario inventario;
    private GameObject player;
    private Collider2D collider;
    private Bounds colliderBounds;

    // Start is called before the first frame update
    void Start() {
        playerInput = GameObject.Find("jogador").GetComponent<PlayerInput>();
        inventario = playerInput.GetComponent<Inventario>();
        collider = gameObject.GetComponent<Collider2D>();
        player = playerInput.gameObject;
    }

    // Update is called once per frame
    void Update() {
        colliderBounds = collider.bounds;
        Vector2 min = new Vector2(colliderBounds.min.x, colliderBounds.min.y);
        Vector2 max = new Vector2(colliderBounds.max.x, colliderBounds.max.y);
        Collider2D[] colliders = Physics2D.OverlapAreaAll(min, max);
        foreach (Collider2D collider in colliders) {
            if (collider.CompareTag("Player")) {
                // If AdicionarItem returns false, the rope stays in play.
                if (inventario.AdicionarItem(Inventario.itens.corda)) {
                    playerInput.audioSourceCamera.PlayOneShot(playerInput.item);
                    Destroy(gameObject);
                }
            }
        }

        // The spawner places items at exactly 0 or 640, which this test does not catch, so a new
        // item is not removed on its first frame.
        if (transform.position.x < 0 || transform.position.x > 640) {
            Destroy(gameObject);
        }
    }
}
