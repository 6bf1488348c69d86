/*
 * Releasing a pointer over this element hides the assigned visible object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class cancelbtn : MonoBehaviour, IPointerUpHandler {

	public GameObject visible;
	public void OnPointerUp(PointerEventData eventData)
	{
		visible.SetActive (false);
	}
}
