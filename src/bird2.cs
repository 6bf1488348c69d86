/*
 * Kills the bird when a trigger with a bullet tag enters it. Six blood objects appear 0.2 units
 * below it at z -0.3, then its object is destroyed.
 */
using UnityEngine;

public class bird2 : MonoBehaviour {
    public GameObject blood;
    void OnTriggerEnter2D(Collider2D other2)
    {
        // Only these six tags count, and any other trigger that enters, including the hero, has no
        // effect.
        if ((other2.tag == "bullet") || (other2.tag == "bulletforenemy") || (other2.tag == "bullet3") || (other2.tag == "bullet7") || (other2.tag == "bullet4") || (other2.tag == "bullet5"))
        {
            // The blood is spawned before Destroy, so every copy takes the bird's position at the
            // moment of the hit.
            Instantiate(blood, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(blood, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(blood, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(blood, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(blood, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(blood, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Destroy(gameObject);

        }

    }
}
