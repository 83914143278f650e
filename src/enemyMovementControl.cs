using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks the enemy toward the hero at charaSpeed; it stands still while stopped by blue magic or while
/// it breaks a bridge, and leaves its speed to sprintControl while sprinting.
/// </summary>
public class enemyMovementControl : MonoBehaviour {

	public float charaSpeed;
	public bool isStopped;
	public bool isDestroyingBridge;
	//the hero that chara walks toward
	public GameObject sans;

	Rigidbody2D myRB;
	Animator myAnim;

	// Use this for initialization
	void Start () {
		myRB = GetComponent<Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();
	}

	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {
		if (isStopped || isDestroyingBridge) {
			myRB.velocity = new Vector2 (0f, myRB.velocity.y);
		} else if (!myAnim.GetBool ("isSprinting")) {
			float direction = Mathf.Sign (sans.transform.position.x - transform.position.x);
			myRB.velocity = new Vector2 (direction * charaSpeed, myRB.velocity.y);
		}
	}

	public void turnBlue()
	{
		StartCoroutine ("blueForAWhile");
	}

	IEnumerator blueForAWhile()
	{
		myAnim.SetBool ("isBlue", true);
		isStopped = true;
		yield return new WaitForSeconds (3f);
		myAnim.SetBool ("isBlue", false);
		isStopped = false;
	}
}
