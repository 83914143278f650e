using UnityEngine;

/// <summary>
/// Plays this object's AudioSource on request.
/// </summary>
public class sansDeathSound : MonoBehaviour {

	AudioSource myAS;

	// Use this for initialization
	void Start () {
		myAS = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void playSound()
	{
		myAS.Play ();
	}
}
