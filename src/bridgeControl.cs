using UnityEngine;

/// <summary>
/// Makes sure each bridge starts with isBreaking false.
/// </summary>
public class bridgeControl : MonoBehaviour {

	Animator myAnim;

	// Use this for initialization
	void Start () {
		myAnim = GetComponent<Animator> ();
		myAnim.SetBool ("isBreaking", false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
