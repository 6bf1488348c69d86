/*
 * Drives the player character: it reads the saved hat choice and the level's spawn point at start,
 * turns on-screen button presses into running, jumping and facing, and applies damage, star power,
 * gun pickups and death from collisions and triggers. A button counts as pressed when its current
 * y position differs from the value recorded in Start. Update handles animation, camera zoom, star
 * colour cycling and attachment placement through Flip, while FixedUpdate handles the ground
 * check, jumps and horizontal velocity. When live drops below zero or water is touched, the death
 * routine stops input, hides attachments and schedules RespawnHero, which calls the camera script
 * and destroys the hero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using System;
using UnityEngine.EventSystems;

public class hero : MonoBehaviour
{

    Animator anim;
    Rigidbody2D rb;

    AudioSource audio;

    /// <summary>
    /// Health pool; death triggers only when it goes below zero, so twenty 9-point bullet hits
    /// leave exactly 0 and the twenty-first kills.
    /// </summary>
    int live = 180;

    /// <summary>
    /// Holds the hat index parsed from hat.txt; values 1 to 11 pick a hat.
    /// </summary>
    int hat;
    float run = 5f;
    /// <summary>
    /// Jump counter: set to 1 by a ground jump, raised by each air jump, and air jumps are allowed
    /// only while it is between 1 and 4.
    /// </summary>
    int doublejump;

    bool death;

    bool flash = true;
    public bool canmove;
    /// <summary>
    /// Resting y positions of the three buttons, captured in Start and compared every frame to
    /// detect presses.
    /// </summary>
    float posJumpBtn = 0;
    float posBtnLeft = 0;
    float posBtnRight = 0;

    /// <summary>
    /// True after the right button was last held, false after left; Flip uses it to mirror the
    /// sprite and attachments.
    /// </summary>
    bool whenlook;

    /// <summary>
    /// Set for 2.5 seconds by a star pickup; blocks all damage and drives the colour cycling and
    /// wider camera.
    /// </summary>
    bool starMan;
    Color color;

    public int lvl;

	public GameObject firebtn;
    public GameObject jumpbtn;
    public GameObject btnleft;
    public GameObject btnright;
    public Camera Cam;

    public GameObject gun1;
    public GameObject gun3;
    public GameObject gun4;
    public GameObject gun5;
    public GameObject gun7;

    public GameObject hat1;
    public GameObject hat2;
    public GameObject hat3;
    public GameObject hat4;
    public GameObject hat5;
    public GameObject hat6;
    public GameObject hat7;
    public GameObject hat8;
    public GameObject hat9;
    public GameObject hat10;
    public GameObject hat11;

    public GameObject waterwool;

    public AudioClip damage;
    public AudioClip splash;
    public AudioClip dead;
    public AudioClip starsound;
    public AudioClip endstarsound;

    public Transform groundCheck;
    public bool gr;
    public LayerMask WhatIsGR;

    StreamWriter sw;
    StreamReader sr;

 
    void Start()
    {
        firebtn.SetActive (false);

        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();

        // Kinematic until Startmove runs 1.5 seconds later, so the hero neither falls nor responds
        // to input during the intro.
        rb.isKinematic = true;
        Invoke("Startmove", 1.5f);

		posJumpBtn = jumpbtn.transform.position.y;
        posBtnLeft = btnleft.transform.position.y;
        posBtnRight = btnright.transform.position.y;

        audio = GetComponent<AudioSource>();
        // Only the first line of hat.txt is read and parsed as an integer.
        sr = new StreamReader (Application.persistentDataPath  + "/hat.txt");
        hat = Int32.Parse(sr.ReadLine());
        sr.Close();

        // At most one hat is shown; any value outside 1 to 11 leaves every hat hidden.
        if (hat == 1) {
            hat1.SetActive (true);
        }
        if (hat == 2) {
            hat2.SetActive (true);
        }
        if (hat == 3) {
            hat3.SetActive (true);
        }
        if (hat == 4) {
            hat4.SetActive (true);
        }
        if (hat == 5) {
            hat5.SetActive (true);
        }
        if (hat == 6) {
            hat6.SetActive (true);
        }
        if (hat == 7) {
            hat7.SetActive (true);
        }
        if (hat == 8) {
            hat8.SetActive (true);
        }
        if (hat == 9) {
            hat9.SetActive (true);
        }
        if (hat == 10) {
            hat10.SetActive (true);
        }
        if (hat == 11) {
            hat11.SetActive (true);
        }

        // Each level spawns at a random x within its range and a fixed height, z kept at -1; any
        // other lvl keeps the scene's placed position.
        if (lvl == 1) {
            transform.position = new Vector3 (UnityEngine.Random.Range (-56f, -46f), 2.8f, -1f);
        }
        if (lvl == 2) {
            transform.position = new Vector3 (UnityEngine.Random.Range (-60f, -43f), 3.7f, -1f);
        }
        if (lvl == 3) {
            transform.position = new Vector3 (UnityEngine.Random.Range (-59f, -45f), 4.3f, -1f);
        }
        if (lvl == 4) {
            transform.position = new Vector3 (UnityEngine.Random.Range (-56f, -46f), 3.45f, -1f);
        }
        if (lvl == 5) {
            transform.position = new Vector3 (UnityEngine.Random.Range (-58f, -43f), 3.85f, -1f);
        }
    }

   
    void Update()
    {
        // Picks new random channels every frame, each kept between 0.3 and 1 so the hero never
        // goes near black.
        if (starMan) {
            color.r = UnityEngine.Random.Range(0.3f, 1f);
            color.g = UnityEngine.Random.Range(0.3f, 1f);
            color.b = UnityEngine.Random.Range(0.3f, 1f);
            gameObject.GetComponent<Renderer>().material.color = new Color(color.r, color.g, color.b);
        }
        // The camera eases toward 4.7 during star power and 3.5 otherwise; the deltaTime factor
        // makes the approach frame-rate independent in rate, never overshooting.
        if (canmove && starMan) {
            Cam.orthographicSize = Mathf.Lerp(Cam.orthographicSize, 4.7f, Time.deltaTime * 3.5f);
        }
        if (canmove && !starMan) {
            Cam.orthographicSize = Mathf.Lerp(Cam.orthographicSize, 3.5f, Time.deltaTime * 3.5f);
        }

        // On death the camera closes in to 3 at a slower rate.
        if (death) {
            Cam.orthographicSize = Mathf.Lerp(Cam.orthographicSize, 3f, Time.deltaTime * 2.5f);
        }

        if (canmove) {

            // Anim 1 (idle) when either move button rests; the run check comes second so it
            // overrides idle whenever a moved button and ground contact coincide.
            if (posBtnRight == btnright.transform.position.y || posBtnLeft == btnleft.transform.position.y) {
                anim.SetInteger ("Anim", 1);
            } 

            if (posBtnRight != btnright.transform.position.y && gr || posBtnLeft != btnleft.transform.position.y && gr) {
                anim.SetInteger ("Anim", 2);
            }
        }
        // Runs every frame but does nothing once canmove is false, so attachments stop following
        // after death.
        Flip();
           
    }

    void FixedUpdate(){

		// gr here still holds the previous step's ground result because it is refreshed below, so
		// both jump checks use last step's state.
		if (posJumpBtn != jumpbtn.transform.position.y && !gr && canmove && doublejump > 0 && doublejump < 5) {
			doublejump++;
			jump();
		}

		// Ground jump: applies the impulse, counts it as the first jump and schedules restartjump
		// to clear the counter 0.3 seconds later, which also ends any further air jumps since they
		// need a count above 0.
		if (posJumpBtn != jumpbtn.transform.position.y && gr && canmove) {
			jump ();
			Invoke("restartjump", 0.3f);
			Cam.orthographicSize = Mathf.Lerp(Cam.orthographicSize, 4.5f, Time.deltaTime * 3.5f);
			doublejump++;
		}

        // Ground test is a 0.1-radius circle at groundCheck against the WhatIsGR layers; touching
        // ground clears the jump counter.
        gr = Physics2D.OverlapCircle(groundCheck.position, 0.1f, WhatIsGR);

        if (gr) {
            doublejump = 0;
        }

		if (canmove) {
			// Right takes priority when both buttons are held; speed is 3.2 either way and
			// vertical velocity is kept so jumps and falls are unaffected.
			if (posBtnRight != btnright.transform.position.y && canmove) {
				run = 3.2f;
				whenlook = true;
			} else if (posBtnLeft != btnleft.transform.position.y && canmove) {
				run = -3.2f;
				whenlook = false;
			} else {
				run = 0;
			}

			rb.velocity = new Vector2 (run, rb.velocity.y);
		}
    }

    /// <summary>
    /// Physical contacts: star power-up, water death, bullet and enemy damage; every damage branch
    /// is skipped while dead or under star power.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
   {
       // The star resets velocity and adds an upward impulse of 30, removes the star and schedules
       // starStop for 2.5 seconds later.
       if (other.gameObject.tag == "star" && !death) {
            audio.clip = starsound;
            audio.Play();
            starMan = true;
            rb.velocity = Vector3.zero;
            rb.AddForce (transform.up * 30, ForceMode2D.Impulse);
                Destroy (other.gameObject);
                Invoke ("starStop", 2.5f);
        }

        // Water kills regardless of health or star power, and plays the splash instead of the
        // death sound.
        if (other.gameObject.tag == "water") {
            starMan = false;
            death = true;
            die ();
            waterflash ();
        }

            // Each hit lowers live, turns the material white and schedules colornorm 0.1 seconds
            // later, which restores the colour and plays the damage sound.
            if (other.gameObject.tag == "bullet" && !death && !starMan) {
            live -= 9;
            gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
            Invoke("colornorm", 0.1f);
        }

            if (other.gameObject.tag == "bullet3" && !death && !starMan) {
            live -= 8;
            gameObject.GetComponent<Renderer>().material.color  = new Color(255, 255, 255, 255);
            Invoke("colornorm", 0.1f);
        }

            if (other.gameObject.tag == "bullet4" && !death && !starMan) {
            live -= 6;
            gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
                Invoke("colornorm", 0.1f);
        }

            if (other.gameObject.tag == "bullet5" && !death && !starMan) {
            live -= 17;
            gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
            Invoke("colornorm", 0.1f);
        }
        // Enemies deal 5 and bounce the hero up with an impulse of 24 after clearing velocity.
        if (other.gameObject.tag == "enemy" && !death && !starMan) {
            live -= 5;
            rb.velocity = Vector3.zero;
            rb.AddForce (transform.up * 24 , ForceMode2D.Impulse);
            gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
            Invoke("colornorm", 0.1f);
        }

        // The death sound plays only on the transition into death because death is set afterwards.
        if (live < 0) {

            if (!death) {
                audio.clip = dead;
                audio.Play();
                die();
            }
            
            death = true;
        }

    } 

    /// <summary>
    /// Trigger hits use the same damage table as collisions plus bullet7 for 15, then handle gun
    /// portals.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other2) {
            if (other2.tag == "bullet" && !death && !starMan) {
            live -= 9;
			gameObject.GetComponent<Renderer>().material.color = new Color (255, 255, 255, 255);
			Invoke ("colornorm", 0.1f);
        }

            if (other2.tag == "bullet3" && !death && !starMan) {
            live -= 8;
			gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
        }

            if (other2.tag == "bullet4" && !death && !starMan) {
            live -= 6;
			gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
        }

            if (other2.tag == "bullet5" && !death && !starMan) {
            live -= 17;
			gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
        }

            if (other2.tag == "bullet7" && !death && !starMan) {
            live -= 15;
			gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
        }
        if (other2.tag == "enemy" && !death && !starMan) {
            live -= 5;
            rb.velocity = Vector3.zero;
            rb.AddForce (transform.up * 24 , ForceMode2D.Impulse);
			gameObject.GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
            }

		// Here the death routine runs only on the first drop below zero, guarded by the death
		// flag.
		if (live < 0) {

			if (!death) {
				audio.clip = dead;
				audio.Play ();
				die ();
			}

			death = true;
		}

		// Portals are matched by the name Unity gives instantiated copies, with the "(Clone)"
		// suffix; each pickup shows exactly one gun, destroys the portal and reveals the fire
		// button.
		if (!death) {
			if (other2.name == "gun1portal(Clone)") {
				gun1.SetActive (true);
				gun3.SetActive (false);
				gun4.SetActive (false);
				gun5.SetActive (false);
				gun7.SetActive (false);
				Destroy (other2.gameObject);
				firebtn.SetActive (true);
			}

			if (other2.name == "gun3portal(Clone)") {
				gun1.SetActive (false);
				gun3.SetActive (true);
				gun4.SetActive (false);
				gun5.SetActive (false);
				gun7.SetActive (false);
				Destroy (other2.gameObject);
				firebtn.SetActive (true);
			}

			if (other2.name == "gun4portal(Clone)") {
				gun1.SetActive (false);
				gun3.SetActive (false);
				gun4.SetActive (true);
				gun5.SetActive (false);
				gun7.SetActive (false);
				Destroy (other2.gameObject);
				firebtn.SetActive (true);
			}

			if (other2.name == "gun5portal(Clone)") {
				gun1.SetActive (false);
				gun3.SetActive (false);
				gun4.SetActive (false);
				gun5.SetActive (true);
				gun7.SetActive (false);
				Destroy (other2.gameObject);
				firebtn.SetActive (true);
			}

			if (other2.name == "gun7portal(Clone)") {
				gun1.SetActive (false);
				gun3.SetActive (false);
				gun4.SetActive (false);
				gun5.SetActive (false);
				gun7.SetActive (true);
				Destroy (other2.gameObject);
				firebtn.SetActive (true);
			}
		}
    }
		

    /// <summary>
    /// Scheduled 0.3 seconds after a ground jump; clearing the counter disables further air jumps
    /// until the next ground jump.
    /// </summary>
    void restartjump() {
		doublejump = 0;
    }

    /// <summary>
    /// Ends the white hit flash; the damage sound is played from here, so it follows each hit by
    /// 0.1 seconds and is skipped once dead.
    /// </summary>
    void colornorm() {
       gameObject.GetComponent<Renderer>().material.color = new Color(1, 1, 1);
        if (!death) {
            kick();
        }
    }
    /// <summary>
    /// Ends star power, plays the end sound and resets the tint that Update was cycling.
    /// </summary>
    void starStop() {
        audio.clip = endstarsound;
        audio.Play();
        starMan = false;
        gameObject.GetComponent<Renderer>().material.color = new Color(1, 1, 1);
    }

    /// <summary>
    /// Runs 2.3 seconds after death: calls checking on the camera component of the object tagged
    /// MainCamera, then removes the hero.
    /// </summary>
    void RespawnHero() {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<camera>().checking();
            Destroy(gameObject);
    }

    /// <summary>
    /// Death routine: clears velocity, bounces the hero up with an impulse of 25, sets Anim to 3
    /// and schedules RespawnHero.
    /// </summary>
    void die() {
       rb.velocity = Vector3.zero;
       rb.AddForce(transform.up * 25, ForceMode2D.Impulse);

        Invoke("RespawnHero", 2.3f);
        anim.SetInteger("Anim", 3);

        // Clearing canmove stops button handling, velocity setting, idle/run animation and Flip,
        // so the hero falls freely.
        canmove = false;

      gun1.SetActive(false);
      gun3.SetActive(false);
      gun4.SetActive(false);
      gun5.SetActive(false);
      gun7.SetActive(false);

      hat1.SetActive(false);
        hat2.SetActive(false);
        hat3.SetActive(false);
        hat4.SetActive(false);
        hat5.SetActive(false);
        hat6.SetActive(false);
        hat7.SetActive(false);
        hat8.SetActive(false);
        hat9.SetActive(false);
        hat10.SetActive(false);
        hat11.SetActive(false);

    }

    void kick() {
        audio.clip = damage;
        audio.Play();
    }

    /// <summary>
    /// Called once through Invoke from Start; enables physics and input together.
    /// </summary>
    void Startmove () {
        rb.isKinematic = false;
        canmove = true;
    }

    /// <summary>
    /// Velocity is zeroed first so every jump reaches the same height from an impulse of 38,
    /// whatever the current fall speed.
    /// </summary>
    void jump() {
       rb.velocity = Vector3.zero;
       rb.AddForce(transform.up * 38, ForceMode2D.Impulse);
    }

    /// <summary>
    /// The flash flag limits the splash to once per hero: five waterwool copies 0.2 below the hero
    /// at z -2.3 plus the splash sound.
    /// </summary>
    void waterflash(){

        if (flash) {

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);

            flash = false;

            audio.clip = splash;
            audio.Play();
        }
    }

    /// <summary>
    /// Repositions every gun and hat each frame in world space, mirroring the x offsets by facing,
    /// because they are placed by position rather than inheriting the flip.
    /// </summary>
    void Flip() {
        if (!whenlook && canmove) {

            gun1.transform.position = new Vector3 (transform.position.x - 0.1f, transform.position.y - 0.17f, -1.2f);
            gun3.transform.position = new Vector3 (transform.position.x - 0.17f, transform.position.y - 0.17f, -1.2f);
            gun4.transform.position = new Vector3 (transform.position.x - 0.18f, transform.position.y - 0.17f, -1.2f);
            gun5.transform.position = new Vector3 (transform.position.x - 0.25f, transform.position.y - 0.16f, -1.2f);
            // gun7's offset has the opposite sign to the other guns on both sides.
            gun7.transform.position = new Vector3 (transform.position.x + 0.18f, transform.position.y - 0.13f, -1.2f);

            hat1.transform.position = new Vector3 (transform.position.x + 0.06f, transform.position.y + 0.23f, -1.2f);
            hat2.transform.position = new Vector3 (transform.position.x - 0.03f, transform.position.y + 0.26f, -1.2f);
            hat3.transform.position = new Vector3 (transform.position.x + 0.04f, transform.position.y + 0.2f, -1.2f);
            hat4.transform.position = new Vector3 (transform.position.x - 0.06f, transform.position.y + 0.39f, -1.2f);
            hat5.transform.position = new Vector3 (transform.position.x - 0.04f, transform.position.y + 0.32f, -1.2f);
            hat6.transform.position = new Vector3 (transform.position.x - 0.00f, transform.position.y + 0.22f, -1.2f);
            hat7.transform.position = new Vector3 (transform.position.x - 0.06f, transform.position.y + 0.28f, -1.2f);
            hat8.transform.position = new Vector3 (transform.position.x - 0.04f, transform.position.y + 0.13f, -1.1f);
            hat9.transform.position = new Vector3 (transform.position.x - 0.04f, transform.position.y + 0.34f, -1.2f);
            hat10.transform.position = new Vector3 (transform.position.x - 0.02f, transform.position.y + 0.40f, -1.2f);
            hat11.transform.position = new Vector3 (transform.position.x + 0.025f, transform.position.y + 0.21f, -1.2f);

            // Facing left keeps rotation 0; facing right below rotates 180 degrees about y to
            // mirror the sprite.
            transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }

        if (whenlook && canmove) {

            gun1.transform.position = new Vector3 (transform.position.x + 0.1f, transform.position.y - 0.17f, -1.19f);
            gun3.transform.position = new Vector3 (transform.position.x + 0.17f, transform.position.y - 0.17f, -1.19f);
            gun4.transform.position = new Vector3 (transform.position.x + 0.18f, transform.position.y - 0.17f, -1.19f);
            gun5.transform.position = new Vector3 (transform.position.x + 0.25f, transform.position.y - 0.16f, -1.19f);
            gun7.transform.position = new Vector3 (transform.position.x - 0.18f, transform.position.y - 0.13f, -1.19f);

            hat1.transform.position = new Vector3 (transform.position.x - 0.06f, transform.position.y + 0.23f, -1.2f);
            hat2.transform.position = new Vector3 (transform.position.x + 0.03f, transform.position.y + 0.26f, -1.2f);
            hat3.transform.position = new Vector3 (transform.position.x - 0.04f, transform.position.y + 0.2f, -1.2f);
            hat4.transform.position = new Vector3 (transform.position.x + 0.06f, transform.position.y + 0.39f, -1.2f);
            hat5.transform.position = new Vector3 (transform.position.x + 0.04f, transform.position.y + 0.32f, -1.2f);
            hat6.transform.position = new Vector3 (transform.position.x + 0.00f, transform.position.y + 0.22f, -1.2f);
            hat7.transform.position = new Vector3 (transform.position.x + 0.06f, transform.position.y + 0.28f, -1.2f);
            hat8.transform.position = new Vector3 (transform.position.x + 0.04f, transform.position.y + 0.13f, -1.1f);
            hat9.transform.position = new Vector3 (transform.position.x + 0.04f, transform.position.y + 0.34f, -1.2f);
            hat10.transform.position = new Vector3 (transform.position.x + 0.02f, transform.position.y + 0.40f, -1.2f);
            hat11.transform.position = new Vector3 (transform.position.x - 0.025f, transform.position.y + 0.21f, -1.2f);

            transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        }  
    }
}
