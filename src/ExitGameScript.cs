using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitGameScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Escape returns to scene 0, which other scripts also use as the menu.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            SceneManager.LoadScene(0);
        }
    }
}
