/*
 * One horizontal current band. While the player's y is inside the band (its top trimmed by 32), it
 * pushes the player sideways by velocidadeOnda each frame and marks them as in water. Every
 * collider tagged Item inside the band is moved the same way. At random moments from 3 to 15
 * seconds apart, MudarCorrente picks a new speed and direction and matches the overlay animation
 * to it. Areia later clears dentroDagua.
 */
using UnityEngine;

public class Onda : MonoBehaviour {
    public PlayerMovimento playerMovimento;
    public PlayerInput playerInput;
    GameObject player;
    private Collider2D collider;
    private Bounds colliderBounds;
    public float velocidadeOnda;
    Animator animator;
    int direcaoCorrente = -1;//Esquerda, Direita
    /// <summary>
    /// True while a MudarCorrente call is waiting, so only one change is scheduled at a time.
    /// </summary>
    bool correnteMudou = false;

    // Start is called before the first frame update
    void Start() {
        collider = gameObject.GetComponent<Collider2D>();
        colliderBounds = collider.bounds;
        player = playerMovimento.gameObject;
        animator = GameObject.Find("ondaPorCima1").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update() {
        
        if (!correnteMudou) {
            correnteMudou = true;
            Invoke("MudarCorrente", Random.Range(3f,15f));//Chama a função MudarCorrente em 3-15 segundos, randomizando
        }
        
        if (player.transform.position.y >= colliderBounds.min.y) {
            if (player.transform.position.y <= colliderBounds.max.y - 32f) {
                // This is a fixed step per frame, not scaled by frame time.
                playerMovimento.Mover(new Vector3(velocidadeOnda, 0, 0));
            
                // The idle-in-water animation plays only on the frame the player enters the water.
                if (!playerInput.dentroDagua)
                    player.gameObject.GetComponent<Animator>().Play("IdleCimaAgua");

                playerInput.dentroDagua = true;
            }
        }

        // Items are found by overlap with the band's cached bounds and moved by the same per-frame
        // step as the player.
        Collider2D[] colliders = Physics2D.OverlapAreaAll(colliderBounds.min, colliderBounds.max);
        foreach (Collider2D collider in colliders) {
            if (collider.CompareTag("Item")) {
                collider.transform.Translate(new Vector3(velocidadeOnda, 0, 0));
            }
        }
    }
    
    void MudarCorrente() {
        float direcaoPrevia = Mathf.Sign(velocidadeOnda);
        // The factor Random.value*2-1 runs from -1 to 1, so the product can be small. For example,
        // 2 × -0.4 gives -0.8, which the next check turns into 1.
        velocidadeOnda = Random.Range(1f, 2.5f) * (Random.value * 2 - 1);//Random.Range(-1f, 1f) gera valor muito perto de 0 e a onda buga
        if (velocidadeOnda > -1 && velocidadeOnda < 1) {
            velocidadeOnda = 1;
        }
        // The overlay animates faster for stronger currents: a speed of -2 gives an animator speed
        // of 2.
        animator.speed = Mathf.Abs(velocidadeOnda);
        // The overlay is mirrored only when the direction really flips, so two changes in the same
        // direction leave it as it is.
        if (direcaoPrevia != Mathf.Sign(velocidadeOnda)) {
            Vector3 escalaModificadaNegativa = animator.gameObject.transform.localScale;
            escalaModificadaNegativa.x *= -1;
            animator.gameObject.transform.localScale = escalaModificadaNegativa;
        }
        correnteMudou = false;
    }

}
