/*
 * Checks the game's timed scene flow through a test harness. Each test opens a scene, advances
 * time with Engine.Wait and Engine.Frame, presses keys with Engine.Press, then asserts which
 * objects exist or are active. Most timing tests wait just short of a threshold, check that
 * nothing has changed, then step one frame and check the change, which pins each delay to within a
 * frame. Static settings such as staticClass.isNewGame and the difficulty are set before
 * Game.Open, so the scene opens with them.
 */
using UnityEngine;
using Xunit;

public class ScreenTests {

	[Fact]
	public void OpeningLoadsStartSceneAfterThreeSeconds ()
	{
		Game.Open ("openingScene");
		// Waiting 2.98 seconds stops just short of the three-second mark, so the title must appear
		// only on the next frame.
		Engine.Wait (2.98f);
		Assert.Null (Game.Find ("title"));
		Engine.Frame ();
		Assert.NotNull (Game.Find ("title"));
	}

	[Fact]
	public void TitleShowsPromptThenReturnShowsFadeAndInstruction ()
	{
		// With isNewGame at 0 the scene takes the prompt path; compare the value 2 below, which
		// skips to the instruction.
		staticClass.isNewGame = 0;
		Game.Open ("startScene");
		GameObject prompt = Game.Find ("prompt"), fade = Game.Find ("fade"), instruction = Game.Find ("instruction");
		Engine.Wait (3.98f);
		Assert.False (prompt.activeSelf);
		Engine.Frame ();
		Assert.True (prompt.activeSelf);
		Assert.Null (Game.Find ("title"));

		// The fade must be active right after the key press, before any further time passes.
		Engine.Press ("return");
		Assert.True (fade.activeSelf);
		Engine.Wait (3.98f);
		Assert.False (instruction.activeSelf);
		Engine.Frame ();
		Assert.True (instruction.activeSelf);
		Assert.Null (Game.Find ("prompt"));
	}

	[Fact]
	public void NewGameTwoShowsInstructionAtOnce ()
	{
		staticClass.isNewGame = 2;
		Game.Open ("startScene");
		Assert.True (Game.Find ("instruction").activeSelf);
		Assert.False (Game.Find ("title").activeSelf);
		// Even after four seconds, the prompt never turns on in this mode.
		Engine.Wait (4f);
		Assert.False (Game.Find ("prompt").activeSelf);
	}

	[Fact]
	public void BattleStartsAfterThirtyFourSeconds ()
	{
		Game.Open ("battleScene");
		Engine.Wait (33.98f);
		Assert.False (Game.Find ("battle").activeSelf);
		Engine.Frame ();
		Assert.True (Game.Find ("battle").activeSelf);
	}

	[Fact]
	public void SleepScenePlaysSoundAfterTwoPlaysThenGameOver ()
	{
		Game.Open ("sansSleepScene");
		AudioSource sound = Game.Get<AudioSource> ("sansSleepControl");
		Engine.Wait (2.98f);
		Assert.False (sound.isPlaying);
		Engine.Frame ();
		Assert.True (sound.isPlaying);
		// The sound plays out before the scene that holds it goes.
		Engine.Wait (.98f);
		Assert.Null (Game.Find ("gameOver"));
		Engine.Frame ();
		Assert.NotNull (Game.Find ("gameOver"));
	}

	[Fact]
	public void GameOverOnHardGoesToThirdEnding ()
	{
		staticClass.setToHard ();
		Game.Open ("gameOverScene");
		// On hard a single frame is enough to store onThirdEnding as 1 and leave the game-over
		// scene.
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("onThirdEnding"));
		Assert.Null (Game.Find ("gameOver"));
	}

	[Fact]
	public void GameOverOnNormalStays ()
	{
		staticClass.setToNormal ();
		Game.Open ("gameOverScene");
		Engine.Wait (1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("onThirdEnding"));
		Assert.NotNull (Game.Find ("gameOver"));
	}

	[Fact]
	public void EscapeQuitsBattleAndSleepScene ()
	{
		Game.Battle ();
		Engine.Press ("escape");
		Assert.True (Engine.quit);

		Game.Open ("sansSleepScene");
		// This frame shows that opening the scene alone does not quit; only the key does.
		Engine.Frame ();
		Assert.False (Engine.quit);
		Engine.Press ("escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SoundCallsPlayTheirObjectsSound ()
	{
		Game.Open ("thirdEndingStartScene");
		GameObject hit = new GameObject ("hit"), death = new GameObject ("death");
		AudioSource hitSound = hit.AddComponent<AudioSource> (), deathSound = death.AddComponent<AudioSource> ();
		soundControl bones = hit.AddComponent<soundControl> ();
		sansDeathSound dying = death.AddComponent<sansDeathSound> ();
		Engine.Frame ();
		bones.boneHitSound ();
		Assert.True (hitSound.isPlaying);
		// Each component plays only the AudioSource on its own object.
		Assert.False (deathSound.isPlaying);
		dying.playSound ();
		Assert.True (deathSound.isPlaying);
	}
}
