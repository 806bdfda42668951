using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's host afresh, with no saved preferences, and captures what it prints.
/// </summary>
public abstract class Level : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Level()
	{
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		Host.Start();
	}

	public void Dispose() => Console.SetOut(console);

	protected string Printed() => output.ToString();

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static Engine.Drawn[] Drawn(string kind) => Engine.drawn.Where(d => d.kind == kind).ToArray();
}
