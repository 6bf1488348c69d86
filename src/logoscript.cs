/*
 * Loads Scene1 when a pointer is released over the logo; when ckeck is set it also activates the
 * sou object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class logoscript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public bool ckeck;
    public GameObject sou;

    public void OnPointerUp(PointerEventData eventData) {
        if (ckeck) {
            Application.LoadLevel("Scene1");
            sou.SetActive(true);
        } else {
            Application.LoadLevel("Scene1");
        }
    }

    /// <summary>
    /// Left empty; only pointer release acts.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
    }
}
