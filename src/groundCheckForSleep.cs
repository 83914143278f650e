using UnityEngine;

/// <summary>
/// Backup ground check for the sleeping hero: sansControl is off by then, so this keeps the animator's
/// isGrounded up to date, and sansFatigue freezes the hero once it is true.
/// </summary>
public class groundCheckForSleep : MonoBehaviour {

	public LayerMask groundLayer;
	public Transform groundCheck;
	float groundCheckRadius = .2f;
	Animator myAnim;

	// Use this for initialization
	void Start () {
		myAnim = GetComponent<Animator> ();
	}

	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {
		myAnim.SetBool ("isGrounded", Physics2D.OverlapCircle (groundCheck.position, groundCheckRadius, groundLayer));
	}
}
