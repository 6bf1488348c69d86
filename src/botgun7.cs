/*
 * Spins a turret and fires it in random bursts. Each physics step may start a burst; during one
 * the object turns 30 degrees per step and replays boom1 at most every 0.3 seconds. A randomly
 * timed stopfire ends the burst.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class botgun7 : MonoBehaviour
{
    private AudioSource audio;
    public AudioClip boom1;
    private void Start()
    {
        audio = GetComponent<AudioSource>();
    }
    bool Inv = true;
    private bool canfire;
    bool cansound = true;

    void FixedUpdate()
    {
        // The integer Range excludes 30, so a burst starts with a chance of 1 in 29 per physics
        // step.
        if (UnityEngine.Random.Range(1, 30) == 6 & !canfire)
        {
            canfire = true;
        }
        if (canfire)
        {
            mah();
            transform.Rotate(new Vector3(0, 0, 30));
            // Inv lets only one stopfire call be pending per burst, and stopfire clears it again.
            if (Inv)
            {
                Invoke("stopfire", UnityEngine.Random.Range(0.5f, 3));
                Inv = false;
            }
        }else
        {
            cansound = true;
        }
    }

    void stopfire()
    {
        canfire = false;
        Inv = true;
    }

    void mah()
    {
        if (cansound)
        {
            cansound = false;
            Invoke("mah2", 0.3f);
            audio.clip = boom1;
            audio.Play();
        }
        }
    void mah2()
    {
        cansound = true;
    }
}
