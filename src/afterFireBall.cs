/*
 * Once at Start, picks one of five explosion clips at random and plays it, then throws this object
 * upward with a random impulse and a random sideways speed.
 */
using UnityEngine;

public class afterFireBall : MonoBehaviour {
    AudioSource audio;
    Rigidbody2D rb;
    float rndX;
    float rndY;

    public AudioClip boom1;
    public AudioClip boom2;
    public AudioClip boom3;
    public AudioClip boom4;
    public AudioClip boom5;
    int i;
	// Use this for initialization
	void Start () {
        audio = GetComponent<AudioSource>();
        // The integer overload of Random.Range excludes the upper bound, so i is 1 to 5 and
        // exactly one clip is set.
        i = Random.Range(1, 6);
        if (i == 1)
        {
            audio.clip = boom1;
        }

        if (i == 2)
        {
            audio.clip = boom2;
        }
        if (i == 3)
        {
            audio.clip = boom3;
        }
        if (i == 4)
        {
            audio.clip = boom4;
        }
        if (i == 5)
        {
            audio.clip = boom5;
        }
        audio.Play();
        rndX = Random.Range(-4f, 4f);
        rndY = Random.Range(12f, 22f);
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * rndY, ForceMode2D.Impulse);
        // This keeps the vertical speed from the impulse (rndY divided by the body's mass) and
        // replaces the horizontal speed with rndX.
        rb.velocity = new Vector2(rndX, rb.velocity.y);
	}
}
