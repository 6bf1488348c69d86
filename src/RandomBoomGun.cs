/*
 * Fires on the same button-moved test as the other guns, with a 0.9 second cooldown. Each shot
 * plays one of two boom clips picked at random and spawns a short-lived bullet on the side chosen
 * by this object's z. The reload marker is shown for 0.75 seconds.
 */
using UnityEngine;

public class RandomBoomGun : MonoBehaviour {

	 private AudioSource audio;
	 public bool canfire = true;

     public GameObject bulletLeft;
	 public GameObject bulletRight;
	 public GameObject fireBall;
	 public GameObject fireBall2;
     public GameObject firebtn;
	 public GameObject reloadgun;

	 private float posBtnFire;
	 public AudioClip boom1;
	 public AudioClip boom2;
	 /// <summary>
	 /// Last random pick, 1 or 2, kept only to choose the clip.
	 /// </summary>
	 private int i;

    void Start () {
		posBtnFire = firebtn.transform.position.y;
	    audio = GetComponent<AudioSource>();
    }
   
    void Update () {
		if (posBtnFire != firebtn.transform.position.y && canfire)
		{
			// Left fires for every z except exactly -1.19.
			if (transform.position.z == -1.2f || transform.position.z != -1.2f && transform.position.z != -1.19f) {
				canfire = false;
				Invoke("respawnBullet", 0.90f);
				gunfireleft();
			}
			if (transform.position.z == -1.19f)
			{
				canfire = false;
				Invoke("respawnBullet", 0.90f);
				gunfireright();
			}
		}
    }

	void gunfireleft() {
		// With int arguments Random.Range excludes the upper bound, so i is 1 or 2 with equal
		// chance and one of the two ifs below always sets the clip.
		i = Random.Range(1, 3);
		if (i == 1) audio.clip = boom1;
		if (i == 2) audio.clip = boom2;
		audio.Play();
		// The bullet appears 0.75 left of the gun on z -1.45 and is destroyed after 0.25 seconds,
		// so it works as a brief burst, not a travelling shot.
		Destroy(Instantiate (bulletLeft, new Vector3(transform.position.x-0.75f, transform.position.y+0.1f, -1.45f), Quaternion.identity), 0.25f);
		reloadgun.SetActive(true);
		Invoke("reloadguns", 0.75f);
	}

	void gunfireright() {
		i = Random.Range(1, 3);
		if (i == 1) audio.clip = boom1;
		if (i == 2) audio.clip = boom2;
		audio.Play();
		Destroy(Instantiate (bulletRight, new Vector3(transform.position.x+0.75f, transform.position.y+0.1f, -1.45f), Quaternion.identity), 0.25f);
		reloadgun.SetActive(true);
		Invoke("reloadguns", 0.75f);
	}

	void respawnBullet() {
		canfire = true;
	}

	void reloadguns() {
		reloadgun.SetActive(false);
	}
}
