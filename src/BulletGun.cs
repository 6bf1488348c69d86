/*
 * Fires one bullet when the fire button object has moved from the height it had at Start, then
 * blocks further shots for 1.05 seconds. Update picks a left or right shot from this object's z
 * position. Each shot plays gun3boom, spawns a bullet beside the gun and shows the reload marker,
 * which is hidden again after 0.8 seconds.
 */
using UnityEngine;

public class BulletGun : MonoBehaviour {

	 private AudioSource audio;
     public bool canfire = true;

     public GameObject bulletLeft;
	 public GameObject bulletRight;
     public GameObject firebtn;
	 public GameObject reloadgun;

	 /// <summary>
	 /// Fire button height captured once in Start; any later difference in Update counts as a
	 /// press.
	 /// </summary>
	 private float posBtnFire;
	 public AudioClip gun3boom;

    void Start () {
		posBtnFire = firebtn.transform.position.y;
	    audio = GetComponent<AudioSource>();
    }
   
    void Update () {
		if (posBtnFire != firebtn.transform.position.y && canfire)
		{
			// This condition reduces to "z is not exactly -1.19", so every other z, even one close
			// to it, fires left, and the two branches never both run in one frame.
			if (transform.position.z == -1.2f || transform.position.z != -1.2f && transform.position.z != -1.19f) {
				canfire = false;
				// Invoke finds the method by its string name, so renaming respawnBullet silently
				// stops canfire from ever turning true again.
				Invoke("respawnBullet", 1.05f);
				gunfireleft();
			}
			if (transform.position.z == -1.19f)
			{
				canfire = false;
				Invoke("respawnBullet", 1.05f);
				gunfireright();
			}
		}
    }

	void gunfireleft() {
		audio.clip = gun3boom;
		audio.Play();
		Instantiate (bulletLeft, new Vector3(transform.position.x-0.05f, transform.position.y+0.06f, -1.2f), Quaternion.identity);
		reloadgun.SetActive(true);
		Invoke("reloadguns", 0.8f);
	}

	void gunfireright() {
		audio.clip = gun3boom;
		audio.Play();
		Instantiate (bulletRight, new Vector3(transform.position.x+0.05f, transform.position.y+0.06f, -1.2f), Quaternion.identity);
		reloadgun.SetActive(true);
		Invoke("reloadguns", 0.8f);
	}

	void respawnBullet() {
		canfire = true;
	}

	void reloadguns() {
		reloadgun.SetActive(false);
	}
}
