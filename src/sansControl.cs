/*
 * Drives the player character. FixedUpdate runs the ground check, sets horizontal velocity from
 * input and flips the sprite. Update starts a jump, which plays a teleport animation and then
 * applies an upward force, and starts the attacks on z, x, c and v. Each attack is gated by its
 * icon animator's isCooling bool, which the attack's coroutine sets at once and clears after that
 * attack's fire rate. While isDying is set, input is ignored and velocity is held at zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sansControl : MonoBehaviour {

	public float maxSpeed;
	Rigidbody2D myRB;
	Animator myAnim;
	bool faceRight;
	public bool isDying;
	bool grounded;

	public LayerMask groundLayer;
	public Transform groundCheck;
	float groundCheckRadius = .2f;


	public float jumpHeight;
	Animation anim;
	float jumpRate = .5f;


	//bone fire point
	public Transform boneLoc;
	//wall bone fire point
	public Transform boneWallLoc;
	//gb loc
	public Transform gbLocation;

	//bone obj
	public GameObject bone;
	//walll bone obj
	public GameObject boneWall;
	//gb obj
	public GameObject gasterBlaster;

	//bone cooling time
	public float boneFireRate;
	//icon assigned to bone
	public GameObject boneIcon;
	/// <summary>
	/// The icon animators double as cooldown state: their isCooling bool is both the on-screen
	/// indicator and the gate that Update checks.
	/// </summary>
	Animator boneIconAnim;


	//wall cooling time
	public float wallFireRate;
	//icon assigned to wall
	public GameObject wallIcon;
	Animator wallIconAnim;



	//GB cooling time
	public float gbFireRate;
	//icon assigned to gb
	public GameObject gbIcon;
	Animator gbIconAnim;


	//blue magic cooling time
	public float magicFireRate;
	//icon for blue magic
	public GameObject magicIcon;
	Animator magicIconAnim;
	//chara that would be effected by blue magic
	public GameObject chara;
	enemyMovementControl charaControl;
	enemyHealth charaHealth;
	AudioSource blueMagicSound;

	//attack control object
	public GameObject attackControl;
	attackCoolingControl myAttackCooling;

	//sans backup script
	groundCheckForSleep myBackUp;





	// Use this for initialization
	void Start () {

		//set components
		myRB = GetComponent<Rigidbody2D> ();
		myAnim = GetComponent<Animator> ();

		//set flags at initial state
		faceRight = false;
		grounded = false;
		myAnim.SetBool ("isTeleporting", false);
		myAnim.SetBool ("isAttackHorizontal", false);

		myBackUp = this.GetComponent<groundCheckForSleep> ();
		// Kept off during play; sansFatigue.fallAsleep enables it and disables this script when
		// energy runs out.
		myBackUp.enabled = false;


		// Backdating by jumpRate lets the first jump happen on any later frame instead of after a
		// wait.
		lastJumpTime = Time.time - jumpRate;

		print ("Difficulty is " + staticClass.difficulty);

		myAttackCooling = attackControl.GetComponent<attackCoolingControl> ();

		isDying = false;



		wallIconAnim = wallIcon.GetComponent<Animator> ();
		boneIconAnim = boneIcon.GetComponent<Animator> ();
		gbIconAnim = gbIcon.GetComponent<Animator> ();
		magicIconAnim = magicIcon.GetComponent<Animator> ();

		charaControl = chara.GetComponent<enemyMovementControl> ();
		charaHealth = chara.GetComponent<enemyHealth> ();

		blueMagicSound = GetComponent<AudioSource> ();
	}



	IEnumerator WaitForTeleporting()
	{
		
			myAnim.Play ("sansStartJump");
			// Waits half the length of the animator's current layer-0 state, then clears the
			// teleport flag and launches.
			yield return new WaitForSeconds (myAnim.GetCurrentAnimatorStateInfo (0).length / 2f);
			myAnim.SetBool ("isTeleporting", false);
			startMoving ();

	
	}

	void startMoving()
	{
		grounded = false;
		myAnim.SetBool ("isGrounded", grounded);
		// A single AddForce call, so jumpHeight acts as a force applied once, not as a height in
		// units.
		myRB.AddForce (new Vector2 (0, jumpHeight));
	}





	float lastJumpTime;

	// Update is called once per frame
	void Update () {


		print ("isSansTeleporting?" + myAnim.GetBool ("isTeleporting"));


		//quit the game
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}


		if (!isDying) {
			if (grounded && Input.GetAxis ("Jump") > 0)
			{
				// With jumpRate .5, a jump at t = 10 blocks further jumps until t is past 10.5.
				if (lastJumpTime + jumpRate < Time.time) {
					lastJumpTime = Time.time;
					if (!myAnim.GetBool ("isTeleporting")) {
						myAnim.SetBool ("isTeleporting", true);
						// Zeroing velocity makes the launch start from rest, with no leftover fall
						// speed.
						myRB.velocity = new Vector2 (0f, 0f);
						StartCoroutine ("WaitForTeleporting");
					}
				}
			}
		
			/****************attacks****************/

			if (!boneIconAnim.GetBool ("isCooling") && Input.GetKeyDown ("z")) {
				// The else-if chain starts at most one attack per frame, with z checked first.
				StartCoroutine ("boneAttack");
			} else if (!wallIconAnim.GetBool ("isCooling") && Input.GetKeyDown ("x")) {
				StartCoroutine ("boneWallAttack");
			} else if (!gbIconAnim.GetBool ("isCooling") && Input.GetKeyDown ("c")) {
				StartCoroutine ("gbAttack");
			} else if (!magicIconAnim.GetBool ("isCooling") && Input.GetKeyDown ("v")) {
				StartCoroutine ("magicAttack");
			}
		}

	}

	IEnumerator boneAttack()
	{
		// The cooldown is set before the first yield, so pressing again on the next frame cannot
		// start a second copy.
		boneIconAnim.SetBool ("isCooling", true);
		myAnim.Play ("sansAttackHorizontal");
		yield return new WaitForSeconds(.1f);

		if (faceRight)
		{
			// The bone is turned 180 degrees about z when facing right; the wall and the blaster
			// below are mirrored about y instead.
			Instantiate (bone, boneLoc.position, Quaternion.Euler (new Vector3 (0f, 0f, 180f)));
		}
		else
		{
			Instantiate (bone, boneLoc.position, Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
		}


		// The wait starts after the 0.1 s wind-up, so the icon stays cooling for boneFireRate +
		// 0.1 s in total.
		yield return new WaitForSeconds (boneFireRate);
		boneIconAnim.SetBool ("isCooling", false);
	}


	IEnumerator boneWallAttack()
	{
		wallIconAnim.SetBool ("isCooling", true);
		myAnim.Play ("sansAttackHorizontal");
		yield return new WaitForSeconds(.1f);

		if (faceRight)
		{
			Instantiate (boneWall, boneWallLoc.position, Quaternion.Euler (new Vector3 (0f, 180f, 0f)));
		}
		else
		{
			Instantiate (boneWall, boneWallLoc.position, Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
		}

		yield return new WaitForSeconds (wallFireRate);
		wallIconAnim.SetBool ("isCooling", false);
	}


	IEnumerator gbAttack()
	{
		gbIconAnim.SetBool ("isCooling", true);
		myAnim.Play ("sansAttackHorizontal");
		yield return new WaitForSeconds(.1f);

		if (faceRight)
		{
			Instantiate (gasterBlaster, gbLocation.position, Quaternion.Euler (new Vector3 (0f, 180f, 0f)));
		}
		else
		{
			Instantiate (gasterBlaster, gbLocation.position, Quaternion.Euler (new Vector3 (0f, 0f, 0f)));
		}


		yield return new WaitForSeconds (gbFireRate);
		gbIconAnim.SetBool ("isCooling", false);
	}

	IEnumerator magicAttack()
	{
		magicIconAnim.SetBool ("isCooling", true);
		myAnim.Play ("sansAttackHorizontal");

		blueMagicSound.Play ();

		yield return new WaitForSeconds(.1f);
		// Turns the linked enemy blue after the same 0.1 s wind-up the other attacks use.
		charaControl.turnBlue ();
		yield return new WaitForSeconds(magicFireRate);

		magicIconAnim.SetBool ("isCooling", false);
	}

	/****************attacks****************/



	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {


		if (isDying) {

			// While dying, velocity is zeroed on every physics step, so no leftover motion carries
			// on.
			myRB.velocity = new Vector2 (0, 0);
		}

		if (!isDying) {
			// OverlapCircle returns a collider or null, which converts here to true or false.
			grounded = Physics2D.OverlapCircle (groundCheck.position, groundCheckRadius, groundLayer);

			myAnim.SetBool ("isGrounded", grounded);
			myAnim.SetFloat ("verticalSpeed", myRB.velocity.y);

			float move = Input.GetAxis ("Horizontal");
			myAnim.SetFloat ("horizontalSpeed", Mathf.Abs (move));
			// Only x is replaced; keeping y lets gravity and the jump force keep acting.
			myRB.velocity = new Vector2 (move * maxSpeed, myRB.velocity.y);

			// Because faceRight starts false, the sprite must be drawn facing left at first.
			if (move > 0 && !faceRight) {
				flip ();
			} else if (move < 0 && faceRight) {
				flip ();
			}
		}
	}

	void flip()
	{
		Vector3 scaleFactor = transform.localScale;
		// Negating the x scale mirrors the whole object on screen.
		scaleFactor.x *= -1;
		transform.localScale = scaleFactor;

		faceRight = !faceRight;
	}
}
