/*
 * Three xUnit facts run the battle scene frame by frame and check the enemy: one bridge break,
 * sprinting at a nearby hero, and one wall touch per approach. Objects are placed by setting
 * transform.position.
 */
using UnityEngine;
using Xunit;

public class EnemyTests {

	[Fact]
	public void EnemyBreaksTheBridgeItTouchesOnce ()
	{
		Game.Battle ();
		GameObject bridge = Game.Find ("RightBridge");
		enemyMovementControl chara = Game.Get<enemyMovementControl> ("chara");
		// Walking left at 2 from x 10, chara's bridgeDetect edge at 9.4 needs 2.4 units, or 1.2 s,
		// to reach the right bridge's edge at 7.
		Engine.Wait (1.2f);
		Assert.True (bridge.GetComponent<Animator> ().GetBool ("isBreaking"));
		Assert.True (bridge.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal ("CharaAttackBridge", Game.Get<Animator> ("chara").state);
		Engine.Wait (2.98f);
		Assert.Equal (0f, Game.Get<Rigidbody2D> ("chara").velocity.x);
		Assert.True (bridge.activeSelf);
		// The bridge goes inactive on exactly this frame and is back within 2 s.
		Engine.Frame ();
		Assert.False (bridge.activeSelf);
		Engine.Wait (2f);
		Assert.True (bridge.activeSelf);

		chara.transform.position = new Vector3 (6f, .5f, 0f);
		Engine.Wait (.1f);
		Assert.False (chara.isDestroyingBridge);
		Assert.NotEqual (0f, Game.Get<Rigidbody2D> ("chara").velocity.x);
	}

	[Fact]
	public void EnemyFacesAndSprintsAtTheHeroInItsZone ()
	{
		Game.Battle ();
		GameObject sans = Game.Find ("sans"), chara = Game.Find ("chara");
		// The hero, .3 to chara's right, is inside the flipped zone, which covers x to x + 4.
		sans.transform.position = new Vector3 (chara.transform.position.x + .3f, .5f, 0f);
		Engine.Wait (.04f);
		Assert.Equal (-1f, Game.Find ("sprintZone").transform.localScale.x);
		Assert.Equal (3f, chara.GetComponent<Rigidbody2D> ().velocity.x, 3);
		Assert.True (chara.GetComponent<Animator> ().GetBool ("isSprinting"));

		sans.transform.position = new Vector3 (-5f, .5f, 0f);
		Engine.Frame ();
		// With the hero moved to x -5, the sprint lasts 10 more frames and stops on the 11th.
		Engine.Wait (.18f);
		Assert.True (chara.GetComponent<Animator> ().GetBool ("isSprinting"));
		Engine.Frame ();
		Assert.False (chara.GetComponent<Animator> ().GetBool ("isSprinting"));
	}

	[Fact]
	public void WallTouchCountsOnceOnTheWayToIt ()
	{
		Game.Battle ();
		GameObject chara = Game.Find ("chara");
		Animator anim = chara.GetComponent<Animator> ();
		chara.transform.position = new Vector3 (11.5f, .5f, 0f);
		Engine.Frame ();
		Assert.True (anim.GetBool ("touchedWall"));
		Assert.True (anim.GetBool ("fallFromWall"));
		chara.transform.position = new Vector3 (9f, .5f, 0f);
		Engine.Frame ();
		Assert.False (anim.GetBool ("touchedWall"));

		chara.transform.position = new Vector3 (11.5f, .5f, 0f);
		Engine.Frame ();
		Assert.False (anim.GetBool ("touchedWall"));
	}
}
