/*
 * Spins this object 16 degrees about z on every frame while flag is active in the hierarchy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class fortune : MonoBehaviour {

	public GameObject flag;
	
	void Update () {
		if (flag.activeInHierarchy)
		{
			// The step is per frame, so speed depends on frame rate: 960 degrees per second at 60
			// fps.
			transform.Rotate (new Vector3 (0f, 0f, 16f));
		}
		if (!flag.activeInHierarchy)
		{
			// A zero rotation leaves the object unchanged, so the wheel stays where it stopped.
			transform.Rotate (new Vector3 (0f, 0f, 0f));
		}
	}
}
