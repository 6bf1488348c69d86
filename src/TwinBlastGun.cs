/*
 * Fires on the same button-moved test as the other guns, with a 0.55 second cooldown. Each shot
 * spawns a fireball and a bullet on the side chosen by this object's z, both of which are soon
 * destroyed, then plays gun1boom and shows the reload marker for 0.45 seconds.
 */
using UnityEngine;

public class TwinBlastGun : MonoBehaviour {

	 private AudioSource audio;
	 public bool canfire = true;

     public GameObject bulletLeft;
	 public GameObject bulletRight;
	 public GameObject fireBall;
     public GameObject firebtn;
	 public GameObject reloadgun;

	 private float posBtnFire;
	 public AudioClip gun1boom;

    void Start () {
		posBtnFire = firebtn.transform.position.y;
	    audio = GetComponent<AudioSource>();
    }
   
    void Update () {
		if (posBtnFire != firebtn.transform.position.y && canfire)
		{
			// True for every z except exactly -1.19, which alone selects the right-hand shot.
			if (transform.position.z == -1.2f || transform.position.z != -1.2f && transform.position.z != -1.19f) {
				canfire = false;
				// The 0.55 second cooldown outlasts the 0.45 second marker, so the marker
				// disappears 0.1 seconds before the next shot is allowed.
				Invoke("respawnBullet", 0.55f);
				gunfireleft();
			}
			if (transform.position.z == -1.19f)
			{
				canfire = false;
				Invoke("respawnBullet", 0.55f);
				gunfireright();
			}
		}
    }

	void gunfireleft() {
			// The fireball at x-0.5 lasts 0.07 seconds; the bullet at x-1 on z -1.2 lasts 0.36
			// seconds.
			GameObject fB = Instantiate (fireBall, new Vector3(transform.position.x-0.5f, transform.position.y+0.07f, -1.45f), Quaternion.identity);
			Destroy(Instantiate (bulletLeft, new Vector3(transform.position.x-1f, transform.position.y+0.07f, -1.2f), Quaternion.identity), 0.36f);
			Destroy(fB, 0.07f);
			audio.clip = gun1boom;
			audio.Play();
			reloadgun.SetActive(true);
			Invoke("reloadguns", 0.45f);
	}

	void gunfireright() {
			// Right shots reuse the same fireBall prefab, mirrored to x+0.5, with the bullet at
			// x+1.
			GameObject fB = Instantiate (fireBall, new Vector3(transform.position.x+0.5f, transform.position.y+0.07f, -1.45f), Quaternion.identity);
			Destroy(Instantiate (bulletRight, new Vector3(transform.position.x+1f, transform.position.y+0.07f, -1.2f), Quaternion.identity), 0.36f);
			Destroy(fB, 0.07f);
			audio.clip = gun1boom;
			audio.Play();
			reloadgun.SetActive(true);
			Invoke("reloadguns", 0.45f);
	}

	void respawnBullet() {
		canfire = true;
	}

	void reloadguns() {
		reloadgun.SetActive(false);
	}
}
