/*
 * Reads the arrow keys into a velocity, sends it to PlayerMovimento.Mover and picks a walk
 * animation from the direction and the dentroDagua flag. Other scripts share its public state. The
 * waves set and Areia clears dentroDagua. FomeController reads emCutscene. GameFinisher, the
 * pickups and the raft use its audio sources and clips. The audio sources are assigned in Start,
 * so they stay null until then. Escape quits the application.
 */
using UnityEngine;


public class PlayerInput : MonoBehaviour {
    public int numTilesHorizontais = 0;
    public int numTilesVerticais = 0;
    public int tamanhoTile = 16;
    public Vector2 posicao;
    public PlayerMovimento playerMovimento;
    public float velocidadeHorizontal;
    public float velocidadeVertical;

    public bool movimentoHabilitado = true;
    /// <summary>
    /// The waves set this and Areia clears it; only the choice of animation here depends on it.
    /// </summary>
    public bool dentroDagua = false;
    /// <summary>
    /// While true, FomeController stops hunger from falling.
    /// </summary>
    public bool emCutscene = false;

    public AudioSource audioSourceCamera { get; set; }
    public AudioSource audioSourcePlayer { get; set; }
    private Vector3 velocity;
    Animator animator;

    public AudioClip musica;
    public AudioClip item;
    public AudioClip gameover;
    public AudioClip mar;
    public AudioClip handitems;
    public AudioClip winscreen;


    // Start is called before the first frame update
    void Start() {
        // Sets the stored position to the middle of a 640-wide screen at the start of each scene.
        posicao = new Vector2(320,32);
        animator = gameObject.GetComponent<Animator>();
        audioSourceCamera = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        audioSourcePlayer = gameObject.GetComponent<AudioSource>();
        audioSourcePlayer.clip = musica;
        audioSourcePlayer.Play();
    }

    // Update is called once per frame
    
    
    void Update() {
        //FecharJogo
        if (Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
        }
        
        // Velocity is reset every frame, so the player moves only while a key is held.
        velocity = Vector3.zero;
        if (movimentoHabilitado) {
            // Up takes priority over Down and Right over Left, so opposite keys held together do
            // not cancel out.
            if (Input.GetKey(KeyCode.UpArrow)) {
                velocity.y = velocidadeVertical;
            } else if (Input.GetKey(KeyCode.DownArrow)) {
                velocity.y = -velocidadeVertical;
            }

            if (Input.GetKey(KeyCode.RightArrow)) {
                velocity.x = velocidadeHorizontal;
            } else if (Input.GetKey(KeyCode.LeftArrow)) {
                velocity.x = -velocidadeHorizontal;
            }

            // Mover is called even with zero velocity.
            playerMovimento.Mover(velocity);

            // The parou trigger fires only with no input and the movement flag on.
            if (velocity.x == 0 && velocity.y == 0) {
                animator.SetTrigger("parou");
            }

            // Andando direita
            if (velocity.x > 0) {
                // Horizontal movement decides the animation first, so moving diagonally up and
                // right plays the right-walking clip.
                if(dentroDagua)
                    animator.Play("AndandoDireitaAgua");
                else
                    animator.Play("AndandoDireita");
            }

            // Andando esquerda
            else if (velocity.x < 0) {
                // Reached only when there is no rightward movement.
                if(dentroDagua)
                    animator.Play("AndandoEsquerdaAgua");
                else
                    animator.Play("AndandoEsquerda");
            }

            // Andando cima
            else if (velocity.y > 0) {
                // Vertical clips play only when there is no horizontal input.
                if(dentroDagua)
                    animator.Play("AndandoCimaAgua");
                else
                    animator.Play("AndandoCima");
            }

            // Andando baixo
            else if (velocity.y < 0) {
                // Downward walking, with the water clip while dentroDagua is set.
                if(dentroDagua)
                    animator.Play("AndandoBaixoAgua");
                else
                    animator.Play("AndandoBaixo");
            }
        }
    }
}
