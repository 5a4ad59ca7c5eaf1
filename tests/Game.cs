using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs example/'s typed commands and returns what the game printed.
static public class Game
{
	static public string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Program.Run(command);
		}
		finally
		{
			// Restored even when a command throws, so later output reaches the real console.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static public string Start(int music = 0, int sound = 0)
	{
		PlayerPrefs.SetInt("music", music);
		PlayerPrefs.SetInt("sound", sound);
		// Otherwise names from an earlier test would carry over.
		PlayerPrefs.SetString("p1n", "");
		PlayerPrefs.SetString("p2n", "");
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Program.Start();
		// Two seconds of frames let the menu finish starting before the test acts.
		Program.Run("wait 2");
		Console.SetOut(console);
		return output.ToString();
	}

	// The Play scene in practice mode, the cue ball placed where it stands: Done.
	static public string Practice(int music = 0)
	{
		return Start(music) + Run("click 850 450", "click 1100 750", "click 1100 60", "wait 0.02");
	}

	// The Play scene for Alice (England) and Bob (Brazil), the cue ball placed: Bob breaks.
	static public string TwoPlayers()
	{
		return Start() + Run("click 850 350", "type Alice", "click 1100 750", "click 300 250", "type Bob", "click 1100 750", "click 1100 450", "click 1100 750", "click 1100 60", "wait 0.02");
	}

	// A shot of some power and its strike, then the named contacts and pots, and the rest until the next shot.
	static public string Shot(params string[] then)
	{
		// Holds the hit button for 20 frames, lets the stick travel, then reports it touching the
		// cue ball.
		string said = Run("hold 1150 680 20", "wait 0.5", "trigger manna(Clone) Cue Stick");
		return said + Run(then) + Run("wait 5");
	}

	static public GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static public Controller Controller
	{
		get { return Find("Main Camera").GetComponent<Controller>(); }
	}
}
