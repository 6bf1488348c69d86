/*
 * Drifts the object sideways each physics step by Napravlenie. With the default -0.1, well under
 * the 1 + deltaTime cap, the full 0.1 is moved left every step.
 */
using UnityEngine;

public class tuman : MonoBehaviour
{
    public float Napravlenie = -0.1f;
    Vector3 direction;
    void Start()
    {
        direction = new Vector3(Napravlenie, 0, 0);
    }

    void FixedUpdate()
    {
        transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, 1 + Time.deltaTime);
    }
}
