using UnityEngine;

/// <summary>
/// Fourth lane current; same behaviour as Onda2 with its own overlay.
/// </summary>
public class Onda4 : MonoBehaviour {
    public PlayerMovimento playerMovimento;
    public PlayerInput playerInput;
    GameObject player;
    private Collider2D collider;
    private Bounds colliderBounds;
    public float velocidadeOnda;
    Animator animator;
    int direcaoCorrente = -1;//Esquerda, Direita
    bool correnteMudou = false;

    // Start is called before the first frame update
    void Start() {
        collider = gameObject.GetComponent<Collider2D>();
        colliderBounds = collider.bounds;
        player = playerMovimento.gameObject;
        // Needs an object named ondaPorCima4 with an Animator.
        animator = GameObject.Find("ondaPorCima4").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update() {
        if (!correnteMudou) {
            correnteMudou = true;
            Invoke("MudarCorrente", Random.Range(3f,15f));//Chama a função MudarCorrente em 3-15 segundos, randomizando
        }
        if (player.transform.position.y >= colliderBounds.min.y) {
            if (player.transform.position.y <= colliderBounds.max.y - 32f) {
                // Drift is per frame, with no deltaTime scaling.
                playerMovimento.Mover(new Vector3(velocidadeOnda,0,0));
                playerInput.dentroDagua = true;
            }
        }

        Collider2D[] colliders = Physics2D.OverlapAreaAll(colliderBounds.min,colliderBounds.max);
        foreach(Collider2D collider in colliders){
            if(collider.CompareTag("Item")){
                collider.transform.Translate(new Vector3(velocidadeOnda, 0,0));
            }
        }
    }
    
    void MudarCorrente() {
        float direcaoPrevia = Mathf.Sign(velocidadeOnda);
        // A magnitude from 1 to 2.5 with a random sign.
        velocidadeOnda = Random.Range(1f, 2.5f) * Mathf.Sign(Random.value * 2 - 1);//Random.Range(-1f, 1f) gera valor muito perto de 0 e a onda buga
        animator.speed = Mathf.Abs(velocidadeOnda);
        // Sign of 0 is 1, so a zero speed counts as rightward.
        if(direcaoPrevia != Mathf.Sign(velocidadeOnda)) {
            Vector3 escalaModificadaNegativa = animator.gameObject.transform.localScale;
            escalaModificadaNegativa.x *= -1;
            animator.gameObject.transform.localScale = escalaModificadaNegativa;
        }
        correnteMudou = false;
    }
}
