// The host example's start: dotnet run --project example -- [--tv] [--prefs FILE]
// builds scene 0, then reads commands from standard input, one a line, until its end.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int prefs = Array.IndexOf(args, "--prefs");
		Host host = new Host(Console.Out, Array.IndexOf(args, "--tv") >= 0, prefs >= 0 ? args[prefs + 1] : null);
		string line;
		while (!host.quit && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected)
			{
				Console.WriteLine("> " + line);
			}
			host.Run(line);
		}
		// As Unity does when the application quits.
		PlayerPrefs.Save();
	}
}
