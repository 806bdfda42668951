/*
 * Drives the game from text commands. Start resets the engine, installs Scenes.Build as its scene
 * loader and loads the main menu. After that, Run parses each line into frames, clicks, touches,
 * drags or a key press. Frames, Click, Key and Finger all end in Step, which sets one frame's
 * input on Engine and runs a single frame unless the game has quit, so each touch or drag position
 * costs one frame. The pointer field keeps the last click position for the frames that follow.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the scenes, runs frames of 1/60 s and passes each frame its input.
/// </summary>
public static class Host
{
	const string commands = "commands: frames N | click X Y | touch X Y [N] | drag X Y DX DY N | key NAME | screen | where NAME";
	static Vector2 pointer;

	public static void Start()
	{
		Engine.Reset();
		pointer = new Vector2();
		Engine.sceneLoader = Scenes.Build;
		Engine.Load("MainMenu");
	}

	static void Step(Touch[] touches, KeyCode[] keys, bool click)
	{
		if (Engine.quit) return;
		Engine.SetInput(touches, keys, pointer, click);
		Engine.Frame();
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Step(new Touch[0], new KeyCode[0], false);
	}

	public static void Click(float x, float y)
	{
		pointer = new Vector2(x, y);
		Step(new Touch[0], new KeyCode[0], true);
	}

	public static void Key(KeyCode key) => Step(new Touch[0], new[] { key }, false);

	public static void Touch(float x, float y, int n = 1)
	{
		// Touch runs n+1 frames: n=1 gives Began then Ended, and n=3 gives Began, Stationary,
		// Stationary, Ended.
		for (int i = 0; i <= n; i++)
			Finger(new Vector2(x, y), new Vector2(), i == 0 ? TouchPhase.Began : i < n ? TouchPhase.Stationary : TouchPhase.Ended);
	}

	public static void Drag(float x, float y, float dx, float dy, int n)
	{
		// Drag starts one step past (x, y). With dx=2 and n=3 the finger is at x+2, x+4 and x+6,
		// each a Moved frame with delta (dx, dy), and there is no Began or Ended.
		for (int i = 1; i <= n; i++) Finger(new Vector2(x + dx * i, y + dy * i), new Vector2(dx, dy), TouchPhase.Moved);
	}

	static void Finger(Vector2 position, Vector2 delta, TouchPhase phase) =>
		Step(new[] { new Touch { position = position, deltaPosition = delta, phase = phase } }, new KeyCode[0], false);

	public static string Screen() => string.Join(Environment.NewLine, Engine.drawn);

	public static string Where(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go) return name + " is not there";
		string line = $"{name} at {go.transform.position} angles {go.transform.eulerAngles}";
		Camera cam = go.GetComponent<Camera>();
		Renderer renderer = go.GetComponent<Renderer>();
		if (cam) line += $" field of view {cam.fieldOfView:0.##} camera {(cam.enabled ? "on" : "off")}";
		if (renderer) line += renderer.enabled ? " shown" : " hidden";
		return line;
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = w.Length == 0 ? "" : w[0];
		float[] n = w.Skip(1).Select(s => float.TryParse(s, out float v) ? v : float.NaN).ToArray();
		// One unparsable number empties the whole list, so no branch that needs numbers matches
		// and the usage line prints; key and where read w and still work.
		if (n.Any(float.IsNaN)) n = new float[0];
		if (command == "frames" && n.Length == 1) Frames((int)n[0]);
		else if (command == "click" && n.Length == 2) Click(n[0], n[1]);
		else if (command == "touch" && (n.Length == 2 || n.Length == 3)) Touch(n[0], n[1], n.Length == 3 ? (int)n[2] : 1);
		else if (command == "drag" && n.Length == 5) Drag(n[0], n[1], n[2], n[3], (int)n[4]);
		else if (command == "key" && w.Length == 2 && Enum.TryParse(w[1], out KeyCode key)) Key(key);
		else if (command == "screen") Console.WriteLine(Screen());
		else if (command == "where" && w.Length > 1) Console.WriteLine(Where(string.Join(" ", w.Skip(1))));
		else Console.WriteLine(commands);
	}
}
