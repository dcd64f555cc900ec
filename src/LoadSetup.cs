using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSetup : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Additive mode keeps the current scene loaded alongside SetupFast.
        SceneManager.LoadScene("SetupFast",LoadSceneMode.Additive);

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
