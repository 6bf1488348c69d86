/*
 * The body starts kinematic, so gravity and forces leave it alone. Its first collision or trigger
 * contact makes it dynamic, after which it falls.
 */
using UnityEngine;

public class wheell : MonoBehaviour
{
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.isKinematic = true;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        rb.isKinematic = false;
    }
    void OnTriggerEnter2D(Collider2D other2)
    {
        rb.isKinematic = false;
    }
}
