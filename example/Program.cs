/*
 * Runs each console line as a host command until input ends or the game quits.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Host.Run(line);
	}
}
