/*
 * Waits twice the length of the current layer-0 animation state, plays the attached audio clip to
 * its end, then loads the game over scene, while Escape quits.
 */
using UnityEngine;
using System.Collections;


public class sansSleepControl: MonoBehaviour {
	
	AudioSource myAS;
	Animator myAnim;
	
	
	void  Start (){
		// Both components must sit on this same object, since countDown reads them directly.
		myAS = GetComponent<AudioSource>();
		myAnim = GetComponent<Animator>();
		StartCoroutine("countDown");
	}
	
	void Update (){
		if (Input.GetKeyDown (KeyCode.Escape)){
			Application.Quit();
		}
	}
	
	IEnumerator countDown(){
		yield return new WaitForSeconds(myAnim.GetCurrentAnimatorStateInfo(0).length*2);
		myAS.Play();
		yield return new WaitForSeconds (myAS.clip.length);
		UnityEngine.SceneManagement.SceneManager.LoadScene("gameOverScene");
	}	
}
