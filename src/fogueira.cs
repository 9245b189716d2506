/*
 * Keeps the thermometer's pertoDaFogueira flag up to date and moves the slider while the object
 * named "jogador" stands inside this object's collider bounds, which are read once in Start. The
 * inside region is trimmed by 32 at the top and 16 on the right. For example, bounds running from
 * 100 to 164 on x accept x between 100 and 148.
 */
using UnityEngine;

public class fogueira : MonoBehaviour
{
    public ThermoController thermoController;

    GameObject player;
    Collider2D collider;
    Bounds colliderBounds;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("jogador");
        collider = gameObject.GetComponent<Collider2D>();
        colliderBounds = collider.bounds;

    }

    // Update is called once per frame
    void Update()
    {
        if (player.transform.position.y >= colliderBounds.min.y
            && player.transform.position.y <= colliderBounds.max.y - 32
            && player.transform.position.x >= colliderBounds.min.x
            && player.transform.position.x <= colliderBounds.max.x - 16)
        {
            // A negative maximum step makes MoveTowards move away from 10, at five times the
            // thermometer's base rate.
            thermoController.termometro.value = Mathf.MoveTowards(thermoController.termometro.value, 10, thermoController.velocidadeTermometro * 5 * -1 * Time.deltaTime);
            // ThermoController reads this flag in its own Update, which can run before or after
            // this one within a frame.
            thermoController.pertoDaFogueira = true;
        }
        else thermoController.pertoDaFogueira = false;
    }
}
