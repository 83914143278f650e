/*
 * xUnit facts on the hero in the battle scene, each starting from Game.Battle and steering him
 * through Input.axes and Engine.Press. They check speed and facing, the dying lock-out, the
 * teleport jump, attack placement and cooling, blue magic, and falling asleep once fatigue runs
 * out. Engine.Wait runs round(seconds / 0.02) frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests {

	[Fact]
	public void HeroMovesAtMaxSpeedAndFacesHisWay ()
	{
		Game.Battle ();
		GameObject sans = Game.Find ("sans");
		Rigidbody2D body = sans.GetComponent<Rigidbody2D> ();
		Input.axes["Horizontal"] = 1f;
		Engine.Frame ();
		Assert.Equal (5f, body.velocity.x);
		// He moves right at maxSpeed 5, and his scale x becomes -1, since he faces left at +1.
		Assert.Equal (-1f, sans.transform.localScale.x);
		Input.axes["Horizontal"] = -1f;
		Engine.Frame ();
		Assert.Equal (-5f, body.velocity.x);
		Assert.Equal (1f, sans.transform.localScale.x);
	}

	[Fact]
	public void DyingHeroIsFrozenAndIgnoresKeys ()
	{
		Game.Battle ();
		GameObject sans = Game.Find ("sans");
		Input.axes["Horizontal"] = 1f;
		Engine.Frame ();
		// From here on, neither the held axes nor a z press may move him, start a teleport or
		// spawn a bone.
		sans.GetComponent<sansControl> ().isDying = true;
		float x = sans.transform.position.x;
		Input.axes["Jump"] = 1f;
		Engine.Press ("z");
		Engine.Wait (.5f);
		Assert.Equal (x, sans.transform.position.x);
		Assert.False (sans.GetComponent<Animator> ().GetBool ("isTeleporting"));
		Assert.Null (Game.Find ("bone(Clone)"));
	}

	[Fact]
	public void TeleportJumpLiftsAfterHalfTheClipAndNotAgainInTheAir ()
	{
		Game.Battle ();
		Animator anim = Game.Get<Animator> ("sans");
		Rigidbody2D body = Game.Get<Rigidbody2D> ("sans");
		Input.axes["Jump"] = 1f;
		Engine.Frame ();
		Assert.Equal ("sansStartJump", anim.state);
		Engine.Wait (.18f);
		Assert.Equal (0f, body.velocity.y);
		Engine.Frame ();
		// The lift comes on the 11th frame of the jump, just past half of the 0.4 s sansStartJump;
		// jumpHeight 500 through the stub's AddForce gives 500 × 0.02 = 10.
		Assert.Equal (10f, body.velocity.y, 3);

		for (int i = 0; i < 50; i++) {
			Engine.Frame ();
			Assert.False (anim.GetBool ("isTeleporting"));
		}
		Assert.True (Game.Find ("sans").transform.position.y > 1f);
	}

	[Fact]
	public void AttacksAppearAtFirePointsAndCoolForTheirRate ()
	{
		Game.Battle ();
		Animator boneIcon = Game.Get<Animator> ("boneIcon");
		Engine.Press ("z");
		Assert.True (boneIcon.GetBool ("isCooling"));
		Engine.Wait (.1f);
		Engine.Press ("z");
		// The icon is still cooling 104 frames (2.08 s) after the first press with boneFireRate 2,
		// and clear on the next frame; the z pressed during cooling added no bone.
		Engine.Wait (1.96f);
		Assert.True (boneIcon.GetBool ("isCooling"));
		Engine.Frame ();
		Assert.False (boneIcon.GetBool ("isCooling"));
		GameObject bone = Assert.Single (Engine.objects, o => o.name == "bone(Clone)");
		// With the hero at (0, .5) and facing left, the bone lands on boneLoc, unturned.
		Assert.Equal ((-1f, .5f, 0f), (bone.transform.position.x, bone.transform.position.y, bone.transform.rotation.eulerAngles.z));

		Engine.Press ("x");
		Engine.Wait (.1f);
		Engine.Press ("c");
		Engine.Wait (.1f);
		Assert.Equal (-1.5f, Game.Find ("boneWall(Clone)").transform.position.x);
		Assert.Equal (1.5f, Game.Find ("gasterBlaster(Clone)").transform.position.y);
		Assert.True (Game.Get<Animator> ("gbIcon").GetBool ("isCooling"));
	}

	[Fact]
	public void FacingRightTurnsTheAttacks ()
	{
		Game.Battle ();
		Input.axes["Horizontal"] = 1f;
		Engine.Frame ();
		Input.axes["Horizontal"] = 0f;
		foreach (string key in new[] { "z", "x", "c" }) {
			Engine.Press (key);
			Engine.Wait (.1f);
		}
		// Facing right mirrors boneLoc to the hero's right and turns each attack by 180 degrees.
		Assert.Equal (Game.Find ("sans").transform.position.x + 1f, Game.Find ("bone(Clone)").transform.position.x, 3);
		Assert.Equal (180f, Game.Find ("bone(Clone)").transform.rotation.eulerAngles.z);
		Assert.Equal (180f, Game.Find ("boneWall(Clone)").transform.rotation.eulerAngles.y);
		Assert.Equal (180f, Game.Find ("gasterBlaster(Clone)").transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void BlueMagicStopsTheEnemyAndKeepsItFromSprinting ()
	{
		Game.Battle ();
		Animator chara = Game.Get<Animator> ("chara");
		Rigidbody2D body = Game.Get<Rigidbody2D> ("chara");
		Engine.Press ("v");
		Assert.True (Game.Get<AudioSource> ("sans").isPlaying);
		Assert.False (chara.GetBool ("isBlue"));
		Engine.Wait (.1f);
		Assert.True (chara.GetBool ("isBlue"));

		// Two units left of chara is inside its sprint zone, yet while blue it stays still; once
		// the 3 s spell ends, it sprints.
		Game.Find ("sans").transform.position = new Vector3 (Game.Find ("chara").transform.position.x - 2f, .5f, 0f);
		Engine.Wait (2f);
		Assert.Equal (0f, body.velocity.x);
		Assert.False (chara.GetBool ("isSprinting"));
		Engine.Wait (1.02f);
		Assert.False (chara.GetBool ("isBlue"));
		Assert.True (chara.GetBool ("isSprinting"));
	}

	[Fact]
	public void TiredHeroSleepsIsFrozenAndSleepSceneFollows ()
	{
		Game.Battle ();
		GameObject sans = Game.Find ("sans");
		// Energy drops by 1 a second from maxEnergy 60: the hero stays awake up to 60 s and sleeps
		// on the frame after.
		Engine.Wait (1.02f);
		Assert.Equal (59f, Game.Get<Slider> ("fatigue").value);
		Engine.Wait (58.98f);
		Assert.True (sans.GetComponent<sansControl> ().enabled);
		Engine.Frame ();
		Assert.False (sans.GetComponent<sansControl> ().enabled);
		Assert.True (sans.GetComponent<Rigidbody2D> ().isKinematic);
		// Sleep starts once: a state the controller moves on to is not sent back to sansSleep.
		Animator animator = sans.GetComponent<Animator> ();
		animator.Play ("sansSleeping");
		Engine.Frame ();
		Assert.Equal ("sansSleeping", animator.state);

		// Frozen, he ignores Horizontal; the sleep scene has loaded 200 frames, or 4 s, after he
		// fell asleep.
		Input.axes["Horizontal"] = 1f;
		Engine.Wait (3.96f);
		Assert.Equal (0f, sans.transform.position.x);
		Engine.Frame ();
		Assert.NotNull (Game.Find ("sansSleepControl"));
	}

	[Fact]
	public void HeroAsleepInTheAirFallsBeforeHeIsFrozen ()
	{
		Game.Battle ();
		GameObject sans = Game.Find ("sans");
		Rigidbody2D body = sans.GetComponent<Rigidbody2D> ();
		// With 0.5 s left awake, he jumps and is still in the air when fatigue ends at 60 s; he is
		// made kinematic only once he is down, resting at y .5.
		Engine.Wait (59.5f);
		// The enemy is sent away so that the hero comes down on the ground, not on its head.
		Game.Find ("chara").transform.position = new Vector3 (19f, .5f, 0f);
		Input.axes["Jump"] = 1f;
		Engine.Wait (.52f);
		Assert.False (body.isKinematic);
		Assert.True (sans.transform.position.y > 2f);
		Engine.Wait (2f);
		Assert.True (body.isKinematic);
		Assert.Equal (.5f, sans.transform.position.y, 3);
	}
}
