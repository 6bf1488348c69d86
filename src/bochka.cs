/*
 * A barrel that explodes when an object with a bullet tag touches it, through a solid collision or
 * a trigger. bang stops it, kicks it upward, starts the explosion animation, spawns four
 * afterFireBall objects and destroys it 0.35 seconds later.
 */
using UnityEngine;

public class bochka : MonoBehaviour {
    Animator anim;
    Rigidbody2D rb;
    public GameObject afterFireBall;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
	}
    void OnCollisionEnter2D(Collision2D other)
    {
        // Both tag groups lead to the same call, and the trigger handler below accepts the same
        // six tags, so either kind of contact explodes the barrel.
        if ((other.gameObject.tag == "bullet")|| (other.gameObject.tag == "bulletforenemy"))
        {
            bang();
        }
        if ((other.gameObject.tag == "bullet3") ||
        (other.gameObject.tag == "bullet7") ||
        (other.gameObject.tag == "bullet4") ||
        (other.gameObject.tag == "bullet5"))
        {
            bang();
        }
    }
    
    void OnTriggerEnter2D(Collider2D other2)
    {
        if ((other2.tag == "bullet") || (other2.tag == "bulletforenemy"))
        {
            bang();
        }
        if ((other2.tag == "bullet3") ||
        (other2.tag == "bullet7") || 
        (other2.tag == "bullet4") ||
        (other2.tag == "bullet5"))
        {
            bang();
        }
    }
    void bang()
    {
        // Zeroing the velocity first makes the upward kick the same whatever the barrel was doing.
        // The impulse of 155 along its up axis then gives a speed of 155 divided by its mass.
        rb.velocity = Vector3.zero;
        rb.AddForce(transform.up * 155f, ForceMode2D.Impulse);
        // Sets the Animator integer Bam to 2, and the controller's transitions decide which state
        // plays.
        anim.SetInteger("Bam", 2);
        // All four spawn at the same point, 0.2 units below the barrel at z -0.3, with no
        // rotation.
        Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
        Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
        Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
        Instantiate(afterFireBall, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
        // Until this delayed destroy runs, each further bullet contact calls bang again, adding
        // another kick and four more objects.
        Destroy(gameObject, 0.35f);
    }


}
