/*
 * Shows the loading screen for three seconds, then loads Scene1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadscreen : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Invoke("startgame", 3f);
	}

    void startgame() {
        Application.LoadLevel("Scene1");
    }
}
