/*
 * Handles an object that plays a sound once when it first touches an object tagged "active" and
 * removes it, plays a hit sound when struck by bullet or bullet3, and on reaching water spawns
 * four splash copies and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Jumper : MonoBehaviour
{

    bool flash = true;
    bool check;

 public GameObject waterwool;
 public AudioClip kolo;
 public AudioClip kick;

 AudioSource audio;
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other2)
    {

		// The check flag makes this fire only for the first "active" object touched.
		if (other2.tag == "active" && !check) {
			check = true;
			Destroy (other2.gameObject);
             audio.clip = kolo;
            audio.Play();
		}
    }

    void OnCollisionEnter2D(Collision2D other) {
        if (other.gameObject.tag == "water") {
            waterflash();
        }

        if (other.gameObject.tag == "bullet" || other.gameObject.tag == "bullet3") {
            audio.clip = kick;
            audio.Play();
        }

    }

    void waterflash()
    {

        // The flash flag limits the splash to once; dest runs 0.1 seconds later, after the copies
        // are spawned.
        if (flash)
        {
            Invoke("dest", 0.1f);

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            flash = false;

        }
    }

    void dest() {
        Destroy(gameObject);
    }
}
