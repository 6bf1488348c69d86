/*
 * Launches a shell sideways and bursts it on its first collision or 1.1 seconds after spawn,
 * whichever comes first. A burst spawns three afterFireBall objects just below the shell, sets the
 * Boom animator value to 2 and destroys the shell 0.28 seconds later.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ExplosiveShell : MonoBehaviour
{
    private Rigidbody2D rb;
    private Animator anim;
    public float speed = 27;
    bool can = true;
    bool boomcan = true;
    private float random;
    public GameObject afterFireBall;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        Invoke("bang", 1.1f);
        // Velocity is set only once, so gravity and collisions can change it afterwards.
        rb.velocity = new Vector2(speed, rb.velocity.y);
    }

    void bang()
    {
        // Both the collision and the timed Invoke can reach bang, so boomcan makes the burst run
        // only once.
        if (boomcan)
        {
            boomcan = false;
            can = false;
            Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.4f, -1.9f),
                Quaternion.identity);
            Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.4f, -1.9f),
                Quaternion.identity);
            Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.4f, -1.9f),
                Quaternion.identity);
            anim.SetInteger("Boom", 2);
            Destroy(gameObject, 0.28f);
        }
    }

    void OnCollisionEnter2D(Collision2D other2)
    {
            bang();
    }
}
