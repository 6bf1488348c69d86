/*
 * On button release, shows a rewarded video through Unity Monetization if one is ready. When the
 * ad is finished or skipped, the visible object is shown and the click sound plays. Start
 * initializes Monetization where it is supported.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Monetization;

public class fortAd : MonoBehaviour, IPointerUpHandler
{
	public GameObject visible;
	private AudioSource audio;
	public AudioClip click;
	private string gameId = "YOUR_GAME_ID";
	 void Start () {
		 audio = GetComponent<AudioSource>();
        if (Monetization.isSupported)
        {
            Monetization.Initialize(gameId, false);
        }
    }
	private void HandleShowResult (ShowResult result)
    {
        // Finished and Skipped both unlock; a failed ad leaves visible hidden and plays no sound.
        if (result == ShowResult.Finished)
        {
            visible.SetActive(true);
            audio.clip = click;
            audio.Play();
        }
        else if (result == ShowResult.Skipped)
        {
            visible.SetActive(true);
            audio.clip = click;
            audio.Play();
        }
    }
	 public void OnPointerUp(PointerEventData eventData)
     {
        // If no rewarded video is ready, the tap does nothing and no callback follows.
        if (Monetization.IsReady("rewardedVideo"))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent("rewardedVideo") as ShowAdPlacementContent;
            ShowAdCallbacks options = new ShowAdCallbacks();
            options.finishCallback = HandleShowResult;
 
            ad.Show(options);
        }
     }
}
