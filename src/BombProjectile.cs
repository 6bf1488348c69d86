/*
 * Launches a bomb sideways and bursts it once, 1.1 seconds after spawn or when it hits an object
 * tagged hero or bot, whichever comes first. A burst spawns two afterFireBall objects and destroys
 * the bomb 0.3 seconds later.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BombProjectile : MonoBehaviour
{
    private Rigidbody2D rb;
    private Animator anim;
    public float speed = 27;
    public GameObject afterFireBall;
    bool boomcan = true;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        Invoke("bang", 1.1f);
        rb.velocity = new Vector2(speed, rb.velocity.y);
    }


    void OnCollisionEnter2D(Collision2D other)
    {
        // Hits on any other tag leave the bomb flying until its timer fires.
        if (other.gameObject.tag == "hero" || other.gameObject.tag == "bot")
            bang();
    }

    void bang()
    {
        // The timer and each hit before the bomb is gone call bang, so boomcan lets only the first
        // one burst.
        if (!boomcan) return;
        boomcan = false;
        anim.SetInteger("Bomb", 2);
        Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
        Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
        Destroy(gameObject, 0.3f);
    }
}
