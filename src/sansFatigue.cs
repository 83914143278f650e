using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Energy meter: drops by 1 each second, and at zero it puts the hero to sleep and loads the sleep
/// scene.
/// </summary>
public class sansFatigue : MonoBehaviour {

	public float maxEnergy;
	public float currentEnergy;
	public Slider fatigue;
	Animator myAnim;
	Rigidbody2D myRB;
	bool isAsleep;

	public GameObject chara;

	// Use this for initialization
	void Start () {
		currentEnergy = maxEnergy;
		StartCoroutine ("countDown");
		// maxValue must be set before value, or the slider clamps value to its old maximum.
		fatigue.maxValue = maxEnergy;
		fatigue.value = maxEnergy;

		myAnim = GetComponent<Animator> ();
		myRB = GetComponent<Rigidbody2D> ();
	}

	IEnumerator countDown()
	{
		while (true)
		{
			yield return new WaitForSeconds (1f);
			currentEnergy -= 1;
		}
	}
	
	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {
		fatigue.value = currentEnergy;

		// This runs every physics step while energy is at or below zero; isAsleep lets the sleep
		// start only once.
		if (currentEnergy <= 0) {
			
			if (!isAsleep) {
				fallAsleep ();
			}

			if (myAnim.GetBool ("isGrounded")) {
				
				// Made kinematic only once grounded, so the hero can still fall to the floor
				// before being frozen.
				myRB.isKinematic = true;

			} 

		}
	}

	void fallAsleep()
	{
		isAsleep = true;
		//check ground
		groundCheckForSleep sansSleepCheck = this.GetComponent<groundCheckForSleep> ();
		sansSleepCheck.enabled = true;

		//disable sansControl so that he can't move
		sansControl sansMove = this.GetComponent<sansControl> ();
		sansMove.enabled = false;
		StartCoroutine ("waitTwoSec");
	}

	IEnumerator waitTwoSec()
	{
		myAnim.Play ("sansSleep");
		yield return new WaitForSeconds (2.0f);


		StartCoroutine ("waitForAnimation");

	}

	/// <summary>
	/// The scene loads 4 s after sleep begins: 2 s here plus 2 s in waitTwoSec.
	/// </summary>
	IEnumerator waitForAnimation()
	{
		yield return new WaitForSeconds (2.0f);
		SceneManager.LoadScene ("sansSleepScene");

	}
}
