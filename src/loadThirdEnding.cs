using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Checks every frame and jumps to the third-ending start scene once the saved flag is 1.
/// </summary>
public class loadThirdEnding : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("onThirdEnding") == 1) {
			SceneManager.LoadScene ("thirdEndingStartScene");
			print ("yes?");
		}
	}
}
