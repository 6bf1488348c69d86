/*
 * A bird waits until the hero or a bot enters its trigger, then switches its animation and drifts
 * toward flag every frame. A trigger with a bullet tag kills it with seven blood objects.
 */
using UnityEngine;

public class birdfly : MonoBehaviour {
    /// <summary>
    /// False until the hero or a bot arrives. Nothing clears it afterward, so the bird keeps moving
    /// toward flag from then on.
    /// </summary>
    bool check;
    public Transform flag;
    public GameObject blood;
    Animator anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        if (check == true)
        {
            // Each frame covers 0.27 × deltaTime of the remaining distance, about 0.0045 at 60
            // frames per second. The bird slows as it closes in and approaches flag without a
            // fixed arrival time.
            transform.position = Vector3.Lerp(transform.position, flag.position, 0.27f * Time.deltaTime);
        }
    }
    void OnTriggerEnter2D(Collider2D other2)
    {
        if ((other2.tag == "hero") || (other2.tag == "bot"))
        {
            check = true;
            // Sets the Animator integer fly to 2, and the controller's transitions decide which
            // state follows.
            anim.SetInteger("fly", 2);
        }
        // This check is separate from the hero check, so a bullet kills the bird whether or not it
        // has started flying.
        if ((other2.tag == "bullet") || (other2.tag == "bulletforenemy") || (other2.tag == "bullet3") || (other2.tag == "bullet7") || (other2.tag == "bullet4") || (other2.tag == "bullet5"))
        {
            Instantiate(blood, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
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
