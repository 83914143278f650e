using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class battleStart : MonoBehaviour {

	public GameObject start;

	// Use this for initialization
	void Start () {
		StartCoroutine ("waitForCue");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator waitForCue()
	{
		// The battle waits 34 s after the scene starts before it is enabled.
		yield return new WaitForSeconds (34);
		start.SetActive (true);
		Destroy (this.gameObject);
	}
}
