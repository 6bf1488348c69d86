/*
 * Runs a fight scene's camera and result screens. It follows the who transform each frame and
 * fills the abort, win and loss captions in the language read from yaz.txt. After checking is
 * called, it decides the outcome from the counts of objects tagged hero and bot. A win or loss
 * shows its panel, a random coin figure and a sound, then hides bot and bot2; check limits this to
 * once. Its trigger collider also turns off box colliders tagged nojump while it is inside them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;
using System;

public class camera : MonoBehaviour {
	private AudioSource audio;
	/// <summary>
	/// One entry from each array is picked once in Start; Random.Range excludes the array length.
	/// </summary>
	string[] winword={"Затащил","Мститель","Красавчик","Стиляга","В сухую","Ты крутой", "Ооодаааа...", "Это победа"};
	string[] loseword={"Надрали зад", "упс, сорян", "Потрачено", "Уделали", "Замочили", "Хмм... бывает ", "Отомсти", "Грохнули"};
	string[] enwinword={"Easy","You won","You're cool", "it was cool", "Wow...", "like a boss", "Avenger", "Dusty loves you"};
	string[] enloseword={"baaad...","Seriously?","They are cheaters", "Blood & Meat", "not Tony Stark", "Oops... you died", "Sorry, it happens", "It was difficult"};
	string language;
	private StreamWriter sw;
	private StreamReader sr;
	public GameObject bot;
	public GameObject bot2;
	public GameObject gameover;
	public GameObject win;
	public GameObject textwin;
	public GameObject textfalse;

	public GameObject canceltext;
	public GameObject pobelatext;
	public GameObject proigrtext;
	public GameObject morecoinfalse;
	public GameObject morecointrue;
	public AudioClip winer;
	public AudioClip lose;
	/// <summary>
	/// Cleared after the first decided outcome, so later checks do nothing.
	/// </summary>
	bool check=true;
	public Transform who;
	Vector3 position;
	void Start () {
		transform.position = who.position;
		audio = GetComponent<AudioSource> ();
		sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
		language = sr.ReadLine ();
		sr.Close ();
		if (language == "en")
			canceltext.GetComponent<Text> ().text = "Abort a fight and accept defeat?";
		if (language == "ru")
			canceltext.GetComponent<Text> ().text = "Прервать бой и принять поражение?";

		if (language == "en")
			pobelatext.GetComponent<Text> ().text = enwinword[UnityEngine.Random.Range(0,enwinword.Length)];
		if (language == "ru")
			pobelatext.GetComponent<Text> ().text = winword[UnityEngine.Random.Range(0,winword.Length)];
		
		if (language == "en")
			proigrtext.GetComponent<Text> ().text = enloseword[UnityEngine.Random.Range(0,enloseword.Length)];
		if (language == "ru")
			proigrtext.GetComponent<Text> ().text = loseword[UnityEngine.Random.Range(0,loseword.Length)];

		if (language == "en")
			morecoinfalse.GetComponent<Text> ().text = "double coins";
		if (language == "ru")
			morecoinfalse.GetComponent<Text> ().text = "удвоить монеты";

		if (language == "en")
			morecointrue.GetComponent<Text> ().text = "double coins";
		if (language == "ru")
			morecointrue.GetComponent<Text> ().text = "удвоить монеты";
		Debug.Log (language);
	}
	/// <summary>
	/// Waits 0.2 seconds before judging; each call queues its own delayed check.
	/// </summary>
	public void checking(){
		Invoke ("final",	0.2f);

	}

	void final () {
		// A loss needs no hero left and at least one bot; when both counts are zero, nothing is
		// decided.
		if (check & GameObject.FindGameObjectsWithTag ("hero").Length == 0 & GameObject.FindGameObjectsWithTag ("bot").Length != 0) {
			losegame ();
			check = false;
			bot.SetActive (false);
			bot2.SetActive (false);
		}
		if (check & GameObject.FindGameObjectsWithTag ("hero").Length != 0 & GameObject.FindGameObjectsWithTag ("bot").Length == 0) {
			wingame ();
			check = false;
			bot.SetActive (false);
			bot2.SetActive (false);
		}
	}

	void wingame(){
		// Integer Random.Range excludes its upper bound, giving 300 to 349.
		textwin.GetComponent<Text> ().text = "" + UnityEngine.Random.Range (300, 350);
		win.SetActive (true);
		audio.clip = winer;
		audio.Play ();
	}
	void losegame(){
		// Likewise gives 30 to 64.
		textfalse.GetComponent<Text> ().text = "" + UnityEngine.Random.Range (30, 65);
		gameover.SetActive (true);
		audio.clip = lose;
		audio.Play ();
	}



	void Update () {
		position = who.position;
		// z is pinned at -10; each frame covers 3.2 × deltaTime of the gap, about 5% at 60 frames
		// per second.
		position.z = -10;
		transform.position = Vector3.Lerp(transform.position,position,3.2f*Time.deltaTime);

	}
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "nojump") {
			other.GetComponent<BoxCollider2D> ().enabled = true;
		}

	}
	/// <summary>
	/// Re-enabled in OnTriggerExit2D when this collider leaves.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other2)
	{
		if (other2.tag == "nojump") {
			other2.GetComponent<BoxCollider2D> ().enabled = false;
		}

	}

}
