using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger zone on the enemy: it faces the player and sprints at 1.5 times charaSpeed while the
/// player stays inside.
/// </summary>
public class sprintControl : MonoBehaviour {
	
	Animator charaAnimator;
	public GameObject chara;
	enemyMovementControl charaControl;
	bool facingRight;
	Rigidbody2D charaRB;

	// Use this for initialization
	void Start () {
		charaAnimator = GetComponentInParent<Animator> ();
		charaRB = GetComponentInParent<Rigidbody2D> ();
		charaControl = chara.GetComponent<enemyMovementControl> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		//flip if the player is not on the same facing direction as chara
		if (other.tag == "Player") {
			// Mirroring the zone keeps facingRight in step with the side the player entered on.
			if (facingRight) {
				if (other.transform.position.x < this.transform.position.x) {
					flipFacing ();
				}
			}
			else {
				if (other.transform.position.x > this.transform.position.x) {
					flipFacing ();
				}
			}

		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		//play sprint animation
		if (other.tag == "Player" && !charaAnimator.GetBool("isDying") && !charaAnimator.GetBool("isSpawning") && !charaControl.isStopped) {

			//chara moves faster.
			if (!facingRight) {
				// Y is set to zero, so the enemy cannot fall while sprinting.
				charaRB.velocity = new Vector2 (-1.5f, 0f) * charaControl.charaSpeed;
			} else {
				charaRB.velocity = new Vector2 (1.5f, 0f) * charaControl.charaSpeed;
			}
				

			charaAnimator.SetBool ("isSprinting", true);

		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		//change back to normal animation
		if (other.tag == "Player") {
			//wait for .2s then changing back to normal status
			StartCoroutine ("waitForChange");
		}
	}

	void flipFacing()
	{
		//change sprint detection direction
		//this block is the essential block that facing matters
		float localScaleX = transform.localScale.x;
		localScaleX *= -1;
		transform.localScale = new Vector3 (localScaleX, transform.localScale.y, transform.localScale.z);

		//flip facing bool value
		facingRight = !facingRight;
		//end
	}

	IEnumerator waitForChange()
	{
		yield return new WaitForSeconds (.2f);
		charaAnimator.SetBool ("isSprinting", false);
	}
}
