// The start: builds the scene, then runs the game's loop on commands read from standard input, one
// a line, and prints after each one a status line of what the screen shows.
using System;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: tap NAME | jump | hold jump N | mouse 1|2 | wait N | background on|off | exit | quit";

	public static int Main(string[] args)
	{
		Scene.Build();
		Engine.Run(5);
		Console.WriteLine(Scene.Status());

		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			if (w[0] == "quit")
				break;
			if (!Command(line))
				Console.WriteLine(Usage);
			Console.WriteLine(Scene.Status());
		}
		// What the last command set going (a save the settings ask for on the frame after a tap)
		// gets its frames before the start ends.
		if (!Engine.Quitting)
			Engine.Run(10);
		return 0;
	}

	/// <summary>Runs one command line (as typed); false if it is not one.</summary>
	public static bool Command(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return false;
		int n;
		switch (w[0])
		{
			case "tap":
				if (w.Length < 2)
					return false;
				string name = string.Join(" ", w, 1, w.Length - 1);
				// A screen that has just changed shows its buttons within a few frames.
				for (int i = 0; i < 10 && Scene.FindTappable(name) == null && !Engine.Quitting; i++)
					Engine.Step();
				if (!Scene.Tap(name))
					Console.WriteLine("(no " + name + " on screen)");
				Engine.Step();
				return true;
			case "jump":
				if (w.Length == 1)
				{
					Scene.Press("Jump");
					return true;
				}
				return false;
			case "hold":
				if (w.Length == 3 && w[1] == "jump" && int.TryParse(w[2], out n) && n > 0)
				{
					Scene.Press("Jump", n);
					return true;
				}
				return false;
			case "mouse":
				if (w.Length == 2 && (w[1] == "1" || w[1] == "2"))
				{
					Scene.Click(w[1][0] - '0');
					return true;
				}
				return false;
			case "wait":
				if (w.Length == 2 && int.TryParse(w[1], out n) && n >= 0)
				{
					for (int i = 0; i < n && !Engine.Quitting; i++)
						Engine.Step();
					return true;
				}
				return false;
			case "background":
				if (w.Length == 2 && (w[1] == "on" || w[1] == "off"))
				{
					Engine.Pause(w[1] == "on");
					return true;
				}
				return false;
			case "exit":
				// The device's back key: the "Exit" button.
				Scene.Press("Exit");
				return true;
		}
		return false;
	}
}
