/*
 * On button release, hides the flag, both visible objects, the arrow and the stop button, and
 * shows the play button. It then sets text1 to a prompt in the language code read from yaz.txt.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class finishfortbtn : MonoBehaviour, IPointerUpHandler
{
	public GameObject visible;
	public GameObject visible2;
	public GameObject arrow;
	public GameObject btnplay;
	public GameObject btnstop;
	public GameObject text1;
	 private StreamWriter sw;
	 private StreamReader sr;
	 private string language;
	public GameObject flag;

	 public void OnPointerUp(PointerEventData eventData)
	 {
		 
		// Deactivating flag stops the rotation that fortune.Update applies while the flag is
		// active.
		flag.SetActive(false);
		 visible.SetActive(false);
		 visible2.SetActive(false);
		 arrow.SetActive(false);
		 btnstop.SetActive(false);
		 btnplay.SetActive(true);
		 // StreamReader throws if yaz.txt is missing, and in that case none of the text below is
		 // set.
		 sr = new StreamReader(Application.persistentDataPath + "/yaz.txt");
		 language = sr.ReadLine();
		 sr.Close();
		 // Only "en" and "ru" change the text; any other code leaves text1 as it was.
		 if (language == "en") {
			 text1.GetComponent<Text>().text = "Come on, take as many coins as you can";
		 }
		 if (language == "ru") {
			 text1.GetComponent<Text>().text = "Ну же, забери как можно больше монет";
		 }
	 }
}
