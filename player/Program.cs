using System;
using System.IO;
using UnityEngine;
using UnityEngine.Hosting;

/// <summary>
/// The start: does Unity's part for the scripts. Loads the first scene of the list, then reads
/// one command a line from the terminal or a pipe and prints what happens as it happens.
/// </summary>
public static class Program
{
	static string lastLine;
	static int repeats;

	public static int Main(string[] args)
	{
		string prefs = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "player.prefs");
		Host.Output = Print;
		Driver.Say = text => { Flush(); Console.WriteLine(text); lastLine = null; };
		Boot(prefs);
		Console.WriteLine("type commands (help lists them); preferences in " + prefs);
		string line;
		while ((line = Console.ReadLine()) != null && Driver.Run(line)) { }
		Flush();
		return 0;
	}

	/// <summary>An 800x480 Android phone with the game's scene list, its first scene loaded.</summary>
	public static void Boot(string prefsFile)
	{
		Host.Reset();
		Host.SetScreen(800, 480);
		Host.SetPlatform(RuntimePlatform.Android);
		Host.Seed(1);
		Host.UsePrefsFile(prefsFile);
		Screens.Register();
		Host.LoadLevel(0);
	}

	/// <summary>Prints a report; a line that repeats the one before is counted, not printed again.</summary>
	static void Print(Host.Entry e)
	{
		if (e.kind == "log" && e.text.Length == 0) return;
		string line = e.ToString();
		if (line == lastLine) { repeats++; return; }
		Flush();
		Console.WriteLine(line);
		lastLine = line;
	}

	static void Flush()
	{
		if (repeats > 0) Console.WriteLine("  (" + repeats + " more times)");
		repeats = 0;
	}
}
