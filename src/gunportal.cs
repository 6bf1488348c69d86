/*
 * Sits on a portal: puts out one of the gun portal prefabs, chosen at random, at its place, and
 * another some seconds after the last one was taken. The hero and the bots know the copies by the
 * names Instantiate gives them, such as "gun1portal(Clone)".
 */
using UnityEngine;

public class gunportal : MonoBehaviour {

	public GameObject gun1portal;
	public GameObject gun3portal;
	public GameObject gun4portal;
	public GameObject gun5portal;
	public GameObject gun7portal;
	public float respawn = 3f;
	private GameObject gun;
	private bool wait;

	void Start () {
		spawn ();
	}

	void Update () {
		// The copy counts as gone once it is destroyed by a pickup.
		if (!gun && !wait) {
			wait = true;
			Invoke ("spawn", respawn);
		}
	}

	void spawn () {
		int i = Random.Range (1, 6);
		if (i == 1) {
			gun = Instantiate (gun1portal, transform.position, Quaternion.identity);
		}
		if (i == 2) {
			gun = Instantiate (gun3portal, transform.position, Quaternion.identity);
		}
		if (i == 3) {
			gun = Instantiate (gun4portal, transform.position, Quaternion.identity);
		}
		if (i == 4) {
			gun = Instantiate (gun5portal, transform.position, Quaternion.identity);
		}
		if (i == 5) {
			gun = Instantiate (gun7portal, transform.position, Quaternion.identity);
		}
		wait = false;
	}
}
