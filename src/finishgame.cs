/*
 * On button release, adds the number shown in cointext to the total stored in mon.txt and loads
 * Scene1.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class finishgame : MonoBehaviour, IPointerUpHandler
{
	public GameObject cointext;
	 private int coin;
	 private int skokocoin;
	 private StreamWriter sw;
	 private StreamReader sr;
	 
	 public void OnPointerUp(PointerEventData eventData)
	 {
		 skokocoin = int.Parse(cointext.GetComponent<Text>().text);
		 sr = new StreamReader(Application.persistentDataPath + "/mon.txt");
		 coin = int.Parse(sr.ReadLine());
		 sr.Close();
		 // Example: stored 200 plus a label of 35 saves 235; the writer replaces the whole file
		 // with that number.
		 coin = coin + skokocoin;
		 sw = new StreamWriter(Application.persistentDataPath + "/mon.txt");
		 sw.Write(coin);
		 sw.Close();
		 Application.LoadLevel("Scene1");
	 }
}
