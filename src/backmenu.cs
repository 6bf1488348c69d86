/*
 * Loads the scene named Scene1 when the pointer is released over this element.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class backmenu : MonoBehaviour, IPointerUpHandler {
    public void OnPointerUp(PointerEventData eventData)
    {
        Application.LoadLevel("Scene1");
    }
}
