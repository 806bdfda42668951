using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's host afresh, with no saved preferences, and captures what it prints.
/// </summary>
public abstract class Session : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Session()
	{
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		Host.Start();
	}

	public void Dispose() => Console.SetOut(console);

	protected string Printed() => output.ToString();

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static Vector3 Position(string name) => Find(name).transform.position;

	// Loads the level and runs the opening crouch move to cubecenter.
	protected static void ToLevel()
	{
		Engine.Load("Scene_02");
		Host.Frames(40);
	}

	protected static void Until(Func<bool> condition, int frames = 1200)
	{
		for (int i = 0; i < frames && !condition(); i++) Host.Frames(1);
		Assert.True(condition());
	}

	protected static void Fire() => Host.Touch(1100, 100);

	protected static Engine.Drawn[] Drawn(string kind) => Engine.drawn.Where(d => d.kind == kind).ToArray();
}
