/*
 * A food can pickup that checks every frame whether its collider's box overlaps anything tagged
 * Player. On contact it raises the hunger bar right away and is destroyed. Because it never uses
 * the inventory, a can is picked up even when all three slots are full. It also removes itself
 * once it drifts outside the 0 to 640 horizontal range.
 */
using UnityEngine;

public class ItemLata : MonoBehaviour {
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
                // RetardarFome adds 2 to the hunger bar, up to 10: 7 becomes 9, and 9 becomes 10.
                GameObject.Find("SliderFome").GetComponent<FomeController>().RetardarFome();
                playerInput.audioSourceCamera.PlayOneShot(playerInput.item);
                Destroy(gameObject);
            }
        }

        // Items spawn at exactly 0 or 640, so they are removed only after moving past the edge.
        if (transform.position.x < 0 || transform.position.x > 640) {
            Destroy(gameObject);
        }
    }
}
