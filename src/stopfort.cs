/*
 * Releasing the pointer hides the button and, half a second later, swaps the flag for the arrow
 * and plays the click clip. After another 1.1 seconds the success object is shown.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class stopfort : MonoBehaviour, IPointerUpHandler
{
    AudioSource audio;
    public AudioClip click;
    /// <summary>
    /// Goes false at the swap and back to true only when show runs, so a repeat stopspin call
    /// in that 1.1 second window changes nothing.
    /// </summary>
    bool ready = true;
    public GameObject flag;
    public GameObject arrow;
    public GameObject success;
    public GameObject button;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Invoke("stopspin", 0.5f);
        button.SetActive(false);
    }

    void stopspin()
    {
        if (ready)
        {
            flag.SetActive(false);
            arrow.SetActive(true);
            Invoke("show", 1.1f);
            ready = false;
            audio.clip = click;
            audio.Play();
        }
    }

    void show()
    {
        success.SetActive(true);
        ready = true;
    }
}
