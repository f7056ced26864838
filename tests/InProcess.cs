// Tests that run the game's scripts in this process share the engine's statics, so they run one at
// a time in this collection, each in a scene of its own with a PlayerPrefs file of its own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[CollectionDefinition("in-process", DisableParallelization = true)]
public class InProcess
{
	static int scenes;

	public static void Scene(Action build)
	{
		Host.PrefsPath = Path.Combine(Play.NewFolder(), "game.prefs");
		var name = "test scene " + (++scenes);
		Host.RegisterScene(name, build);
		Host.LoadScene(name);
	}
}
