/*
 * Keeps this object at a fixed random horizontal offset from the camera, and hides both sun
 * objects while a collider not tagged MainCamera touches its trigger.
 */
using UnityEngine;

public class SunFollower : MonoBehaviour
{
    float pos;
    public Camera Cam;
    public GameObject SunFirst;
    public GameObject SunSecond;
    void Start()
    {
        // Picked once per instance, between -4 and 4 world units, and added to the camera's x
        // every frame while y and z stay put.
        pos = Random.Range(-4f, 4f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(Cam.transform.position.x + pos, transform.position.y, transform.position.z);
    }

    void OnTriggerEnter2D(Collider2D other2)
    {
        if(other2.tag != "MainCamera"){
            SunFirst.SetActive(false);
            SunSecond.SetActive(false);
            
        }
    }
    void OnTriggerExit2D(Collider2D other) {
        if(other.tag != "MainCamera"){
            SunFirst.SetActive(true);
            SunSecond.SetActive(true);
        }
    }
}
