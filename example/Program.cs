/*
 * Runs the game without the engine. Start hands Scenes.Build to Player and loads main_menu, then
 * Main passes each console line to Run until Player.quit is set or input ends. Run turns a command
 * into input fields on Player and runs frames through Frames, which clears those fields
 * afterwards, so each input lasts only for its own command.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: plays Unity's part for the game. It loads main_menu, then reads one command a line.
static public class Program
{
	static public void Main()
	{
		Start();
		string line;
		// Only index, format and argument errors are caught, so a short or malformed line prints
		// one message and reading goes on; any other exception leaves Main.
		while (!Player.quit && (line = Console.ReadLine()) != null)
			try
			{
				Run(line);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
			}
	}

	static public void Start()
	{
		Player.build = Scenes.Build;
		Player.quit = false;
		Player.Load("main_menu");
	}

	static public void Run(string line)
	{
		string[] w = line.Trim().Split(' ');
		// rest is everything after the second word, so a name with spaces stays whole: for
		// "trigger manna(Clone) Cue Stick", 7+12+2 characters are skipped and "Cue Stick" is left.
		string rest = w.Length > 2 ? line.Trim().Substring(w[0].Length + w[1].Length + 2) : "";
		switch (w[0])
		{
		case "click":
			Player.tap = At(w[1], w[2]);
			Frames(1);
			break;
		case "hold":
			Player.press = At(w[1], w[2]);
			// Frames clears the press after the held frames, and one more frame then runs with no
			// press, which acts as the release.
			Frames(int.Parse(w[3]));
			Player.press = null;
			Frames(1);
			break;
		case "type":
			Player.typed = line.Trim().Substring(4).Trim();
			Frames(1);
			break;
		case "touch":
			Touch touch = new Touch();
			touch.phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true);
			touch.position = At(w[2], w[3]);
			touch.deltaPosition = At(w[4], w[5]);
			Player.touches = new Touch[] { touch };
			if (touch.phase != TouchPhase.Ended)
				Player.press = new Vector2(touch.position.x, Screen.height - touch.position.y);
			Frames(1);
			break;
		case "wait":
			// Seconds become whole frames: with a step of 0.02, "wait 0.5" runs 25 frames.
			Frames((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Player.step));
			break;
		case "collide":
		case "trigger":
			GameObject a = Find(w[1]);
			GameObject b = Find(rest);
			// Find has already printed the missing name, and the command then runs no frame.
			if (a == null || b == null)
				return;
			if (w[0] == "collide")
			{
				Player.Send(a, "OnCollisionEnter", Contact(b));
				Player.Send(b, "OnCollisionEnter", Contact(a));
			}
			else
			{
				Player.Send(a, "OnTriggerEnter", b.GetComponent<Collider>());
				Player.Send(b, "OnTriggerEnter", a.GetComponent<Collider>());
			}
			Frames(1);
			break;
		case "show":
			Player.Show();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Player.quit; i++)
			Player.Frame();
		Player.tap = null;
		Player.press = null;
		Player.typed = null;
		Player.touches = new Touch[0];
	}

	static Vector2 At(string x, string y)
	{
		return new Vector2(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture));
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
			Console.WriteLine("no object " + name);
		return g;
	}

	static Collision Contact(GameObject other)
	{
		Collision c = new Collision();
		c.gameObject = other;
		return c;
	}
}
