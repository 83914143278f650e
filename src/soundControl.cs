using UnityEngine;

/// <summary>
/// Plays the bone hit sound from this object's AudioSource.
/// </summary>
public class soundControl : MonoBehaviour {

	AudioSource myAS;

	// Use this for initialization
	void Start () {
		myAS = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void boneHitSound()
	{
		myAS.Play ();
	}
}
