/*
 * Quits the application when the pointer is released over this object. The Editor ignores this
 * call.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = System.Object;

public class btnquit : MonoBehaviour, IPointerUpHandler
{
    public void OnPointerUp(PointerEventData eventData)
    {
        Application.Quit();
	}
}
