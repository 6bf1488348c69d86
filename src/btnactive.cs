/*
 * When the pointer is released over this object, it turns on the assigned object and plays a click
 * from this object's AudioSource. It never hides anything.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;

public class btnactive : MonoBehaviour, IPointerUpHandler
{
	public GameObject visible;
    private AudioSource audio;
    public AudioClip click;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        visible.SetActive(true);
        audio.clip = click;
        audio.Play();
    }
}
