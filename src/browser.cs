/*
 * When the pointer is released over this object, it turns one panel on and two others off. It
 * shows or hides the hero according to ishero, then plays a click.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;

public class browser : MonoBehaviour, IPointerUpHandler
{
	public GameObject visible;
	public GameObject notvisible;
    public GameObject notvisible2;
    public GameObject hero;

    public GameObject wini;
    public GameObject oldwini;

    public bool ishero;

    private AudioSource audio;
    public AudioClip click;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Between them, the two checks always set the hero's state, so each button decides it
        // outright.
        if (ishero)
        {
            hero.SetActive(true);
        }

        if (!ishero)
        {
            hero.SetActive(false);
        }

        visible.SetActive(true);
        notvisible.SetActive(false);
        notvisible2.SetActive(false);
        audio.clip = click;
        audio.Play();
    }
}
