/*
 * Holds global settings that persist across scene loads: a difficulty multiplier chosen by three
 * presets, and isNewGame.
 */
using UnityEngine;

public static class staticClass {

	public static float difficulty;
	public static int isNewGame;


	public static void setToEasy()
	{
		staticClass.difficulty = 0.7f;
	}

	public static void setToNormal()
	{
		staticClass.difficulty = 1.0f;
	}

	public static void setToHard()
	{
		staticClass.difficulty = 1.2f;
	}
}
