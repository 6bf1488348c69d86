/*
 * On button release, doubles the coin count shown in cointext and hides the result panel. The ad
 * result handler does the same for finished or skipped ads, and Start initializes Unity
 * Monetization where it is supported.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Monetization;

public class dounlecoin : MonoBehaviour, IPointerUpHandler
{
	public GameObject cointext;
	public GameObject ResultPanel;
	 private int coin;
	 private string gameId = "YOUR_GAME_ID";

	void Start () {
        if (Monetization.isSupported)
        {
            Monetization.Initialize(gameId, false);
        }
	}

	private void HandleShowResult (ShowResult result) {
		// Finished and Skipped both double the coins; any other result does nothing.
		if (result == ShowResult.Finished) {
			doublecoin();
		}
		else if (result == ShowResult.Skipped) {
			doublecoin();
		}
	}
	void doublecoin()
	{
		// The label must hold a plain integer or int.Parse throws; "35" becomes "70".
		coin = int.Parse(cointext.GetComponent<Text>().text);
		coin *= 2;
		cointext.GetComponent<Text>().text = "" + coin;
		ResultPanel.SetActive(false);
	}
	 public void OnPointerUp(PointerEventData eventData)
	 {
		 doublecoin();
	 }
}
