/*
 * While the fire button is away from its start height and canfire is true, turns this object 30
 * degrees about z every physics step and plays boom1 at most once every 0.3 seconds. Releasing the
 * button allows the sound again at once.
 */
using UnityEngine;
public class SpinningGun : MonoBehaviour
{

	 private AudioSource audio;
	 public bool canfire = true;
	 private bool cansound = true;
     public GameObject firebtn;
	 private float posBtnFire;
	 public AudioClip boom1;
	 
    // Use this for initialization
    void Start()
    {
		audio = GetComponent<AudioSource>();
		posBtnFire = firebtn.transform.position.y;
    }

    void FixedUpdate()
    {
       // canfire is never changed in this class, so only outside code can stop the spinning.
       if(posBtnFire != firebtn.transform.position.y && canfire)
		{
			if(transform.position.z == -1.2f || transform.position.z != -1.2f && transform.position.z != -1.19f){
				transform.Rotate (new Vector3 (0f, 0f, 30f));
			mah();
			}
			if(transform.position.z == -1.19f){
			mah();
			 transform.Rotate (new Vector3(0f, 0f, 30f));
			 }
		}
    else{
           cansound = true;
        }
	}
		
    /// <summary>
    /// The cansound gate is cleared by mah2 after 0.3 seconds or by releasing the button, whichever
    /// comes first.
    /// </summary>
    void mah(){
        if(cansound == true)
		{
		cansound = false;
		Invoke("mah2", 0.3f);
		audio.clip = boom1;
		audio.Play();
		}
    }
    void mah2(){
        cansound = true;
    }
}
