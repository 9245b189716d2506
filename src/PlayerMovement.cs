/*
 * Moves the object with the arrow keys and slows it while it is inside triggers tagged "Mar".
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float speed;
    public float delay;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            // speed is a distance per frame, not per second, and pressing two keys together moves
            // on both axes.
            transform.Translate(Vector2.right * speed);
        }
        if(Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Translate(-Vector2.right * speed);
        }
        if(Input.GetKey(KeyCode.UpArrow))
        {
            transform.Translate(Vector2.up * speed);
        }
        if(Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(-Vector2.up * speed);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("Mar"))
        {
            // Each "Mar" trigger entered subtracts delay once, and leaving it adds delay back, so
            // overlapping triggers stack.
            speed -= delay;
            Debug.Log("Nadou");
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("Mar"))
        {
            speed += delay;
            Debug.Log("Andou");
        }
    }
}
