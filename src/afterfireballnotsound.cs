/*
 * Like afterFireBall, but silent: at Start it gives the same random upward impulse and sideways
 * speed.
 */
using UnityEngine;

public class afterfireballnotsound : MonoBehaviour {
    Rigidbody2D rb;
    float rndX;
    float rndY;

	void Start () {
        rndX = Random.Range(-4f, 4f);
        rndY = Random.Range(12f, 22f);
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * rndY, ForceMode2D.Impulse);
        rb.velocity = new Vector2(rndX, rb.velocity.y);
    }
}
