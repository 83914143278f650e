using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// After 3 s, loads the start scene.
/// </summary>
public class startGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("startPlaying");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator startPlaying()
	{
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene ("startScene");
	}
}
