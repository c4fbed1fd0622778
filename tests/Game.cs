using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as the example does: an empty engine, the UnityAds object, and the example's
// scene built on each level load. What the stand-ins write to standard output is kept in output.
public abstract class Game
{
	protected readonly StringWriter output = new StringWriter();

	protected Game()
	{
		Player.Reset();
		Player.SceneLoaded = level => Scenes.Build(level);
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		new GameObject("UnityAds").AddComponent<UnityAdsSample>();
	}

	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		Player.Frame();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Player.Frame();
	}

	protected static GameObject Find(string name) => Player.Objects.First(o => o.name == name);

	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

	protected static Vector3 At(string name) => Find(name).transform.position;

	protected static void Click(string name) => Player.Click(At(name));
}
