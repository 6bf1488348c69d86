/*
 * Shows a rewarded video ad when the pointer is released over this element. When the ad ends as
 * finished or skipped, it writes a marker file and hides adhat2. Start must initialize the ad
 * service before OnPointerUp can find the placement ready.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Monetization;

public class adhat : MonoBehaviour, IPointerUpHandler
{
    private StreamWriter sw;
    private StreamReader sr;
    public GameObject adhat2;

    private string gameId = "YOUR_GAME_ID";

    void Start()
    {
        if (Monetization.isSupported)
        {
            Monetization.Initialize(gameId, false);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // If the placement isn't ready, the release does nothing, and each later release checks
        // again.
        if (Monetization.IsReady("rewardedVideo"))
        {
            ShowAdCallbacks options = new ShowAdCallbacks();
            options.finishCallback = HandleShowResult;
            ((ShowAdPlacementContent)Monetization.GetPlacementContent("rewardedVideo")).Show(options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Finished and Skipped both unlock, while any other result, such as Failed, leaves
        // everything unchanged.
        if (result == ShowResult.Finished)
        {
            openhats();
        }

        else if (result == ShowResult.Skipped)
        {
            openhats();

        }
    }
    private void openhats()
    {
            // Overwrites dop.txt in the persistent data folder with the single character 1, so the
            // choice survives a restart.
            sw = new StreamWriter(Application.persistentDataPath + "/dop.txt");
            sw.Write("1");
            adhat2.SetActive(false);
            sw.Close();
    }
}
