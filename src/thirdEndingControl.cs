using UnityEngine;

public class thirdEndingControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Only hard mode, at 1.2, sets the saved flag that loadThirdEnding reads.
		if (staticClass.difficulty > 1.0f) {
			PlayerPrefs.SetInt ("onThirdEnding", 1);
			print (PlayerPrefs.GetInt("onThirdEnding"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
