/*
 * Makes a leaf drift down and to the left while spinning by random per-frame amounts chosen at
 * start.
 */
using UnityEngine;
using UnityEngine.UI;

public class listok : MonoBehaviour {
    private float Napravlenie = 1f;
    private float speed = 0.001f;
    private float rotateX;
    private float rotateY = 3f;
    private float rotateZ = -5f;
    private Vector3 direction;


    // Use this for initialization
    void Start() {
        rotateX = Random.Range(0f, 2f);
        rotateY = Random.Range(0f, 3f);
        rotateZ = Random.Range(0f, 1f);
        direction = new Vector3(Napravlenie, 1, 0);

    }

    // Update is called once per frame
    void Update() {
        // Moves toward a point offset by (1, 1, 0), so the drift is diagonal at about 0.001 plus
        // deltaTime units per frame; rotation is per frame, not time-scaled.
        transform.position = Vector3.MoveTowards(transform.position, transform.position - direction, speed + Time.deltaTime);
        transform.Rotate(new Vector3(rotateX, rotateY, rotateZ));
    }
}
