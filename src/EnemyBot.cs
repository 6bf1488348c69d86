/*
 * Drives one computer-controlled bot in a 2D Unity scene. It spawns at a level-dependent spot and
 * walks to one of two portals. After a gun pickup it chases and shoots the hero while keeping a
 * randomly varied distance. Update makes per-frame random decisions and sets the run speed,
 * FixedUpdate applies that speed and refreshes the ground flag, and the collision and trigger
 * callbacks handle damage, power-ups, bouncing and gun pickup. Timed steps run through Invoke by
 * method name: the movement start, fire cooldowns, hit flashes, the end of the star power-up, and
 * after death a marker shown before the object destroys itself.
 */
using UnityEngine;
using System.IO;

public class EnemyBot : MonoBehaviour
{
	private AudioSource audio;

	private Animator anim;
	private Rigidbody2D rb;
	/// <summary>
	/// Set when damage or water kills the bot; it blocks further damage, star pickup, random jumps
	/// and gun pickup.
	/// </summary>
	private bool death;
	/// <summary>
	/// While false the bot walks to a portal, and while true it chases the hero. It is set by a gun
	/// pickup, or at random in Update for a bot already holding gun 1-5, and cleared by the two
	/// portal-choosing methods.
	/// </summary>
	private bool havegun;
	/// <summary>
	/// Horizontal speed that FixedUpdate applies: 3.2 to the right, -3.2 to the left or 0.
	/// </summary>
	private float run;
	/// <summary>
	/// Chooses the spawn band in Start; values other than 1-5 leave the placed position unchanged.
	/// </summary>
	public int lvl;
	public bool canmove;
	/// <summary>
	/// Exclusive upper bound of the per-frame jump roll, so larger means rarer jumps; 105 gives a 1
	/// in 104 chance each frame.
	/// </summary>
	private int randomjump;
	/// <summary>
	/// Horizontal gap the bot keeps from the hero while armed; Update rerolls it at random, and
	/// jump points and pickups also set it.
	/// </summary>
	private float distance;
	/// <summary>
	/// True when facing right (positive x); it selects the fire direction and the mirrored layout
	/// in Flip.
	/// </summary>
	private bool flipbot;
	/// <summary>
	/// Star power-up flag: a random tint each frame and immunity to every damage branch until
	/// starStop or water clears it.
	/// </summary>
	private bool starMan;
	private bool boshka;
	/// <summary>
	/// Held gun: 0 before any pickup, otherwise 1, 3, 4, 5 or 7, set only by the pickup triggers.
	/// </summary>
	private int gun;
	private Color color;
	public GameObject hero, portal, portal2, gun1, gun3, gun4, gun5, gun7, hat1, hat2, hat3, hat4, hat5, hat6, hat7, hat8, hat9, hat10, hat11, waterwool, plusone, gun1fireBall, gun1bulletLeft, gun1bulletRight, gun5fireBall2, gun5fireBall,
	gun5bulletLeft, gun5bulletRight, gun4bulletLeft, gun4bulletRight, gun3bulletLeft, gun3bulletRight;

	/// <summary>
	/// Health. The bot dies only once this drops below zero, so at 9 per bullet hit it takes 25
	/// hits: 217 - 24*9 = 1, then -8.
	/// </summary>
	private int live = 217;
	public Transform groundCheck;
	public bool IsGrounded = false;
	public LayerMask WhatIsGR;
	/// <summary>
	/// Lets waterflash run its splash only once.
	/// </summary>
	private bool flash = true;
	/// <summary>
	/// Fire cooldown gate, cleared by each shot and set again by respawnBullet after that gun's
	/// delay.
	/// </summary>
	public bool canfire = true;

	private StreamWriter sw;
	private StreamReader sr;

	private int hat;

	private int goaway;
	private int randport;
	private bool i = true;
	/// <summary>
	/// False targets portal, true targets portal2.
	/// </summary>
	private bool needportal;
	private float dist1, dist2;
	private int igun5;

	public AudioClip gun1boom, gun3boom, gun4boom, boom1, boom2, damage, splash, dead, starsound, endstarsound;

	void Start()
	{
		audio = GetComponent<AudioSource>();
		rb = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
		// The body stays kinematic until Startmove, 1.2-1.5 s later, and canmove stays false until
		// then.
		rb.isKinematic = true;
		Invoke("Startmove", Random.Range(1.2f, 1.5f));
		randomjump = Random.Range(30, 105);
		distance = Random.Range(6f, 23f);
		randport = Random.Range(1500, 2000);
		// Integer Random.Range excludes the upper bound, so this yields 1-11 and exactly one hat
		// is shown.
		hat = Random.Range(1, 12);
		if (hat == 1) { hat1.SetActive(true); }
		if (hat == 2) { hat2.SetActive(true); }
		if (hat == 3) { hat3.SetActive(true); }
		if (hat == 4) { hat4.SetActive(true); }
		if (hat == 5) { hat5.SetActive(true); }
		if (hat == 6) { hat6.SetActive(true); }
		if (hat == 7) { hat7.SetActive(true); }
		if (hat == 8) { hat8.SetActive(true); }
		if (hat == 9) { hat9.SetActive(true); }
		if (hat == 10) { hat10.SetActive(true); }
		if (hat == 11) { hat11.SetActive(true); }
		// Spawn x is random within the level's band, at a fixed height and z of -1.
		if (lvl == 1) { transform.position = new Vector3(Random.Range(-56f, -46f), 2.8f, -1); }
		if (lvl == 2) { transform.position = new Vector3(Random.Range(-60f, -43f), 3.7f, -1); }
		if (lvl == 3) { transform.position = new Vector3(Random.Range(-59f, -45f), 4.3f, -1); }
		if (lvl == 4) { transform.position = new Vector3(Random.Range(-56f, -46f), 3.45f, -1); }
		if (lvl == 5) { transform.position = new Vector3(Random.Range(-58f, -43f), 3.85f, -1); }
		// Targets the nearer portal first; on an exact tie needportal keeps its default false.
		dist1 = Vector3.Distance(portal.transform.position, transform.position);
		dist2 = Vector3.Distance(portal2.transform.position, transform.position);
		if (dist1 < dist2) { needportal = false; }
		if (dist1 > dist2) { needportal = true; }
	}

	void Update()
	{
		// While starred, the bot gets a new random colour each frame, with channels kept in 0.3-1.
		if (starMan)
		{
			color.r = UnityEngine.Random.Range(0.3f, 1.0f);
			color.g = UnityEngine.Random.Range(0.3f, 1.0f);
			color.b = UnityEngine.Random.Range(0.3f, 1.0f);
			GetComponent<Renderer>().material.color = new Color(color.r, color.g, color.b);
		}
		if (canmove)
		{
			// A roll of Range(1, n) == k succeeds with chance 1/(n-1) per frame, and with & every
			// operand, Random.Range included, is evaluated each frame. Gun 7 gets a short distance
			// of 0.6-2.2, other guns 3-19, and a starred bot 1-4.
			if ((Random.Range(1, 60) == 5) & (gun == 7) & IsGrounded & !starMan) { distance = Random.Range(0.6f, 2.2f); }
			if ((Random.Range(1, 80) == 5) & (gun != 7) & IsGrounded & !starMan) { distance = Random.Range(3f, 19f); }
			if ((Random.Range(1, 60) == 5) & starMan & IsGrounded) { distance = Random.Range(1f, 4f); }
			if ((Random.Range(1, randomjump) == 5) & IsGrounded & !death) { jump(); }
			// Fire rolls per frame are 1/29 for gun 1, 1/14 for gun 5, 1/19 for gun 4 and 1/34 for
			// gun 3, shooting the way flipbot faces. The fire methods still do nothing while
			// canfire is false, and gun 7 has no branch here.
			if ((Random.Range(1, 30) == 6) & (gun == 1) & !flipbot) { gun1fireleft(); }
			if ((Random.Range(1, 30) == 6) & (gun == 1) & flipbot) { gun1fireright(); }
			if ((Random.Range(1, 15) == 6) & (gun == 5) & !flipbot) { gun5fireleft(); }
			if ((Random.Range(1, 15) == 6) & (gun == 5) & flipbot) { gun5fireright(); }
			if ((Random.Range(1, 20) == 6) & (gun == 4) & !flipbot) { gun4fireleft(); }
			if ((Random.Range(1, 20) == 6) & (gun == 4) & flipbot) { gun4fireright(); }
			if ((Random.Range(1, 35) == 6) & (gun == 3) & !flipbot) { gun3fireleft(); }
			if ((Random.Range(1, 35) == 6) & (gun == 3) & flipbot) { gun3fireright(); }
			// Unarmed, the bot walks toward the chosen portal and stops inside a 0.2 dead zone
			// around its x.
			if (!havegun)
			{
				// A bot already holding gun 1-5 may, at 1/284 per frame, stop heading to the
				// portal and resume the chase.
				if ((Random.Range(1, 285) == 6) & (gun != 0) & !starMan & gun != 7) { havegun = true; }
				if (!needportal)
				{
					if (portal.transform.position.x > transform.position.x+0.2f)
					{
						flipbot = true;
						run = 3.2f;
						Flip();
						anim.SetInteger("Anim", 2);
					}
					else if (portal.transform.position.x < transform.position.x-0.2f)
					{
						flipbot = false;
						Flip();
						run = -3.2f;
						anim.SetInteger("Anim", 2);
					}
					else
					{
						run = 0f;
						anim.SetInteger("Anim", 1);
					}
				}
				else
				{
					if (portal2.transform.position.x > transform.position.x + 0.2f)
					{
						flipbot = true;
						run = 3.2f;
						Flip();
						anim.SetInteger("Anim", 2);
					}
					else if (portal2.transform.position.x < transform.position.x - 0.2f)
					{
						flipbot = false;
						Flip();
						run = -3.2f;
						anim.SetInteger("Anim", 2);
					}
					else
					{
						run = 0f;
						anim.SetInteger("Anim", 1);
					}
				}

			}
			// Armed, the bot turns to face the hero once the hero is more than 0.8 away, but moves
			// only when the gap exceeds distance. For example, with distance 6 and the hero 10 to
			// the right, run becomes 3.2.
			if (havegun)
			{
				// At 1/179 per frame, while the hero is within 1.5 in x, the bot breaks off and
				// heads to the nearer portal.
				if ((Random.Range(1, 180) == 6) & (hero.transform.position.x > transform.position.x - 1.5f) & (hero.transform.position.x < transform.position.x + 1.5f)) { needbacktoportal(); }
				if (hero.transform.position.x < transform.position.x - 0.8f)
				{
					flipbot = false;
					Flip();
				}
				if (hero.transform.position.x > transform.position.x + 0.8f)
				{
					flipbot = true;
					Flip();
				}
				if (hero.transform.position.x > transform.position.x + distance)
				{
					flipbot = true;
					run = 3.2f;
					Flip();
					anim.SetInteger("Anim", 2);
				}
				else if (hero.transform.position.x < transform.position.x - distance)
				{
					flipbot = false;
					Flip();
					run = -3.2f;
					anim.SetInteger("Anim", 2);
				}
				else
				{
					run = 0f;
					anim.SetInteger("Anim", 1);
				}
				// If the hero is more than 3.3 below, the bot gives up the chase and heads to the
				// nearer portal.
				if (transform.position.y - 3.3f > hero.transform.position.y) { needbacktoportal(); }
				// If the hero is more than 3.3 above and the bot is grounded, there is a 1 in 29
				// chance per frame of a 48 impulse jump, with distance shortened to 3-5.
				if ((transform.position.y + 3.3f < hero.transform.position.y) & IsGrounded & (Random.Range(1, 30) == 6))
				{
					distance = Random.Range(3f, 5f);
					rb.velocity = Vector3.zero;
					rb.AddForce(transform.up * 48f, ForceMode2D.Impulse);
				}

			}
		}
	}
	/// <summary>
	/// Targets the nearer of the two portals and returns to portal-walking mode; on a tie
	/// needportal is left as it was.
	/// </summary>
	void needbacktoportal()
	{
		dist1 = Vector3.Distance(portal.transform.position, transform.position);
		dist2 = Vector3.Distance(portal2.transform.position, transform.position);
		if (dist1 < dist2) { needportal = false; }
		if (dist1 > dist2) { needportal = true; }
		havegun = false;
	}
	/// <summary>
	/// Same as needbacktoportal but targets the farther portal; used after bumping another bot or
	/// the hero.
	/// </summary>
	void reverseneedbacktoportal()
    {
		dist1 = Vector3.Distance(portal.transform.position, transform.position);
		dist2 = Vector3.Distance(portal2.transform.position, transform.position);
		if (dist1 < dist2) { needportal = true; }
		if (dist1 > dist2) { needportal = false; }
		havegun = false;
	}

	void FixedUpdate()
	{
		// The bot counts as grounded when any collider on WhatIsGR lies within 0.1 of groundCheck.
		IsGrounded = Physics2D.OverlapCircle(groundCheck.position, 0.1f, WhatIsGR);
		if (canmove)
		{
			// Only x is driven, so y keeps gravity and jump impulses.
			rb.velocity = new Vector2(run, rb.velocity.y);
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// Bumping another bot bounces it up and picks the nearer or farther portal at even odds,
		// since Range(1, 3) returns 1 or 2.
		if (other.collider.gameObject.tag == "bot")
		{
			rb.velocity = Vector3.zero;
			rb.AddForce(transform.up * 30f, ForceMode2D.Impulse);
			if (Random.Range(1, 3) == 1) { reverseneedbacktoportal(); }
			else { needbacktoportal(); }
		}
		if (other.collider.gameObject.name == "JumperBasic") { jump(); }
		// Star pickup grants four seconds of starMan, which skips every damage branch below.
		if ((other.gameObject.tag == "star") & !death)
		{
			audio.clip = starsound;
			audio.Play();
			starMan = true;
			rb.velocity = Vector3.zero;
			rb.AddForce(transform.up * 30f, ForceMode2D.Impulse);
			Destroy(other.gameObject);
			Invoke("starStop", 4f);
		}
		// Water kills regardless of health or starMan. Because death is set first, the later live
		// check skips the dead sound and its plusik call, and waterflash schedules plusik instead.
		if (other.gameObject.tag == "water") { 
			starMan = false; death = true; die(); waterflash();}
		// Damage in this callback is 9 for bullet or bulletforenemy, 6 for bullet3 or bullet4, 14
		// for bullet5 and 5 for enemy contact. Each hit flashes the renderer and schedules
		// colornorm 0.1 s later.
		if (((other.gameObject.tag == "bullet") & !death & !starMan) || ((other.gameObject.tag == "bulletforenemy") & !death & !starMan))
		{
			live = live - 9;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
			if ((Random.Range(1,3)==2)&IsGrounded) { jump(); }
		}
		if ((other.gameObject.tag == "bullet3") & !death & !starMan)
		{
			live = live - 6;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
		}
		if ((other.gameObject.tag == "bullet4") & !death & !starMan)
		{
			live = live - 6;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
		}
		if ((other.gameObject.tag == "bullet5") & !death & !starMan)
		{
			live = live - 14;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
		}
		if ((other.gameObject.tag == "enemy") & !death & !starMan)
		{
			live = live - 5;
			rb.velocity = Vector3.zero;
			rb.AddForce(transform.up * 24f, ForceMode2D.Impulse);
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
		}
		// The !death guard makes the death sound, plusik and die run only once, even if more hits
		// land.
		if (live < 0)
		{
			if(!death)
            {
				audio.clip = dead;
				audio.Play();
				Invoke("plusik", 1f);
				die();
			}
			death = true;
		}
		if ((other.gameObject.tag == "box") & IsGrounded & !death & (Random.Range(1, 3) == 2)) { jump(); }
		// Touching the hero sends the bot toward the farther portal.
		if ((other.gameObject.tag == "hero") & !death) { reverseneedbacktoportal(); }
	}

	void OnTriggerEnter2D(Collider2D other2)
	{
		// A jump point fires only when the bot faces the matching way: left points for left-facing
		// bots, right points for right-facing ones.
		if ((other2.tag == "jumppointleft") & !flipbot & IsGrounded) { jump(); distance = 3f; }
		if ((other2.tag == "jumppointright") & flipbot & IsGrounded) { jump(); distance = 3f; }
		// Uses the same damage table as the collision callback, plus bullet7 at 9, but an enemy
		// trigger costs only 1.
		if (((other2.tag == "bullet") & !death & !starMan) || ((other2.tag == "bulletforenemy") & !death & !starMan))
		{
			live = live - 9;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
			if ((Random.Range(1,3)==2)&IsGrounded) { jump(); }
		}
		if ((other2.tag == "bullet3") & !death & !starMan)
		{
			live = live - 6;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
		}
		if ((other2.tag == "bullet4") & !death & !starMan)
		{
			live = live - 6;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
		}
		if ((other2.tag == "bullet5") & !death & !starMan)
		{
			live = live - 14;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
		}
		if ((other2.tag == "bullet7") & !death & !starMan)
		{
			live = live - 9;
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
			if ((Random.Range(1, 3) == 2) & IsGrounded) { jump(); }
		}
		if ((other2.tag == "enemy") & !death & !starMan)
		{
			live = live - 1;
			rb.velocity = Vector3.zero;
			rb.AddForce(transform.up * 24f, ForceMode2D.Impulse);
			GetComponent<Renderer>().material.color = new Color(255, 255, 255, 255);
			Invoke("colornorm", 0.1f);
		}
		if (live < 0)
		{
			if (!death)
			{
				audio.clip = dead;
				audio.Play();
				Invoke("plusik", 1f);
				die();
			}
			death = true;
		}
		if (!death)
		{
			// Pickups are matched by their instantiated clone name. Each one shows only its own
			// gun, destroys the pickup, arms the bot and sets how often it jumps. Gun 7 also sets
			// a close distance of 2.2.
			if (other2.name == "gun1portal(Clone)")
			{
				gun1.SetActive(true);
				gun3.SetActive(false);
				gun4.SetActive(false);
				gun5.SetActive(false);
				gun7.SetActive(false);
				Destroy(other2.gameObject);
				havegun = true;
				randomjump = Random.Range(50, 110);
				gun = 1;
			}
			if (other2.name == "gun3portal(Clone)")
			{
				gun1.SetActive(false);
				gun3.SetActive(true);
				gun4.SetActive(false);
				gun5.SetActive(false);
				gun7.SetActive(false);
				Destroy(other2.gameObject);
				havegun = true;
				randomjump = Random.Range(30, 60);
				gun = 3;
			}
			if (other2.name == "gun4portal(Clone)")
			{
				gun1.SetActive(false);
				gun3.SetActive(false);
				gun4.SetActive(true);
				gun5.SetActive(false);
				gun7.SetActive(false);
				Destroy(other2.gameObject);
				havegun = true;
				randomjump = Random.Range(20, 40);
				gun = 4;
			}
			if (other2.name == "gun5portal(Clone)")
			{
				gun1.SetActive(false);
				gun3.SetActive(false);
				gun4.SetActive(false);
				gun5.SetActive(true);
				gun7.SetActive(false);
				Destroy(other2.gameObject);
				havegun = true;
				randomjump = Random.Range(50, 100);
				gun = 5;
			}
			if (other2.name == "gun7portal(Clone)")
			{
				gun1.SetActive(false);
				gun3.SetActive(false);
				gun4.SetActive(false);
				gun5.SetActive(false);
				gun7.SetActive(true);
				Destroy(other2.gameObject);
				havegun = true;
				distance = 2.2f;
				randomjump = Random.Range(30, 40);
				gun = 7;
			}
		}
	}
	/// <summary>
	/// Ends a hit flash by restoring a white tint and plays the damage sound unless the bot is
	/// dead. A starred bot's tint is replaced again in the next Update.
	/// </summary>
	void colornorm()
	{
		GetComponent<Renderer>().material.color = new Color(1, 1, 1);
		if (!death)
		{
			audio.clip = damage;
			audio.Play();
		}
	}
	/// <summary>
	/// Runs 4 s after a star pickup. A second star before then schedules another starStop, but this
	/// one still ends starMan at its own time.
	/// </summary>
	void starStop()
	{
		
		audio.clip = endstarsound;
		audio.Play();
		starMan = false;
		GetComponent<Renderer>().material.color = new Color(1, 1, 1);
	}
	/// <summary>
	/// Plays the death pop and animation, then hides every gun and hat. Clearing canmove stops the
	/// AI in Update, the velocity in FixedUpdate, and Flip.
	/// </summary>
	void die()
	{
		rb.velocity = Vector3.zero;
		rb.AddForce(transform.up * 25f, ForceMode2D.Impulse);
		anim.SetInteger("Anim", 3);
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
	/// <summary>
	/// Invoked from Start; hands the body to physics and enables the AI.
	/// </summary>
	void Startmove()
	{
		rb.isKinematic = false;
		canmove = true;
	}
	/// <summary>
	/// Velocity is zeroed before the 55 impulse, so jump height does not depend on the current fall
	/// speed.
	/// </summary>
	void jump()
	{
		rb.velocity = Vector3.zero;
		rb.AddForce(transform.up * 55f, ForceMode2D.Impulse);
	}
	/// <summary>
	/// Shows the plusone marker for 2 s, then calls plusikoff.
	/// </summary>
	void plusik()
	{
		plusone.SetActive(true);
		Invoke("plusikoff", 2f);
	}
	/// <summary>
	/// Calls checking on the camera component of the MainCamera-tagged object, then destroys the
	/// bot.
	/// </summary>
	void plusikoff()
	{
		plusone.SetActive(false);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<camera>().checking();
		Destroy(gameObject);
	}
	/// <summary>
	/// Spawns a muzzle flash lasting 0.07 s and a bullet lasting 0.38 s, then blocks firing for
	/// 0.48 s. The right-hand version mirrors the x offsets.
	/// </summary>
	void gun1fireleft()
	{
		if (canfire)
		{
			GameObject fleft1 = Instantiate(gun1fireBall, new Vector3(transform.position.x - 0.5f, transform.position.y - 0.09f, -1.45f), Quaternion.identity);
			Destroy(Instantiate(gun1bulletLeft, new Vector3(transform.position.x - 1.1f, transform.position.y - 0.1f, -1.2f), Quaternion.identity), 0.38f);
			Destroy(fleft1, 0.07f);
			audio.clip = gun1boom;
			audio.Play();
			Invoke("respawnBullet", 0.48f);
			canfire = false;
		}
	}
	void gun1fireright()
	{
		if (canfire)
		{
			GameObject fright1 = Instantiate(gun1fireBall, new Vector3(transform.position.x + 0.5f, transform.position.y - 0.09f, -1.45f), Quaternion.identity);
			Destroy(Instantiate(gun1bulletRight, new Vector3(transform.position.x + 1.1f, transform.position.y - 0.1f, -1.2f), Quaternion.identity), 0.38f);
			Destroy(fright1, 0.07f);
			audio.clip = gun1boom;
			audio.Play();
			Invoke("respawnBullet", 0.48f);
			canfire = false;
		}
	}
	/// <summary>
	/// Gun 5 has no muzzle flash. Its bullet lasts 0.32 s, the cooldown is 0.78 s, and the sound is
	/// boom1 or boom2 at even odds.
	/// </summary>
	void gun5fireleft()
	{
		if (canfire)
		{
			Destroy(Instantiate(gun5bulletLeft, new Vector3(transform.position.x - 0.95f, transform.position.y - 0.1f, -1.45f), Quaternion.identity), 0.32f);
			Invoke("respawnBullet", 0.78f);
			canfire = false;
			igun5 = Random.Range(1, 3);
			if (igun5 == 1) { audio.clip = boom1; }
			if (igun5 == 2) { audio.clip = boom2; }
			audio.Play();
		}
	}
	void gun5fireright()
	{
		if (canfire)
		{
			Destroy(Instantiate(gun5bulletRight, new Vector3(transform.position.x + 0.95f, transform.position.y - 0.1f, -1.45f), Quaternion.identity), 0.32f);
			Invoke("respawnBullet", 0.78f);
			canfire = false;
			igun5 = Random.Range(1, 3);
			if (igun5 == 1) { audio.clip = boom1; }
			if (igun5 == 2) { audio.clip = boom2; }
			audio.Play();
		}
	}
	/// <summary>
	/// Gun 4 uses the gun 5 flash prefab for 0.29 s. Its bullet is not timed out here, and the
	/// cooldown is 1.05 s.
	/// </summary>
	void gun4fireleft()
	{
		if (canfire)
		{
			GameObject fleft4 = Instantiate(gun5fireBall, new Vector3(transform.position.x - 0.8f, transform.position.y - 0.09f, -1.45f), Quaternion.identity);
			Instantiate(gun4bulletLeft, new Vector3(transform.position.x - 0.83f, transform.position.y - 0.09f, -1.2f), Quaternion.identity);
			Destroy(fleft4, 0.29f);
			Invoke("respawnBullet", 1.05f);
			canfire = false;
			audio.clip = gun4boom;
			audio.Play();
		}
	}
	void gun4fireright()
	{
		if (canfire)
		{
			// Right-facing gun 4 shots use gun5fireBall2 instead of gun5fireBall.
			GameObject fright4 = Instantiate(gun5fireBall2, new Vector3(transform.position.x + 0.8f, transform.position.y - 0.09f, -1.45f), Quaternion.identity);
			Instantiate(gun4bulletRight, new Vector3(transform.position.x + 0.83f, transform.position.y - 0.09f, -1.2f), Quaternion.identity);
			Destroy(fright4, 0.29f);
			Invoke("respawnBullet", 1.05f);
			canfire = false;
			audio.clip = gun4boom;
			audio.Play();
		}
	}
	/// <summary>
	/// Gun 3 spawns only a bullet, 0.05 from the body, with a 0.88 s cooldown.
	/// </summary>
	void gun3fireleft()
	{
		if (canfire)
		{
			Instantiate(gun3bulletLeft, new Vector3(transform.position.x - 0.05f, transform.position.y - 0.09f, -1.2f), Quaternion.identity);
			Invoke("respawnBullet", 0.88f);
			canfire = false;
			audio.clip = gun3boom;
			audio.Play();
		}
	}
	void gun3fireright()
	{
		if (canfire)
		{
			Instantiate(gun3bulletRight, new Vector3(transform.position.x + 0.05f, transform.position.y - 0.09f, -1.2f), Quaternion.identity);
			Invoke("respawnBullet", 0.88f);
			canfire = false;
			audio.clip = gun3boom;
			audio.Play();
		}
	}
	/// <summary>
	/// Plays the splash, spawns six waterwool objects at the same point and schedules plusik 0.7 s
	/// later.
	/// </summary>
	void waterflash()
	{
		if (flash)
		{
			Invoke("plusik", 0.7f);
			audio.clip = splash;
			audio.Play();
			Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
			Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
			Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
			Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
			Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
			Instantiate(waterwool, new Vector3(transform.position.x, transform.position.y - 0.2f, -2.3f), Quaternion.identity);
			flash = false;
		}
	}
	void respawnBullet()
	{
		canfire = true;
	}
	/// <summary>
	/// Sets world positions for every gun and hat from the body position, mirrored in x by facing,
	/// and rotates the body 180 degrees on y when it faces right. Nothing runs once canmove is
	/// false, so a dead bot's attachments keep their last positions.
	/// </summary>
	void Flip()
	{
		if (!flipbot & canmove)
		{
			gun1.transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y - 0.17f, -1.2f);
			gun3.transform.position = new Vector3(transform.position.x - 0.17f, transform.position.y - 0.17f, -1.2f);
			gun4.transform.position = new Vector3(transform.position.x - 0.18f, transform.position.y - 0.17f, -1.2f);
			gun5.transform.position = new Vector3(transform.position.x - 0.25f, transform.position.y - 0.16f, -1.2f);
			gun7.transform.position = new Vector3(transform.position.x + 0.18f, transform.position.y - 0.13f, -1.2f);
			hat1.transform.position = new Vector3(transform.position.x + 0.06f, transform.position.y + 0.23f, -1.2f);
			hat2.transform.position = new Vector3(transform.position.x - 0.03f, transform.position.y + 0.26f, -1.2f);
			hat3.transform.position = new Vector3(transform.position.x + 0.04f, transform.position.y + 0.2f, -1.2f);
			hat4.transform.position = new Vector3(transform.position.x - 0.06f, transform.position.y + 0.39f, -1.2f);
			hat5.transform.position = new Vector3(transform.position.x - 0.04f, transform.position.y + 0.32f, -1.2f);
			hat6.transform.position = new Vector3(transform.position.x - 0.00f, transform.position.y + 0.22f, -1.2f);
			hat7.transform.position = new Vector3(transform.position.x - 0.06f, transform.position.y + 0.28f, -1.2f);
			hat8.transform.position = new Vector3(transform.position.x - 0.04f, transform.position.y + 0.13f, -1.1f);
			hat9.transform.position = new Vector3(transform.position.x - 0.04f, transform.position.y + 0.34f, -1.2f);
			hat10.transform.position = new Vector3(transform.position.x - 0.02f, transform.position.y + 0.4f, -1.2f);
			hat11.transform.position = new Vector3(transform.position.x + 0.025f, transform.position.y + 0.21f, -1.2f);
			transform.localRotation = Quaternion.Euler(0, 0, 0);
		}
		if (flipbot & canmove)
		{
			// Right-facing guns sit at z -1.19 rather than -1.2.
			gun1.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y - 0.17f, -1.19f);
			gun3.transform.position = new Vector3(transform.position.x + 0.17f, transform.position.y - 0.17f, -1.19f);
			gun4.transform.position = new Vector3(transform.position.x + 0.18f, transform.position.y - 0.17f, -1.19f);
			gun5.transform.position = new Vector3(transform.position.x + 0.25f, transform.position.y - 0.16f, -1.19f);
			gun7.transform.position = new Vector3(transform.position.x - 0.18f, transform.position.y - 0.13f, -1.19f);
			hat1.transform.position = new Vector3(transform.position.x - 0.06f, transform.position.y + 0.23f, -1.2f);
			hat2.transform.position = new Vector3(transform.position.x + 0.03f, transform.position.y + 0.26f, -1.2f);
			hat3.transform.position = new Vector3(transform.position.x - 0.04f, transform.position.y + 0.2f, -1.2f);
			hat4.transform.position = new Vector3(transform.position.x + 0.06f, transform.position.y + 0.39f, -1.2f);
			hat5.transform.position = new Vector3(transform.position.x + 0.04f, transform.position.y + 0.32f, -1.2f);
			hat6.transform.position = new Vector3(transform.position.x + 0.00f, transform.position.y + 0.22f, -1.2f);
			hat7.transform.position = new Vector3(transform.position.x + 0.06f, transform.position.y + 0.28f, -1.2f);
			hat8.transform.position = new Vector3(transform.position.x + 0.04f, transform.position.y + 0.13f, -1.1f);
			hat9.transform.position = new Vector3(transform.position.x + 0.04f, transform.position.y + 0.34f, -1.2f);
			hat10.transform.position = new Vector3(transform.position.x + 0.02f, transform.position.y + 0.4f, -1.2f);
			hat11.transform.position = new Vector3(transform.position.x - 0.025f, transform.position.y + 0.21f, -1.2f);
			transform.localRotation = Quaternion.Euler(0, 180, 0);
		}
	}
}
