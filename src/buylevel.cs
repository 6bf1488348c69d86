/*
 * Buys the next rank on a pointer release, along a fixed price ladder of 3000, 4500, 6000, 8500,
 * 10000, 12000, 14000, 16000 and 32000 that leads to ranks 2 through 10. The tier comes from the
 * number in the price Text, and affordability from the number in the mon Text. A purchase
 * subtracts the price from the count in mon.txt, writes the new rank to uro.txt, shows the
 * matching uro object and refills the labels in the language read from yaz.txt. It then moves the
 * price Text to the next tier and calls refreshtop on the menucamera of the MainCamera-tagged
 * object. If nothing is bought, the nocoin object is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;

public class buylevel : MonoBehaviour, IPointerUpHandler {
	/// <summary>
	/// Reused for every file write; each new StreamWriter on a path replaces that file's previous
	/// contents.
	/// </summary>
	private StreamWriter sw;
	/// <summary>
	/// Reused for reading mon.txt and yaz.txt, and opened and closed within each branch.
	/// </summary>
	private StreamReader sr;
	/// <summary>
	/// Balance read from mon.txt, reduced by the tier price and written back; the displayed balance
	/// is also set from it.
	/// </summary>
	int coin;
	/// <summary>
	/// Its Text holds the current tier price and is parsed with int.Parse to choose a branch, so it
	/// must always hold a plain integer.
	/// </summary>
	public GameObject price;
	/// <summary>
	/// Its Text shows the balance and is what each branch compares against the price; a purchase
	/// overwrites it with the new balance.
	/// </summary>
	public GameObject mon;
	/// <summary>
	/// Shown only when a release bought nothing.
	/// </summary>
	public GameObject nocoin;
	/// <summary>
	/// Shown after any successful purchase; nothing here hides it again.
	/// </summary>
	public GameObject youbuyit;

	/// <summary>
	/// One object per rank; each purchase activates the uro object of the new rank and deactivates
	/// the other nine.
	/// </summary>
	public GameObject uro1;
	public GameObject uro2;
	public GameObject uro3;
	public GameObject uro4;
	public GameObject uro5;
	public GameObject uro6;
	public GameObject uro7;
	public GameObject uro8;
	public GameObject uro9;
	public GameObject uro10;

	/// <summary>
	/// Text target for the name of the rank just bought; zvanopis2 receives the same name.
	/// </summary>
	public GameObject nameuro;
	/// <summary>
	/// Receives the new current rank number, while zvannum2 receives the following one.
	/// </summary>
	public GameObject zvannum;
	public GameObject zvannum2;
	public GameObject zvanopis2;
	/// <summary>
	/// Receives the name of the rank after the one just bought.
	/// </summary>
	public GameObject zvan2opis2;
	/// <summary>
	/// Hidden once rank 10 is bought, because no further tier exists.
	/// </summary>
	public GameObject nextlevelpanel;
	/// <summary>
	/// Its Text receives the top-rank caption in place of a next rank name.
	/// </summary>
	public GameObject highlevel;

	/// <summary>
	/// First line of yaz.txt; only "en" and "ru" change the labels, and any other value leaves them
	/// as they were.
	/// </summary>
	string language;
	/// <summary>
	/// Cleared by whichever branch runs, so later branches are skipped and the final check can tell
	/// whether anything was bought.
	/// </summary>
	bool can;
	/// <summary>
	/// The branches are tested in ascending price order within one call. Each purchase rewrites the
	/// price Text to the next tier before the next test, so only the can flag keeps one release
	/// from buying several ranks in a row.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)
	{
		// Reset on every release, so a purchase on an earlier release does not block this one.
		can = true;
		// Example: with price 3000 and mon 3500, this branch runs; the price becomes 4500 and mon
		// 500, and the 4500 branch below is then skipped because can is false.
		if (int.Parse(price.GetComponent<Text>().text)==3000 && int.Parse(mon.GetComponent<Text>().text)>=3000 && can) {
			// The amount charged is taken from mon.txt, not from the mon Text used in the
			// condition; int.Parse throws if the file's first line is missing or not an integer.
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 3000;
			// Written without a newline; ReadLine still returns the whole number on the next read.
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			// Keeps the displayed balance equal to the stored one, so the next comparison uses it.
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			// Stores the new rank number as text, overwriting the previous one.
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("2");
			sw.Close ();
			// The language is read again on every purchase rather than kept from an earlier call.
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			// Only one rank object is left active, here uro2 for rank 2.
			uro1.SetActive (false);
			uro2.SetActive (true);
			uro3.SetActive (false);
			uro4.SetActive (false);
			uro5.SetActive (false);
			uro6.SetActive (false);
			uro7.SetActive (false);
			uro8.SetActive (false);
			uro9.SetActive (false);
			uro10.SetActive (false);
			// The current rank becomes 2 and the next shown rank becomes 3.
			zvannum.GetComponent <Text> ().text = "2";
			zvannum2.GetComponent <Text> ().text = "3";
			// Moves the ladder forward; this new value picks the branch on the next release.
			price.GetComponent<Text> ().text = "4500";
			// Each label is written only for en or ru. The bought rank's name goes to both nameuro
			// and zvanopis2, and the following rank's name goes to zvan2opis2.
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Shorty";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "коротышка";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Shorty";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "коротышка";
			if (language == "en")
				zvan2opis2.GetComponent<Text> ().text = "Grande fan";
			if (language == "ru")
				zvan2opis2.GetComponent<Text> ().text = "фанат Окси";
			// Blocks the remaining branches for this release and suppresses the nocoin message.
			can = false;
			// Throws if no object is tagged MainCamera or if that object has no menucamera
			// component.
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}

		// Example: price 4500, with both mon and mon.txt at 20000, gives a balance of 15500, rank
		// 3 and price 6000. The 6000 branch's price and balance tests then also pass, and only the
		// cleared can flag stops it.
		if (int.Parse(price.GetComponent<Text>().text)==4500 && int.Parse(mon.GetComponent<Text>().text)>=4500 && can) {
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 4500;
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("3");
			sw.Close ();
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			uro1.SetActive (false);
			uro2.SetActive (false);
			uro3.SetActive (true);
			uro4.SetActive (false);
			uro5.SetActive (false);
			uro6.SetActive (false);
			uro7.SetActive (false);
			uro8.SetActive (false);
			uro9.SetActive (false);
			uro10.SetActive (false);
			zvannum.GetComponent <Text> ().text = "3";
			zvannum2.GetComponent <Text> ().text = "4";
			price.GetComponent<Text> ().text = "6000";
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Grande fan";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "фанат окси";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Grande fan";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "фанат окси";
			if (language == "en")
				zvan2opis2.GetComponent<Text> ().text = "Darth Vader";
			if (language == "ru")
				zvan2opis2.GetComponent<Text> ().text = "Дарт Вейдер";
			can = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}
		// Same steps for rank 4; the next price becomes 8500.
		if (int.Parse(price.GetComponent<Text>().text)==6000 && int.Parse(mon.GetComponent<Text>().text)>=6000 && can) {
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 6000;
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("4");
			sw.Close ();
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			uro1.SetActive (false);
			uro2.SetActive (false);
			uro3.SetActive (false);
			uro4.SetActive (true);
			uro5.SetActive (false);
			uro6.SetActive (false);
			uro7.SetActive (false);
			uro8.SetActive (false);
			uro9.SetActive (false);
			uro10.SetActive (false);
			zvannum.GetComponent <Text> ().text = "4";
			zvannum2.GetComponent <Text> ().text = "5";
			price.GetComponent<Text> ().text = "8500";
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Darth Vader";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "Дарт Вейдер";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Darth Vader";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "Дарт Вейдер";
			if (language == "en")
				zvan2opis2.GetComponent<Text> ().text = "Dad of Eminem";
			if (language == "ru")
				zvan2opis2.GetComponent<Text> ().text = "Отец Эминема";
			can = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}
		// Rank 5; the next price becomes 10000.
		if (int.Parse(price.GetComponent<Text>().text)==8500 && int.Parse(mon.GetComponent<Text>().text)>=8500 && can) {
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 8500;
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("5");
			sw.Close ();
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			uro1.SetActive (false);
			uro2.SetActive (false);
			uro3.SetActive (false);
			uro4.SetActive (false);
			uro5.SetActive (true);
			uro6.SetActive (false);
			uro7.SetActive (false);
			uro8.SetActive (false);
			uro9.SetActive (false);
			uro10.SetActive (false);
			zvannum.GetComponent <Text> ().text = "5";
			zvannum2.GetComponent <Text> ().text = "6";
			price.GetComponent<Text> ().text = "10000";
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Dad of Eminem";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "Отец Эминема";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Dad of Eminem";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "Отец Эминема";
			if (language == "en")
				zvan2opis2.GetComponent<Text> ().text = "Spongebob";
			if (language == "ru")
				zvan2opis2.GetComponent<Text> ().text = "Губка Боб";
			can = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}
		// Rank 6; the next price becomes 12000.
		if (int.Parse(price.GetComponent<Text>().text)==10000 && int.Parse(mon.GetComponent<Text>().text)>=10000 && can) {
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 10000;
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("6");
			sw.Close ();
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			uro1.SetActive (false);
			uro2.SetActive (false);
			uro3.SetActive (false);
			uro4.SetActive (false);
			uro5.SetActive (false);
			uro6.SetActive (true);
			uro7.SetActive (false);
			uro8.SetActive (false);
			uro9.SetActive (false);
			uro10.SetActive (false);
			zvannum.GetComponent <Text> ().text = "6";
			zvannum2.GetComponent <Text> ().text = "7";
			price.GetComponent<Text> ().text = "12000";
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Spongebob";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "Губка Боб";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Spongebob";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "Губка Боб";
			if (language == "en")
				zvan2opis2.GetComponent<Text> ().text = "Sweetheart";
			if (language == "ru")
				zvan2opis2.GetComponent<Text> ().text = "Сладкоешка";
			can = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}
		// Rank 7; the next price becomes 14000.
		if (int.Parse(price.GetComponent<Text>().text)==12000 && int.Parse(mon.GetComponent<Text>().text)>=12000 && can) {
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 12000;
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("7");
			sw.Close ();
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			uro1.SetActive (false);
			uro2.SetActive (false);
			uro3.SetActive (false);
			uro4.SetActive (false);
			uro5.SetActive (false);
			uro6.SetActive (false);
			uro7.SetActive (true);
			uro8.SetActive (false);
			uro9.SetActive (false);
			uro10.SetActive (false);
			zvannum.GetComponent <Text> ().text = "7";
			zvannum2.GetComponent <Text> ().text = "8";
			price.GetComponent<Text> ().text = "14000";
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Sweetheart";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "Сладкоешка";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Sweetheart";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "Сладкоешка";
			if (language == "en")
				zvan2opis2.GetComponent<Text> ().text = "Stark 3000";
			if (language == "ru")
				zvan2opis2.GetComponent<Text> ().text = "Старк 3000";
			can = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}
		// Rank 8; the next price becomes 16000.
		if (int.Parse(price.GetComponent<Text>().text)==14000 && int.Parse(mon.GetComponent<Text>().text)>=14000 && can) {
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 14000;
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("8");
			sw.Close ();
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			uro1.SetActive (false);
			uro2.SetActive (false);
			uro3.SetActive (false);
			uro4.SetActive (false);
			uro5.SetActive (false);
			uro6.SetActive (false);
			uro7.SetActive (false);
			uro8.SetActive (true);
			uro9.SetActive (false);
			uro10.SetActive (false);
			zvannum.GetComponent <Text> ().text = "8";
			zvannum2.GetComponent <Text> ().text = "9";
			price.GetComponent<Text> ().text = "16000";
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Stark 3000";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "Старк 3000";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Stark 3000";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "Старк 3000";
			if (language == "en")
				zvan2opis2.GetComponent<Text> ().text = "Peppa pig";
			if (language == "ru")
				zvan2opis2.GetComponent<Text> ().text = "Пеппа";
			can = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}
		// Rank 9; the step to the last tier doubles the price to 32000.
		if (int.Parse(price.GetComponent<Text>().text)==16000 && int.Parse(mon.GetComponent<Text>().text)>=16000 && can) {
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 16000;
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("9");
			sw.Close ();
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			uro1.SetActive (false);
			uro2.SetActive (false);
			uro3.SetActive (false);
			uro4.SetActive (false);
			uro5.SetActive (false);
			uro6.SetActive (false);
			uro7.SetActive (false);
			uro8.SetActive (false);
			uro9.SetActive (true);
			uro10.SetActive (false);
			zvannum.GetComponent <Text> ().text = "9";
			zvannum2.GetComponent <Text> ().text = "10";
			price.GetComponent<Text> ().text = "32000";
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Peppa pig";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "Пеппа";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Peppa pig";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "Пеппа";
			if (language == "en")
				zvan2opis2.GetComponent<Text> ().text = "Illuminati";
			if (language == "ru")
				zvan2opis2.GetComponent<Text> ().text = "Иллюминат";
			can = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}
		// Last tier, rank 10. Unlike the other branches, it sets no new price, no next rank number
		// and no next rank name.
		if (int.Parse(price.GetComponent<Text>().text)==32000 && int.Parse(mon.GetComponent<Text>().text)>=32000 && can) {
			sr = new StreamReader (Application.persistentDataPath + "/mon.txt");
			coin = int.Parse (sr.ReadLine ());
			sr.Close ();
			coin = coin - 32000;
			sw = new StreamWriter (Application.persistentDataPath + "/mon.txt");
			sw.Write (coin);
			sw.Close ();
			mon.GetComponent<Text> ().text = "" + coin;
			youbuyit.SetActive (true);
			sw = new StreamWriter (Application.persistentDataPath + "/uro.txt");
			sw.Write ("10");
			sw.Close ();
			sr = new StreamReader (Application.persistentDataPath + "/yaz.txt");
			language = sr.ReadLine ();
			sr.Close ();
			uro1.SetActive (false);
			uro2.SetActive (false);
			uro3.SetActive (false);
			uro4.SetActive (false);
			uro5.SetActive (false);
			uro6.SetActive (false);
			uro7.SetActive (false);
			uro8.SetActive (false);
			uro9.SetActive (false);
			uro10.SetActive (true);
			// The next-level panel is hidden because no higher rank follows.
			nextlevelpanel.SetActive (false);
			zvannum.GetComponent <Text> ().text = "10";
			if (language == "en")
				nameuro.GetComponent<Text> ().text = "Illuminati";
			if (language == "ru")
				nameuro.GetComponent<Text> ().text = "Иллюминат";
			if (language == "en")
				zvanopis2.GetComponent<Text> ().text = "Illuminati";
			if (language == "ru")
				zvanopis2.GetComponent<Text> ().text = "Иллюминат";
			// highlevel gets the top-rank caption where the other branches wrote the next rank's
			// name.
			if (language == "en")
				highlevel.GetComponent<Text> ().text = "Highest rank";
			if (language == "ru")
				highlevel.GetComponent<Text> ().text = "Высшее звание";
			can = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <menucamera> ().refreshtop ();
		}
		// can is still true only when no branch matched, either because the balance was short or
		// because the price Text held no ladder value.
		if (can)
			nocoin.SetActive (true);
	}
}
