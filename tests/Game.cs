using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Opens a scene the way the start does, after resetting the input, saved settings and quitting that
/// the engine keeps between scenes; each test sets the staticClass values it relies on.
/// </summary>
static class Game {

	public static void Open (string scene)
	{
		Console.SetOut (TextWriter.Null);
		Scenes.Register ();
		Input.axes.Clear ();
		PlayerPrefs.SetInt ("onThirdEnding", 0);
		Engine.quit = false;
		Engine.Load (scene);
	}

	/// <summary>
	/// battleScene once its root is enabled and started.
	/// </summary>
	public static void Battle ()
	{
		Open ("battleScene");
		Engine.Wait (34.02f);
	}

	public static GameObject Find (string name)
	{
		return Engine.objects.FirstOrDefault (o => o.name == name);
	}

	public static T Get<T> (string name) where T : Component
	{
		return Find (name).GetComponent<T> ();
	}
}
