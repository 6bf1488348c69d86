/*
 * Plays a kick sound when a bullet, the hero or a bot hits it. On first touching water, it plays a
 * splash, spawns five waterwool objects just below itself and destroys itself two seconds later.
 */
using UnityEngine;

public class bigball : MonoBehaviour {

    public GameObject waterwool;
    public AudioClip splash;
    public AudioClip kick;
    AudioSource audio;

    /// <summary>
    /// Cleared on the first water contact, so later water hits during the two-second wait spawn no
    /// more waterwool and schedule no second destroy.
    /// </summary>
    bool flash = true;
	// Use this for initialization
	void Start () {
        audio = GetComponent<AudioSource>();
	}
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "water")
        {
            waterflash();
        }
        if((other.gameObject.tag == "bullet") ||
        (other.gameObject.tag == "bullet3") ||
        (other.gameObject.tag == "bullet4") ||
        (other.gameObject.tag == "bullet5") ||
        (other.gameObject.tag == "hero") ||
        (other.gameObject.tag == "bot"))
        {
            // There is only one AudioSource, so a kick cuts off a splash that is still playing,
            // and the reverse.
            audio.clip = kick;
            audio.Play();
        }
    }

    void waterflash()
    {
        if (flash == true)
        {
            // dest is called by name through Invoke, so renaming that method silently stops the
            // ball from being removed.
            Invoke("dest", 2.0f);
            audio.clip = splash;
            audio.Play();
            // All five copies appear at the same point, 0.2 units below the ball at z -2.3.
            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
            flash = false;
        }
    }
    void dest()
    {
        Destroy(gameObject);
    }

}
