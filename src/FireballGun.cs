/*
 * Fires on the same button-moved test as the other guns, with a 1.2 second cooldown. Each shot
 * plays gun4boom and spawns two objects on the side chosen by this object's z: a fireball that is
 * destroyed after 0.25 seconds and a bullet further out. The reload marker is shown for 1.11
 * seconds, 0.09 seconds less than the cooldown.
 */
using UnityEngine;

public class FireballGun : MonoBehaviour {

	 private AudioSource audio;
	 public bool canfire = true;

     public GameObject bulletLeft;
	 public GameObject bulletRight;
	 public GameObject fireBall;
	 public GameObject fireBall2;
     public GameObject firebtn;
	 public GameObject reloadgun;

	 /// <summary>
	 /// Start height of the fire button, compared against its current height in every Update.
	 /// </summary>
	 private float posBtnFire;
	 public AudioClip gun4boom;

    void Start () {
		posBtnFire = firebtn.transform.position.y;
	    audio = GetComponent<AudioSource>();
    }
   
    void Update () {
		if (posBtnFire != firebtn.transform.position.y && canfire)
		{
			// True for every z except exactly -1.19, which is the only position that fires right.
			if (transform.position.z == -1.2f || transform.position.z != -1.2f && transform.position.z != -1.19f) {
				canfire = false;
				Invoke("respawnBullet", 1.2f);
				gunfireleft();
			}
			if (transform.position.z == -1.19f)
			{
				canfire = false;
				Invoke("respawnBullet", 1.2f);
				gunfireright();
			}
		}
    }

	void gunfireleft() {
			audio.clip = gun4boom;
			audio.Play();
			// The fireball sits 0.5 left of the gun on z -1.45 and the bullet 0.76 left on z -1.2;
			// only the fireball is destroyed by this class.
			GameObject fB = Instantiate (fireBall, new Vector3(transform.position.x-0.5f, transform.position.y+0.05f, -1.45f), Quaternion.identity);
			Instantiate (bulletLeft, new Vector3(transform.position.x-0.76f, transform.position.y+0.05f, -1.2f), Quaternion.identity);
			Destroy(fB, 0.25f);
			reloadgun.SetActive(true);
			Invoke("reloadguns", 1.11f);
	}

	void gunfireright() {
			audio.clip = gun4boom;
			audio.Play();
			// Right shots use the separate fireBall2 prefab, mirrored to x+0.5 with the bullet at
			// x+0.76.
			GameObject fB = Instantiate (fireBall2, new Vector3(transform.position.x+0.5f, transform.position.y+0.05f, -1.45f), Quaternion.identity);
			Instantiate (bulletRight, new Vector3(transform.position.x+0.76f, transform.position.y+0.05f, -1.2f), Quaternion.identity);
			Destroy(fB, 0.25f);
			reloadgun.SetActive(true);
			Invoke("reloadguns", 1.11f);
	}

	void respawnBullet() {
		canfire = true;
	}

	void reloadguns() {
		reloadgun.SetActive(false);
	}
}
