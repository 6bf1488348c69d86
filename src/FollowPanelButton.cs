/*
 * Each frame eases toward the target's x and y at z -10, closing 4.5 × deltaTime of the gap.
 * Releasing the pointer on it shows the visible and restartflag objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FollowPanelButton : MonoBehaviour, IPointerUpHandler
{
    public GameObject restartflag;
    public GameObject visible;
    Vector3 position;
    public Transform Target;
    void Update()
    {
        position = Target.position;
        position.z = -10f;
        transform.position = Vector3.Lerp(transform.position, position, 4.5f * Time.deltaTime);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        visible.SetActive(true);
        restartflag.SetActive(true);
    }
}
