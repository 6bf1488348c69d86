/*
 * Stays still for 2.3 seconds after start, then each frame eases toward the target's x and y at z
 * -10. Each step closes 1.8 × deltaTime of the remaining gap, about 3% per frame at 60 fps.
 */
using UnityEngine;

public class tablecanvasshow : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("timer", 2.3f);
    }

    bool check = true;
    public Transform target;
    private Vector3 position;
    void Update()
    {
        if (!check)
        {
            position = target.position;
            position.z = -10f;
            transform.position = Vector3.Lerp(transform.position, position, 1.8f * Time.deltaTime);
        }
    }

    void timer()
    {
        check = false;
    }
}
