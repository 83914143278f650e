/*
 * Lets the parent character break a bridge it walks into. Touching a LeftBridge- or
 * RightBridge-tagged trigger whose animator is not already breaking pauses the character through
 * enemyMovementControl.isDestroyingBridge and plays its attack animation. A coroutine then marks
 * the bridge as breaking, plays its sound, hides it after three seconds and shows it again two
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bridgeDestroy : MonoBehaviour {

	GameObject LeftBridge;
	GameObject RightBridge;
	Animator LeftBridgeAnim;
	Animator RightBridgeAnim;
	AudioSource LeftBridgeAudio;
	AudioSource RightBridgeAudio;

	Animator charaAnim;
	enemyMovementControl charaMov;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "LeftBridge") {
			LeftBridge = other.gameObject;
			LeftBridgeAnim = LeftBridge.GetComponent<Animator> ();
			// The isBreaking check keeps a second touch from restarting the sequence while this
			// bridge's animator is already breaking.
			if (!LeftBridgeAnim.GetBool ("isBreaking"))
			{
				charaAnim = this.GetComponentInParent<Animator> ();
				charaMov = this.GetComponentInParent<enemyMovementControl> ();
				// The coroutine reads this same charaMov field, and the flag stays true until the
				// coroutine clears it three seconds later.
				charaMov.isDestroyingBridge = true;
				charaAnim.Play ("CharaAttackBridge");
				StartCoroutine ("destroyLeftBridge");
				
			}
		} else if (other.tag == "RightBridge") {
			RightBridge = other.gameObject;
			RightBridgeAnim = RightBridge.GetComponent<Animator> ();
			if (!RightBridgeAnim.GetBool ("isBreaking"))
			{
				charaAnim = this.GetComponentInParent<Animator> ();
				charaMov = this.GetComponentInParent<enemyMovementControl> ();
				charaMov.isDestroyingBridge = true;
				charaAnim.Play ("CharaAttackBridge");
				StartCoroutine ("destroyRightBridge");
			}
		}
	}

	IEnumerator destroyLeftBridge()
	{
		LeftBridgeAnim = LeftBridge.GetComponent<Animator> ();
		LeftBridgeAnim.SetBool ("isBreaking", true);

		LeftBridgeAudio = LeftBridge.GetComponent<AudioSource> ();
		LeftBridgeAudio.Play ();
		print ("test1");

		// Timeline from the touch: the character is released and the bridge hidden at 3 s, then
		// the bridge is shown again at 5 s.
		yield return new WaitForSeconds (3f);
		charaMov.isDestroyingBridge = false;
		print ("test2");
		LeftBridge.SetActive (false);
		print ("test3");
		print ("test4");
		yield return new WaitForSeconds (2f);
		LeftBridge.SetActive (true);
	}

	IEnumerator destroyRightBridge()
	{
		RightBridgeAnim = RightBridge.GetComponent<Animator> ();
		RightBridgeAnim.SetBool ("isBreaking", true);
		RightBridgeAudio = RightBridge.GetComponent<AudioSource> ();
		RightBridgeAudio.Play ();
		print ("test1");

		yield return new WaitForSeconds (3f);
		charaMov.isDestroyingBridge = false;
		print ("test2");
		RightBridge.SetActive (false);
		print ("test3");
		print ("test4");
		yield return new WaitForSeconds (2f);
		RightBridge.SetActive (true);
	}
}
