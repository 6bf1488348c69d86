/*
 * Plays the click clip whenever a pointer is released over this UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class justsound : MonoBehaviour, IPointerUpHandler
{

    AudioSource audio;

    public AudioClip click;

    void Start () {
        audio = GetComponent<AudioSource>();
    }

    public void OnPointerUp(PointerEventData eventData) {
        audio.clip = click;
        audio.Play();
    }
}
