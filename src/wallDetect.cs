/*
 * Updates chara's animator when this trigger reaches a wallDetect-tagged collider while
 * onWayToWall is set. It switches the flags from heading to the wall to falling from it, and
 * touchedWall clears on exit.
 */
using UnityEngine;

public class wallDetect : MonoBehaviour {

	public GameObject chara;
	Animator charaAnim;

	// Use this for initialization
	void Start () {
		charaAnim = chara.GetComponent<Animator> ();
		charaAnim.SetBool ("touchedWall", false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Touches are ignored unless onWayToWall is set, so the switch to falling cannot happen
		// twice in a row.
		if (other.tag == "wallDetect" && charaAnim.GetBool("onWayToWall")) {
			charaAnim.SetBool ("touchedWall", true);
			charaAnim.SetBool ("onWayToWall", false);
			charaAnim.SetBool ("fallFromWall", true);
			print ("chara touched the wall");
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "wallDetect") {
			charaAnim.SetBool ("touchedWall", false);
		}
	}

}
