/*
 * Drives a Rigidbody2D character. Horizontal speed comes from InputHorizontal, which other
 * components set, and Jump adds upward speed only while the feet collider touches a platform
 * layer. Update turns changes in the grounded and moving states into one-shot events, FixedUpdate
 * writes the velocity, and LateUpdate flips the object to face the input direction. The public
 * feet-collision methods, which a collision relay can call, track the platform body under the
 * player so its horizontal motion is carried over. As a network behaviour it tints the local
 * player's mesh blue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System.Linq;
using UnityEngine.Networking;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerController : NetworkBehaviour
{
    public float walkSpeed = 1;
    public float jumpSpeed = 5;
    public float inputHorizontal = 0;
    public float InputHorizontal {
        get {
            return inputHorizontal;
        }
        set {
            inputHorizontal = value;
        }
    }
    public LayerMask platformLayers = -1;
    public Collider2D feetCollider;


    public UnityEvent OnJump;
    public UnityEvent OnLand;
    public UnityEvent OnMoving;
    public UnityEvent OnStop;
    public UnityEvent OnAir;

    private Rigidbody2D rb;
    private bool isGrounded = false;
    private bool isMoving = false;
    private Rigidbody2D groundRigidbody;
    private Vector2 groundLastPos;
    private List<Collider2D> groundColliders = new List<Collider2D>();

    void Awake() {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        CheckGround();
        CheckMoving();
    }

    void CheckGround() {
        // The grounded flag comes from the feet collider's contact with platformLayers, not from
        // the groundColliders list.
        var isInGroundNow = feetCollider.IsTouchingLayers(platformLayers.value);

        // Events fire only on a change, so landing raises OnLand once instead of every frame.
        if (isGrounded != isInGroundNow) {
            isGrounded = isInGroundNow;

            if (isGrounded) {
                OnLand.Invoke();
            } else {
                OnAir.Invoke();
            }
        }
    }

    void CheckMoving() {
        // Input with a magnitude below 0.01 counts as stopped, which absorbs small axis drift.
        var isMovingNow = Mathf.Abs(inputHorizontal) > 0.01f;

        if (isMoving != isMovingNow) {
            isMoving = isMovingNow;

            if (isMoving) {
                OnMoving.Invoke();
            } else {
                OnStop.Invoke();
            }
        }
    }

    void FixedUpdate() {
        var velocity = rb.velocity;
        // The x speed is overwritten on every physics step, so horizontal forces from elsewhere do
        // not build up; y is left to gravity and Jump.
        velocity.x = walkSpeed * inputHorizontal;

        rb.velocity = velocity;

        if (groundRigidbody) {
            // Carries the player along with a moving platform. For example, a platform that moved
            // 0.1 during a 0.02 s step adds 5 units per second to x. Vertical platform motion is
            // dropped.
            var diff = groundRigidbody.position - groundLastPos;
            groundLastPos = groundRigidbody.position;
            diff.y = 0;
            if (diff != Vector2.zero) {
                rb.velocity += diff / Time.fixedDeltaTime;
            }
        }
    }

    void LateUpdate() {
        if (inputHorizontal != 0) {
            // Flips only when the sign of the input and the facing differ; zero input keeps the
            // last facing.
            if ((inputHorizontal > 0) != (transform.localScale.x > 0)) {
                var scale = transform.localScale;
                scale.x *= -1;
                transform.localScale = scale;
            }
        }
    }

    public void Jump() {
        if (isGrounded) {
            var velocity = rb.velocity;
            velocity.y = jumpSpeed;
            rb.velocity = velocity;
            OnJump.Invoke();
        }
    }

    void TryFixNullGroundColliders() {
        for (int i = 0; i < groundColliders.Count; i++) {
            if (groundColliders[i] == null) {
                // In Unity a destroyed collider compares equal to null, so the list is rebuilt
                // without such entries.
                groundColliders = groundColliders.Where((e) => e != null).ToList();
                break;
            }
        }
    }

    void OnDisable() {
        groundColliders.Clear();
    }

    public void OnFeetCollisionEnter(Collision2D col) {
        TryFixNullGroundColliders();

        // A mask of -1 accepts every layer; otherwise the collider's layer bit must be in the
        // mask, so layer 8 is tested against the bit value 256.
        if (platformLayers == -1 || ((1 << col.collider.gameObject.layer) & platformLayers) != 0) {
            groundColliders.Add(col.collider);

            if (col.rigidbody) {
                groundRigidbody = col.rigidbody;
                groundLastPos = groundRigidbody.position;
            }
        }
    }

    public void OnFeetCollisionExit(Collision2D col) {
        TryFixNullGroundColliders();

        if (platformLayers == -1 || ((1 << col.collider.gameObject.layer) & platformLayers) != 0) {
            groundColliders.Remove(col.collider);

            // The carried platform is cleared only when the player leaves that same body.
            if (col.rigidbody && col.rigidbody == groundRigidbody) {
                groundRigidbody = null;
            }
        }
    }

    public override void OnStartLocalPlayer()
    {
        GetComponent<MeshRenderer>().material.color = Color.blue;
    }
}
