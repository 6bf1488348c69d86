/*
 * When another 2D collider enters this trigger, its name ("20" to "250") selects a reward. The
 * reward is added to the total on the first line of mon.txt in persistent data and written back.
 * Both labels are updated and refreshtop is called on the main camera's menucamera component.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class finalfort : MonoBehaviour {

	public GameObject CoinLabel;
	public GameObject text2;
	 private int score;
	 private string language;
	 private StreamWriter sw;
	 private StreamReader sr;
	 private int coin;

	 private bool rap = true;

	 void OnTriggerEnter2D (Collider2D other2) {
		 if (other2.name == "80") {
			 score = 80;
		 }
		 if (other2.name == "110") {
			 score = 110;
		 }
		 if (other2.name == "140") {
			 score = 140;
		 }
		 if (other2.name == "170") {
			 score = 170;
		 }
		 if (other2.name == "200") {
			 score = 200;
		 }
		 if (other2.name == "250") {
			 score = 250;
		 }
		 if (other2.name == "20") {
			 score = 20;
		 }
		 if (other2.name == "50") {
			 score = 50;
		 }
		 // Names that match no case leave score at 0, because it is reset after every award, so
		 // nothing is read or written.
		 if (score > 0)
		 {
			 sr = new StreamReader(Application.persistentDataPath + "/mon.txt");
			 coin = int.Parse(sr.ReadLine());
			 sr.Close();
			 // Example: mon.txt holds 120 and the collider is named "80", so 200 is saved and
			 // shown, and text2 shows 80.
			 coin = coin + score;
			 sw = new StreamWriter(Application.persistentDataPath + "/mon.txt");
			 sw.Write(coin);
			 sw.Close();
			 CoinLabel.GetComponent<Text>().text = "" + coin;
			 text2.GetComponent<Text>().text = "" + score;
			 GameObject.FindGameObjectWithTag("MainCamera").GetComponent<menucamera>().refreshtop();
			 score = 0;
		 }
	 }
}
