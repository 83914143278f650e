/*
 * Runs the opening start screen. Unless staticClass.isNewGame is 2, it waits four seconds,
 * activates object1 and destroys itself. Otherwise it shows the instruction object at once and
 * deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class startScreenControl : MonoBehaviour {

	public GameObject object1;
	public GameObject instruction;

	// Use this for initialization
	void Start () {

		if (staticClass.isNewGame != 2) {
			StartCoroutine ("countDown");
		} else {
			instruction.SetActive (true);
			this.gameObject.SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator countDown()
	{
		
		yield return new WaitForSeconds (4f);
		object1.SetActive (true);
		Destroy (this.gameObject);
	}

}
