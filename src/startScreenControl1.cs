using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class startScreenControl1 : MonoBehaviour {

	public GameObject object1;
	public GameObject object2;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Each Return press starts another countdown until this object is destroyed.
		if (Input.GetKeyDown("return"))
		{
			StartCoroutine ("countDown");
		}
	}

	IEnumerator countDown()
	{
		object1.SetActive (true);
		yield return new WaitForSeconds (4f);
		// object1 shows at once, and object2 4 s later.
		object2.SetActive (true);
		Destroy (this.gameObject);
	}
}
