/*
 * Raises the button six world units while it is pressed and lowers it on release, so it looks
 * pushed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = System.Object;

public class btnposition : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler
{
    // Start is called before the first frame update
    void Start()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Assigning a Vector2 sets z to zero, so the button's depth is not kept.
        transform.position = new Vector2(transform.position.x, transform.position.y + 6);
        }


    public void OnPointerUp(PointerEventData eventData)
    {
        transform.position = new Vector2(transform.position.x, transform.position.y - 6);
    }
}
