/*
 * Sets up the main menu when the scene starts by loading small text files from the app's
 * persistent data folder: coins, music switch, language, rank, rating, ad-hat flag, nickname and
 * chosen hat. For each file, Start writes a default if the file is missing, otherwise reads its
 * first line, and then fills the matching UI objects. A blocking web request made first decides
 * whether the rating shows numbers or "???". The language block must run before the rank block,
 * because the rank texts test the shared `language` field. Only at the end does Start attach the
 * toggle, nickname field and dropdown handlers, which rewrite the same files; changing language
 * reloads Scene1 so Start runs again.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every public GameObject is linked in the Inspector and mostly used only through its Text
/// component; Start fails with an exception if any of them used on its path is unassigned.
/// </summary>
public class menucamera : MonoBehaviour {
	public GameObject fortunename;
	public GameObject firsttextfortune;
	public GameObject nicknameLabel;
	public GameObject languageLabel;
	public GameObject follow;
	public GameObject hats;
	public GameObject ranktext;
	public GameObject nocoinshop;
	public GameObject zvan1;
	public GameObject zvan2;
	public GameObject newzvanzag;
	public GameObject newzvanopis;
	public GameObject nocoin;
	public GameObject takecoin;
	public GameObject quit;
	public GameObject opismode;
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
	/// <summary>
	/// Shows the current rank as plain text ("1" to "10"), set from the rank read out of uro.txt.
	/// </summary>
	public GameObject currentRankNumber;
	public GameObject nextRankNumber;
	public GameObject zvanopis2;
	public GameObject zvan2opis2;
	/// <summary>
	/// Shows the coin price of the next rank, written as a fixed string per rank.
	/// </summary>
	public GameObject price;
	public GameObject highlevel;
	public GameObject nextlevelpanel;
	public GameObject nameuro;
	public GameObject rankPanel1;
	public GameObject rankPanel2;
	public GameObject rankPanel3;
	public GameObject rankPanel4;
	public GameObject rankPanel5;
	public GameObject rankPanel6;
	public GameObject rankPanel7;
	public GameObject rankPanel8;
	public GameObject rankPanel9;
	public GameObject rankPanel10;
	/// <summary>
	/// The toggle, input field and dropdown are given their saved values in Start before their
	/// listeners are added.
	/// </summary>
	public Toggle checkbox;
	public InputField InputF;
	public Dropdown Drop;
	/// <summary>
	/// Holds the language code read from yaz.txt ("en" or "ru"), but is also briefly reused to hold
	/// the "on"/"off" text of toggle.txt.
	/// </summary>
	private string language;
	/// <summary>
	/// Base rating set in the Inspector; Start writes it, with a random offset, to led.txt, and
	/// refreshtop then replaces it with the value read back from that file.
	/// </summary>
	public int topscore;
	/// <summary>
	/// text1 holds the coin count as text and is parsed as an int by refreshtop, so it must contain
	/// digits only; text2 holds the nickname.
	/// </summary>
	public GameObject text1;
	public GameObject text2;
	/// <summary>
	/// Current rank, 1 to 10, as stored in uro.txt.
	/// </summary>
	private int levelup;
	/// <summary>
	/// Used first as a random 1 to 3 selector for the rating offset, then overwritten with the hat
	/// number from hat.txt.
	/// </summary>
	private int hat;
	/// <summary>
	/// One writer and one reader are shared by every file operation; each is closed before the
	/// field is reused for the next file.
	/// </summary>
	private StreamWriter sw;
	private StreamReader sr;

	/// <summary>
	/// Ten Russian lines; torussian shows one of them, picked at random, in dustytext.
	/// </summary>
	private string [] rudialog={"Я уверен, что смогу лучше, верь мне","Кстати, я обожаю спагетти с сыром. Ням-ням","Ты мне нравишься. Давай играть?",
		"Уверен, что следующий бой мы возьмем на изи","Если войдешь в ТОП100, я тебе расскажу секрет",
		"Чем больше монет, тем выше наш рейтинг","Моя большая мечта - однажды оказаться в ТОП100","Говорят, что высокий рейтинг открывает новые уровни",
		"Я готов беспощадно ворваться в бой. Ты со мной?","Меня создал Telsavel. А тебя кто?"};
	/// <summary>
	/// Ten English lines; toenglish shows one of them, picked at random, in dustytext.
	/// </summary>
	private string [] endialog={"I'm sure I can do better. Trust me, baby","By the way, I love spaghetti with cheese. Om-Nom-nom","I like you. Let's play?",
		"I want to fight right now! Are you with me?","If you get into the TOP100, I will tell you my secret",
		"The more coins, the higher our rating","My big dream is to be in the TOP100 one day","They say that a high rating opens up new levels",
		"What is your mood? Are you ready to fight?","Galvanor is my creator. And who created you?"};
	public GameObject top;
	public GameObject nametop;
	public GameObject stat;
	public GameObject wini;
	public GameObject dustytext;
	public GameObject adhat;
	/// <summary>
	/// True when the startup request to checkuri returned a 2xx response; when false, each rating
	/// display shows "???".
	/// </summary>
	private bool wifi;
	/// <summary>
	/// Ad-hat flag from dop.txt: 0 shows adhat, 1 hides it.
	/// </summary>
	private int forhat;
	public GameObject textad;
	public GameObject btntextad;
	/// <summary>
	/// Start requests this address once to test the connection; the Inspector value replaces this
	/// default.
	/// </summary>
	public string checkuri = "http://google.com";
	// Use this for initialization
	void Start () {
		// GetHtmlFromUri returns an empty string for a failed request or a status outside 2xx, so
		// only those cases count as offline. The call blocks until a response arrives or the
		// request fails.
		if (GetHtmlFromUri(checkuri) == "") {
			wifi = false;
		} else {
			wifi=true;
		}
		// Coin count. It starts at 1000 on first launch; that text is later parsed by refreshtop.
		if(!File.Exists(Application.persistentDataPath+"/mon.txt"))
		{
			sw = new StreamWriter(Application.persistentDataPath+"/mon.txt");
			sw.Write("1000");
			sw.Close ();
			text1.GetComponent<Text>().text="1000";
		}
		else
		{
			sr = new StreamReader(Application.persistentDataPath+"/mon.txt");
			text1.GetComponent<Text>().text=sr.ReadLine();
			sr.Close();
		}
		if(!File.Exists(Application.persistentDataPath+"/toggle.txt"))
		{
			sw = new StreamWriter(Application.persistentDataPath+"/toggle.txt");
			sw.Write("on");
			sw.Close ();
			// On first launch, music defaults to on, so it is started here to match the saved
			// "on".
			GameObject.FindGameObjectWithTag("GameController").GetComponent<soundforever>().StartMusic();
			checkbox.isOn = true;
		}
		else
		{
			sr= new StreamReader(Application.persistentDataPath+"/toggle.txt");
			// If yaz.txt exists, the later read replaces this "on"/"off" value. If yaz.txt is
			// created instead, `language` still holds this value (or null on a fresh toggle file),
			// so none of the rank block's language tests match.
			language=sr.ReadLine();
			if (language == "on") {
				checkbox.isOn = true;
				GameObject.FindGameObjectWithTag("GameController").GetComponent<soundforever>().StartMusic();
			}
			if (language == "off") {
				checkbox.isOn = false;
			}
			sr.Close();
		}
		if(!File.Exists(Application.persistentDataPath+"/yaz.txt"))
		{
			sw = new StreamWriter(Application.persistentDataPath+"/yaz.txt");
			// Russian, Ukrainian and Belarusian system languages all get the Russian UI; every
			// other language gets English.
			if (Application.systemLanguage == SystemLanguage.Russian||Application.systemLanguage == SystemLanguage.Ukrainian||Application.systemLanguage == SystemLanguage.Belarusian) {
				sw.Write ("ru");
				torussian ();
				// Dropdown index 1 means Russian and 0 means English, the same mapping that
				// savelanguage writes back.
				Drop.value = 1;
				// On first launch, `language` has not been set to "en" or "ru", so the rank block
				// below sets none of these texts. They are filled here instead with the rank 1
				// names, matching the default rank written to uro.txt.
				nameuro.GetComponent<Text>().text="Ленивый воин";
				zvanopis2.GetComponent<Text>().text="Ленивый воин";
				zvan2opis2.GetComponent<Text>().text="коротышка";
			} else {
				sw.Write ("en");
				toenglish ();
				Drop.value = 0;
				nameuro.GetComponent<Text>().text="Lazy warrior";
				zvanopis2.GetComponent<Text>().text="Lazy warrior";
				zvan2opis2.GetComponent<Text>().text="Shorty";
			}
			sw.Close();
		}
		else
		{
			sr = new StreamReader(Application.persistentDataPath+"/yaz.txt");
			language=sr.ReadLine();
			if (language == "en") {
				Drop.value = 0;
				toenglish ();
			}
			if (language == "ru") {
				Drop.value = 1;
				torussian ();
			}
			sr.Close();
		}
		if(!File.Exists(Application.persistentDataPath+"/uro.txt"))
		{
			sw = new StreamWriter(Application.persistentDataPath+"/uro.txt");
			sw.Write("1");
			sw.Close ();
			levelup=1;
		}
		else
		{
			sr = new StreamReader(Application.persistentDataPath+"/uro.txt");
			// int.Parse throws if the first line is missing or not a number, which stops the rest
			// of Start.
			levelup=int.Parse(sr.ReadLine());
			sr.Close();
		}
		// Ranks 1 to 9 each show their panel, the current and next numbers, the next rank's price,
		// the current rank's name twice and the next rank's name. For example, levelup 4 shows
		// panel 4, "4" to "5" and price 8500. A value outside 1 to 10 matches no block and leaves
		// these texts as they are in the scene.
		if (levelup == 1) {
			rankPanel1.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "1";
			nextRankNumber.GetComponent<Text> ().text = "2";
			price.GetComponent<Text> ().text = "3000";
			if (language == "en") {
			nameuro.GetComponent<Text> ().text = "Lazy warrior";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "Ленивый воин";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Lazy warrior";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "Ленивый воин";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Shorty";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "коротышка";
			}
		}
		if (levelup == 2) {
			rankPanel2.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "2";
			nextRankNumber.GetComponent<Text> ().text = "3";
			price.GetComponent<Text> ().text = "4500";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Shorty";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "коротышка";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Shorty";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "коротышка";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Grande fan";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "фанат Окси";
			}
		}
		if (levelup == 3) {
			rankPanel3.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "3";
			nextRankNumber.GetComponent<Text> ().text = "4";
			price.GetComponent<Text> ().text = "6000";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Grande fan";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "фанат окси";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Grande fan";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "фанат окси";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Darth Vader";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "Дарт Вейдер";
			}
		}
		if (levelup == 4) {
			rankPanel4.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "4";
			nextRankNumber.GetComponent<Text> ().text = "5";
			price.GetComponent<Text> ().text = "8500";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Darth Vader";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "Дарт Вейдер";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Darth Vader";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "Дарт Вейдер";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Dad of Eminem";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "Отец Эминема";
			}
		}
		if (levelup == 5) {
			rankPanel5.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "5";
			nextRankNumber.GetComponent<Text> ().text = "6";
			price.GetComponent<Text> ().text = "10000";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Dad of Eminem";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "Отец Эминема";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Dad of Eminem";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "Отец Эминема";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Spongebob";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "Губка Боб";
			}
		}
		if (levelup == 6) {
			rankPanel6.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "6";
			nextRankNumber.GetComponent<Text> ().text = "7";
			price.GetComponent<Text> ().text = "12000";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Spongebob";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "Губка Боб";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Spongebob";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "Губка Боб";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Sweetheart";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "Сладкоешка";
			}
		}
		if (levelup == 7) {
			rankPanel7.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "7";
			nextRankNumber.GetComponent<Text> ().text = "8";
			price.GetComponent<Text> ().text = "14000";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Sweetheart";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "Сладкоешка";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Sweetheart";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "Сладкоешка";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Stark 3000";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "Старк 3000";
			}
		}
		if (levelup == 8) {
			rankPanel8.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "8";
			nextRankNumber.GetComponent<Text> ().text = "9";
			price.GetComponent<Text> ().text = "16000";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Stark 3000";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "Старк 3000";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Stark 3000";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "Старк 3000";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Peppa pig";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "Пеппа";
			}
		}
		if (levelup == 9) {
			rankPanel9.SetActive (true);
			currentRankNumber.GetComponent<Text> ().text = "9";
			nextRankNumber.GetComponent<Text> ().text = "10";
			price.GetComponent<Text> ().text = "32000";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Peppa pig";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "Пеппа";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Peppa pig";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "Пеппа";
			}
			if (language == "en") {
				zvan2opis2.GetComponent<Text> ().text = "Illuminati";
			}
			if (language == "ru") {
				zvan2opis2.GetComponent<Text> ().text = "Иллюминат";
			}
		}
		// Top rank: there is no next rank or price, so the next-level panel is hidden and
		// highlevel shows the top-rank label instead.
		if (levelup == 10) {
			rankPanel10.SetActive (true);
			nextlevelpanel.SetActive (false);
			currentRankNumber.GetComponent<Text> ().text = "10";
			if (language == "en") {
				nameuro.GetComponent<Text> ().text = "Illuminati";
			}
			if (language == "ru") {
				nameuro.GetComponent<Text> ().text = "Иллюминат";
			}
			if (language == "en") {
				zvanopis2.GetComponent<Text> ().text = "Illuminati";
			}
			if (language == "ru") {
				zvanopis2.GetComponent<Text> ().text = "Иллюминат";
			}
			if (language == "en") {
				highlevel.GetComponent<Text> ().text = "Highest rank";
			}
			if (language == "ru") {
				highlevel.GetComponent<Text> ().text = "Высшее звание";
			}
		}
		// Rating file. On first launch it stores the Inspector topscore. The rating shown is
		// topscore minus 1000, the default coin count; for example, topscore 5000 shows 4000.
		if(!File.Exists(Application.persistentDataPath+"/led.txt"))
		{
			sw = new StreamWriter(Application.persistentDataPath+"/led.txt");
			sw.Write(topscore);
			if (wifi) {
				top.GetComponent<Text> ().text = (topscore - 1000).ToString ();
			}
			if (!wifi) {
				top.GetComponent<Text> ().text = "???";
			}
			// wini mirrors the coin count in the statistics view.
			wini.GetComponent<Text> ().text = text1.GetComponent<Text>().text;
			sw.Close ();
		}
		else
		{
			// Random.Range with int arguments excludes the maximum, so hat is 1, 2 or 3. Case 1
			// adds an offset in -137..136, case 2 an offset in -107..176, and case 3 none. The
			// base is always the Inspector topscore rather than the previous file value, so the
			// rating varies around a fixed value across launches instead of drifting.
			hat = Random.Range (1, 4);
			if (hat == 1) {
				sw = new StreamWriter (Application.persistentDataPath + "/led.txt");
				sw.Write (topscore + Random.Range (-137, 137));
				sw.Close ();
			} else if (hat==2){
				sw = new StreamWriter (Application.persistentDataPath + "/led.txt");
				sw.Write (topscore+ Random.Range (-107, 177));
				sw.Close ();
			} else {
				sw = new StreamWriter (Application.persistentDataPath + "/led.txt");
				sw.Write (topscore);
				sw.Close ();
			}
				// This must follow the write so that refreshtop reads the newly written rating.
				refreshtop ();
		}
		if(!File.Exists(Application.persistentDataPath+"/dop.txt"))
		{
			sw = new StreamWriter(Application.persistentDataPath+"/dop.txt");
			sw.Write("0");
			// On first launch, the ad-hat offer is shown and the flag is stored as 0.
			adhat.SetActive (true);
			sw.Close ();
		}
		else
		{
			sr = new StreamReader(Application.persistentDataPath+"/dop.txt");
			// Values other than 0 or 1 leave adhat in whatever active state the scene gives it.
			forhat = int.Parse(sr.ReadLine());
			sr.Close ();
			if (forhat == 0) {
				adhat.SetActive (true);
			}
			if (forhat == 1) {
				adhat.SetActive (false);
			}
		}
		if(!File.Exists(Application.persistentDataPath+"/ima.txt"))
		{
			sw = new StreamWriter(Application.persistentDataPath+"/ima.txt");
			sw.Write("Dusty");
			// The nickname field is filled before its onEndEdit listener exists, so this does not
			// trigger savenickname.
			InputF.text = "Dusty";
			sw.Close ();
			text2.GetComponent<Text>().text="Dusty";
		}
		else
		{
			sr = new StreamReader(Application.persistentDataPath+"/ima.txt");
			text2.GetComponent<Text>().text=sr.ReadLine();
			InputF.text = text2.GetComponent<Text> ().text;
			sr.Close();
		}
		if(!File.Exists(Application.persistentDataPath+"/hat.txt"))
		{
			sw = new StreamWriter(Application.persistentDataPath+"/hat.txt");
			sw.Write("1");
			// Default hat is 1; sethat then shows that hat and hides the other ten.
			hat = 1;
			sethat ();
			sw.Close ();
		}
		else
		{
			sr = new StreamReader (Application.persistentDataPath + "/hat.txt");
			hat = int.Parse (sr.ReadLine ());
			sr.Close ();
			sethat ();
		}
		// Listeners are attached last so that the checkbox, dropdown and field assignments above
		// do not fire them. Otherwise, setting Drop.value would run savelanguage and reload the
		// scene during Start.
		checkbox.onValueChanged.AddListener (savemusic);
		InputF.onEndEdit.AddListener (savenickname);
		Drop.onValueChanged.AddListener (savelanguage);
	}
	/// <summary>
	/// Persists the music switch and starts or stops music through the soundforever component on
	/// the object tagged GameController. A missing tagged object or component makes these calls
	/// throw.
	/// </summary>
	private void savemusic(bool on)
	{
		sw = new StreamWriter(Application.persistentDataPath+"/toggle.txt");
		if (on) {
			sw.Write("on");
			GameObject.FindGameObjectWithTag("GameController").GetComponent<soundforever>().StartMusic();
		} else {
			sw.Write("off");
			GameObject.FindGameObjectWithTag("GameController").GetComponent<soundforever>().StopMusic();
		}
		sw.Close ();
	}
	/// <summary>
	/// Runs when editing ends; it saves the text as-is, including an empty string, and updates the
	/// displayed nickname.
	/// </summary>
	private void savenickname(string nickname)
	{
		sw = new StreamWriter(Application.persistentDataPath+"/ima.txt");
		sw.Write(nickname);
		sw.Close ();
		text2.GetComponent<Text>().text=nickname;
	}
	/// <summary>
	/// Index 0 writes "en" and 1 writes "ru"; any other index leaves yaz.txt empty, since the
	/// writer truncates the file on open. Reloading Scene1 reruns Start, which applies the new
	/// language to all texts.
	/// </summary>
	private void savelanguage(int index)
	{
		sw = new StreamWriter(Application.persistentDataPath+"/yaz.txt");
		if (index == 0) {
			sw.Write ("en");
		}
		if (index == 1) {
			sw.Write ("ru");
		}
		sw.Close ();
		Application.LoadLevel("Scene1");
	}
	/// <summary>
	/// Shows exactly one of the eleven hat objects for hat values 1 to 11; any other value changes
	/// none of them.
	/// </summary>
	private void sethat()
	{
		if (hat == 1) {
			hat1.SetActive (true);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 2) {
			hat1.SetActive (false);
			hat2.SetActive (true);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 3) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (true);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 4) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (true);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 5) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (true);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 6) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (true);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 7) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (true);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 8) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (true);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 9) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (true);
			hat10.SetActive (false);
			hat11.SetActive (false);
		}
		if (hat == 10) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (true);
			hat11.SetActive (false);
		}
		if (hat == 11) {
			hat1.SetActive (false);
			hat2.SetActive (false);
			hat3.SetActive (false);
			hat4.SetActive (false);
			hat5.SetActive (false);
			hat6.SetActive (false);
			hat7.SetActive (false);
			hat8.SetActive (false);
			hat9.SetActive (false);
			hat10.SetActive (false);
			hat11.SetActive (true);
		}
	}
	/// <summary>
	/// Sets every menu label to English and picks a random dialog line; Random.Range(0, Length)
	/// gives an index from 0 to 9.
	/// </summary>
	private void toenglish()
	{
		fortunename.GetComponent<Text> ().text = "Lucky spin";
		firsttextfortune.GetComponent<Text> ().text = "Spin it and try your luck";
		nicknameLabel.GetComponent<Text> ().text = "nickname";
		languageLabel.GetComponent<Text> ().text = "language";
		follow.GetComponent<Text> ().text = "Music";
		ranktext.GetComponent<Text> ().text = "Come on, upgrade Dusty and unlock new battle modes";
		hats.GetComponent<Text> ().text = "Dusty loves to be stylish";
		nocoinshop.GetComponent<Text> ().text = "Not enough coins. Use a lucky spin to get more coins";
		zvan1.GetComponent<Text> ().text = "your rank";
		zvan2.GetComponent<Text> ().text = "next rank";
		newzvanzag.GetComponent<Text> ().text = "new rank";
		newzvanopis.GetComponent<Text> ().text = "You opened a new rank. Congratulations!";
		nocoin.GetComponent<Text> ().text = "Not enough coins. Use a lucky spin to get more coins";
		takecoin.GetComponent<Text> ().text = "Congratulations";
		quit.GetComponent<Text> ().text = "do you leave, dude?";
		opismode.GetComponent<Text> ().text = "Find the portal, take the gun and kill all players";
		dustytext.GetComponent<Text> ().text = endialog[Random.Range(0,endialog.Length)];
		stat.GetComponent<Text> ().text = "Statistics";
		nametop.GetComponent<Text> ().text = "Your rating:";
		textad.GetComponent<Text> ().text = "Give beautiful hats to Dusty just looking ad";
		btntextad.GetComponent<Text> ().text = "get free";
	}
	/// <summary>
	/// Russian counterpart of toenglish, setting the same labels plus two of the same dialog-side
	/// texts.
	/// </summary>
	private void torussian()
	{
		fortunename.GetComponent<Text> ().text = "фортуна";
		firsttextfortune.GetComponent<Text> ().text = "Крути колесо и забирай монеты";
		nicknameLabel.GetComponent<Text> ().text = "твой ник";
		languageLabel.GetComponent<Text> ().text = "Язык";
		follow.GetComponent<Text> ().text = "Музыка";
		hats.GetComponent<Text> ().text = "Дасти любит быть стильным";
		ranktext.GetComponent<Text> ().text = "Ну же, прокачай Дасти и открой новые режимы боя";
		nocoinshop.GetComponent<Text> ().text = "Сорян, не хватает монет для звания. Чекни фортуну";
		zvan1.GetComponent<Text> ().text = "текущее звание";
		zvan2.GetComponent<Text> ().text = "следующее звание";
		newzvanzag.GetComponent<Text> ().text = "новое звание";
		newzvanopis.GetComponent<Text> ().text = "Ты открыл новое звание. Конгратулейшн!";
		nocoin.GetComponent<Text> ().text = "Сорян, не хватает монет. Чекни фортуну";
		takecoin.GetComponent<Text> ().text = "ты выиграл";
		quit.GetComponent<Text> ().text = "Уже уходишь, милаш?";
		opismode.GetComponent<Text> ().text = "Найди портал, возьми пушку и замочи всех игроков";
		dustytext.GetComponent<Text> ().text = rudialog[Random.Range(0,rudialog.Length)];
		stat.GetComponent<Text> ().text = "Статистика";
		nametop.GetComponent<Text> ().text = "Твой рейтинг:";
		textad.GetComponent<Text> ().text = "Подари красивые шляпки Дасти всего лишь посмотрев рекламу";
		btntextad.GetComponent<Text> ().text = "Открыть";
	}
	/// <summary>
	/// Returns at most the first 80 characters of the response body, or an empty string when the
	/// request fails.
	/// </summary>
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		// WebRequest.Create itself sits outside the try block, so a malformed address throws to
		// the caller instead of returning an empty string.
		System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(resource);

		try
		{
			using (System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)req.GetResponse())
			{
				// Only status codes 200 to 298 are read; for other responses the method returns
				// the still-empty string.
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						//We will read data via the response stream
						char[] cs = new char[80];
						// Read may fill fewer than 80 characters, but the loop appends all 80
						// array entries. Unfilled entries stay '\0', so any 2xx response gives a
						// non-empty result.
						reader.Read(cs, 0, cs.Length);
						foreach (char ch in cs)
						{  
							html +=ch.ToString();
						}   
					}
				}
			}
		}
		catch
		{
			// GetResponse throws a WebException for unreachable hosts and for error statuses, so
			// being offline ends here with an empty string.
			return "";
		}
		return html;
	}
	/// <summary>
	/// Reads the stored rating into topscore and compares it with the coin count: a gap under 100
	/// shows "TOP100", fewer than 800 coins shows ":(", and otherwise the gap is shown. Offline,
	/// each case shows "???".
	/// </summary>
	public void refreshtop()
	{
		sr= new StreamReader(Application.persistentDataPath+"/led.txt");
		topscore=int.Parse(sr.ReadLine ());
		sr.Close();
		// For example, rating 5000 with 4950 coins gives a gap of 50 and shows "TOP100". Coins
		// above the rating give a negative gap, which also counts as under 100.
		if (topscore - int.Parse (text1.GetComponent<Text> ().text) < 100) {
			if (wifi) {
				top.GetComponent<Text> ().text = "TOP100";
			}
			if (!wifi) {
				top.GetComponent<Text> ().text = "???";
			}
			wini.GetComponent<Text> ().text = text1.GetComponent<Text>().text;
		} else {
			// For example, rating 5000 with 700 coins shows ":(", while 1200 coins would instead
			// show the gap, 3800.
			if (int.Parse (text1.GetComponent<Text> ().text) < 800) {
				if (wifi) {
					top.GetComponent<Text> ().text = ":(";
				}
				if (!wifi) {
					top.GetComponent<Text> ().text = "???";
				}
				wini.GetComponent<Text> ().text = text1.GetComponent<Text>().text;
			} else {
				if (wifi) {
					top.GetComponent<Text> ().text = (topscore - int.Parse (text1.GetComponent<Text> ().text)).ToString ();
				}
				if (!wifi) {
					top.GetComponent<Text> ().text = "???";
				}
				wini.GetComponent<Text> ().text = text1.GetComponent<Text>().text;
			}
		} 

	}
}
