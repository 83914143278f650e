// The engine's part that the scene files would do: builds each scene's objects in code and wires the
// scripts' inspector fields.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	// Inspector values, in one place.
	const float maxSpeed = 5f, jumpHeight = 500f, charaSpeed = 2f, maxEnergy = 60f;
	const float boneFireRate = 2f, wallFireRate = 3f, gbFireRate = 5f, magicFireRate = 8f;
	const float startJumpLength = .4f, sleepStateLength = 1.5f, sleepSoundLength = 1f;
	/// <summary>
	/// This is a layer index: the ground gets layer 8 and the checks get mask 1 &lt;&lt; 8 = 256,
	/// which OverlapCircle tests against 1 &lt;&lt; layer.
	/// </summary>
	const int groundLayer = 8;

	/// <summary>
	/// Must run before Engine.Load asks for any of these names; a second call only reassigns the
	/// same builders.
	/// </summary>
	public static void Register ()
	{
		Engine.scenes["openingScene"] = () => Make ("startGame").AddComponent<startGame> ();
		Engine.scenes["startScene"] = StartScene;
		Engine.scenes["battleScene"] = BattleScene;
		Engine.scenes["sansSleepScene"] = SleepScene;
		Engine.scenes["gameOverScene"] = GameOverScene;
	}

	/// <summary>
	/// The parent is set first, so x and y are offsets read back through the parent's localScale:
	/// boneLoc at -1 under the hero at x 0 is at world -1, or +1 once his scale x is -1.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0f, float y = 0f, string tag = "Untagged")
	{
		GameObject gameObject = new GameObject (name);
		gameObject.tag = tag;
		gameObject.transform.parent = parent?.transform;
		gameObject.transform.localPosition = new Vector3 (x, y, 0f);
		return gameObject;
	}

	static Collider2D Box (GameObject gameObject, float width, float height, bool isTrigger, float offsetX = 0f)
	{
		Collider2D box = gameObject.AddComponent<Collider2D> ();
		box.size = new Vector2 (width, height);
		box.offset = new Vector2 (offsetX, 0f);
		box.isTrigger = isTrigger;
		return box;
	}

	static void StartScene ()
	{
		// They start inactive, so they get no Start or Update until something calls SetActive on
		// them.
		GameObject instruction = Make ("instruction"), fade = Make ("fade"), prompt = Make ("prompt");
		instruction.SetActive (false);
		fade.SetActive (false);
		prompt.SetActive (false);
		startScreenControl title = Make ("title").AddComponent<startScreenControl> ();
		title.object1 = prompt;
		title.instruction = instruction;
		startScreenControl1 promptControl = prompt.AddComponent<startScreenControl1> ();
		promptControl.object1 = fade;
		promptControl.object2 = instruction;
	}

	static void BattleScene ()
	{
		// All other battle objects hang under root, and activeInHierarchy checks the parent chain,
		// so none starts, moves or meets triggers until root is active.
		GameObject root = Make ("battle");
		root.SetActive (false);
		Make ("battleStart").AddComponent<battleStart> ().start = root;

		// The ground spans x -20 to 20 with its top at y 0, so the 1-high hero and enemy at y .5
		// start with their bottoms resting on it.
		GameObject ground = Make ("ground", root, 0f, -.5f);
		ground.layer = groundLayer;
		Box (ground, 40f, 1f, false);

		// The hero stands on the ground at x 0, facing left toward the enemy.
		GameObject sans = Make ("sans", root, 0f, .5f, "Player");
		sans.AddComponent<Rigidbody2D> ();
		Box (sans, 1f, 1f, false);
		sans.AddComponent<Animator> ().stateLengths["sansStartJump"] = startJumpLength;
		sans.AddComponent<AudioSource> ();
		// Half a unit below the hero's centre, this point lies on the ground's top.
		GameObject groundCheck = Make ("groundCheck", sans, 0f, -.5f);

		// The enemy walks in from the right: it meets the right bridge, then the hero, and follows him
		// to a wall.
		GameObject chara = Make ("chara", root, 10f, .5f);
		chara.AddComponent<Rigidbody2D> ();
		Box (chara, 1f, 1f, false);
		chara.AddComponent<Animator> ().SetBool ("onWayToWall", true);
		enemyMovementControl movement = chara.AddComponent<enemyMovementControl> ();
		movement.charaSpeed = charaSpeed;
		movement.sans = sans;
		chara.AddComponent<enemyHealth> ();
		// Reaches .6 to each side of chara, .1 past its body, and like the other child boxes it
		// moves with chara.
		Box (Make ("bridgeDetect", chara), 1.2f, 1f, true).gameObject.AddComponent<bridgeDestroy> ();
		// Spans chara's x - 4 to x; localScale mirrors the offset, so at scale x -1 the zone
		// covers x to x + 4.
		Box (Make ("sprintZone", chara), 4f, 1f, true, -2f).gameObject.AddComponent<sprintControl> ().chara = chara;
		Box (Make ("wallDetect", chara), 1.2f, 1f, true).gameObject.AddComponent<wallDetect> ().chara = chara;

		foreach (string side in new[] { "Left", "Right" }) {
			// Bridges are triggers from y 0 to .5, so bodies pass through them; the walls span y 0
			// to 4 at x ±12.
			GameObject bridge = Make (side + "Bridge", root, side == "Left" ? -6f : 6f, .25f, side + "Bridge");
			bridge.AddComponent<Animator> ();
			bridge.AddComponent<AudioSource> ();
			bridge.AddComponent<bridgeControl> ();
			Box (bridge, 2f, .5f, true);
			Box (Make (side + "Wall", root, side == "Left" ? -12f : 12f, 2f, "wallDetect"), 1f, 4f, true);
		}

		sansControl control = sans.AddComponent<sansControl> ();
		control.maxSpeed = maxSpeed;
		control.jumpHeight = jumpHeight;
		control.groundLayer = 1 << groundLayer;
		control.groundCheck = groundCheck.transform;
		// With the hero at (0, .5), these points sit at (-1, .5), (-1.5, 1) and (-1, 1.5),
		// mirrored in x when he faces right.
		control.boneLoc = Make ("boneLoc", sans, -1f, 0f).transform;
		control.boneWallLoc = Make ("boneWallLoc", sans, -1.5f, .5f).transform;
		control.gbLocation = Make ("gbLocation", sans, -1f, 1f).transform;
		control.bone = Make ("bone", root);
		control.boneWall = Make ("boneWall", root);
		control.gasterBlaster = Make ("gasterBlaster", root);
		control.boneFireRate = boneFireRate;
		control.wallFireRate = wallFireRate;
		control.gbFireRate = gbFireRate;
		control.magicFireRate = magicFireRate;
		control.boneIcon = Make ("boneIcon", root);
		control.wallIcon = Make ("wallIcon", root);
		control.gbIcon = Make ("gbIcon", root);
		control.magicIcon = Make ("magicIcon", root);
		// The tests read each icon's isCooling bool from this Animator.
		foreach (GameObject icon in new[] { control.boneIcon, control.wallIcon, control.gbIcon, control.magicIcon }) {
			icon.AddComponent<Animator> ();
		}
		control.chara = chara;
		control.attackControl = Make ("attackControl", root);
		control.attackControl.AddComponent<attackCoolingControl> ();

		sansFatigue fatigue = sans.AddComponent<sansFatigue> ();
		fatigue.maxEnergy = maxEnergy;
		fatigue.fatigue = Make ("fatigue", root).AddComponent<Slider> ();
		fatigue.chara = chara;
		groundCheckForSleep sleepCheck = sans.AddComponent<groundCheckForSleep> ();
		// Given the same layer mask and groundCheck point as sansControl.
		sleepCheck.groundLayer = 1 << groundLayer;
		sleepCheck.groundCheck = groundCheck.transform;
	}

	static void SleepScene ()
	{
		GameObject sleep = Make ("sansSleepControl");
		sleep.AddComponent<AudioSource> ().clip = new AudioClip { length = sleepSoundLength };
		Animator animator = sleep.AddComponent<Animator> ();
		animator.stateLengths["sansSleeping"] = sleepStateLength;
		// The state is set before sansSleepControl is added, so its Start already finds
		// sansSleeping with length 1.5.
		animator.Play ("sansSleeping");
		sleep.AddComponent<sansSleepControl> ();
	}

	static void GameOverScene ()
	{
		GameObject gameOver = Make ("gameOver");
		gameOver.AddComponent<thirdEndingControl> ();
		gameOver.AddComponent<loadThirdEnding> ();
	}
}
