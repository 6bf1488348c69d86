/*
 * Spins a windmill about z by speed degrees each physics step.
 */
using UnityEngine;

public class melnica : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {

	}

	void FixedUpdate () {
		transform.Rotate (new Vector3 (0f, 0f, speed));
	}
}
