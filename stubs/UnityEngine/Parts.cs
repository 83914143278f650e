// Stands in for the Unity engine (not rebuilt here): animator parameters and states, sound sources and
// the UI slider, each with only the plain work the game's scripts ask of it.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Holds bool and float parameters and the current state; state lengths come from the scene, as
	/// the controller asset's clips would give them.
	/// </summary>
	public class Animator : Behaviour {

		public Dictionary<string, float> stateLengths = new Dictionary<string, float> ();
		public string state = "";
		internal Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetBool (string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool (string name)
		{
			return bools.TryGetValue (name, out bool value) && value;
		}

		public void SetFloat (string name, float value)
		{
			floats[name] = value;
		}

		public void Play (string stateName)
		{
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo { length = stateLengths.TryGetValue (state, out float length) ? length : 0f };
		}
	}

	public struct AnimatorStateInfo {
		public float length;
	}

	public class Animation : Behaviour {
	}

	/// <summary>
	/// The length of a sound; the scene gives it, as the sound file would.
	/// </summary>
	public class AudioClip {
		public float length;
	}

	/// <summary>
	/// Stands in for the speaker: marks the source playing and writes a line.
	/// </summary>
	public class AudioSource : Behaviour {

		public AudioClip clip;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Engine.Log (gameObject.name + " plays its sound");
		}
	}
}

namespace UnityEngine.UI {

	public class Slider : Behaviour {

		public float maxValue = 1f;
		float current;

		public float value {
			get { return current; }
			set { current = System.Math.Clamp (value, 0f, maxValue); }
		}
	}
}
