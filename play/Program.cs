// The start: loads openingScene, then turns typed commands into frames and key presses.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Fills Engine.scenes, which Load needs; a name with no builder loads an empty scene.
Scenes.Register ();
Engine.Load ("openingScene");
string line;
// Ends at end of input, or after Application.Quit sets Engine.quit, which is checked before each
// read.
while (!Engine.quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		// A blank line splits into no words, so FirstOrDefault gives null and nothing runs.
		switch (words.FirstOrDefault ()) {
		case null:
			break;
		case "wait":
			// Invariant culture makes "wait 0.5" parse with a dot in any locale; Wait then runs
			// round(0.5 / 0.02) = 25 frames.
			Engine.Wait (float.Parse (words[1], CultureInfo.InvariantCulture));
			break;
		case "hold":
			Input.axes[words[1]] = float.Parse (words[2], CultureInfo.InvariantCulture);
			break;
		case "press":
			Engine.Press (words[1]);
			break;
		case "easy":
			staticClass.setToEasy ();
			break;
		case "normal":
			staticClass.setToNormal ();
			break;
		case "hard":
			staticClass.setToHard ();
			break;
		case "scene":
			Engine.Load (words[1]);
			break;
		case "show":
			foreach (GameObject o in Engine.objects) {
				Rigidbody2D body = o.GetComponent<Rigidbody2D> ();
				Slider slider = o.GetComponent<Slider> ();
				Animator animator = o.GetComponent<Animator> ();
				Engine.Log (o.name + (o.activeInHierarchy ? "" : " (inactive)") + " at " + o.transform.position
					+ (o.transform.rotation.eulerAngles.y != 0 || o.transform.rotation.eulerAngles.z != 0 ? " turned " + o.transform.rotation.eulerAngles : "")
					+ (body != null ? " velocity " + body.velocity : "")
					+ (slider != null ? " slider " + slider.value : "")
					+ (animator != null ? " animator " + animator.state + " " + string.Join (" ", animator.bools.Where (b => b.Value).Select (b => b.Key)) : ""));
			}
			break;
		default:
			// Unknown words land in the catch below along with parse and missing-argument errors,
			// so a bad line is reported and reading goes on.
			throw new FormatException ();
		}
	} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
		Console.WriteLine ("unknown command: " + line);
	}
}
