/*
 * Moves a bullet right at a constant horizontal speed. Velocity is reapplied every frame, so
 * collisions can't stop it, while vertical motion is left to physics.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class bullet2 : MonoBehaviour
{
    private Rigidbody2D rb;
    public float speed = 27;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        rb.velocity = new Vector2(speed, rb.velocity.y);
    }

    void OnCollisionEnter2D(Collision2D other)
    {
    }
}
