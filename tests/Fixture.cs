// Shared helper of the tests: a fresh scene built by the start's own scene code (example/Scene.cs)
// in a fresh save folder, frames, taps by name and the status line.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the game's state are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	/// <summary>The save folder of the current scene (Application.persistentDataPath).</summary>
	public static string Dir { get; private set; }

	/// <summary>
	/// A launch in a new empty save folder: the start's scene (which puts the game's statics back to
	/// their launch values and resets the engine), then frames frames.
	/// </summary>
	public static GameManager Fresh(int frames = 5)
	{
		string old = Dir;
		Dir = Path.Combine(Path.GetTempPath(), "gametests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		GameManager gm = Relaunch(frames);
		// The last test's folder goes once nothing of its scene is left to write there.
		if (old != null)
		{
			try { Directory.Delete(old, true); } catch (Exception) { }
		}
		return gm;
	}

	/// <summary>A new launch on the current save folder (what is saved there is loaded).</summary>
	public static GameManager Relaunch(int frames = 5)
	{
		Application.persistentDataPath = Dir;
		Environment.SetEnvironmentVariable("GAME_SEED", "7");
		GameManager gm = Scene.Build();
		Engine.Run(frames);
		return gm;
	}

	public static void Run(int frames)
	{
		Engine.Run(frames);
	}

	/// <summary>
	/// A finger on the object named name that is on screen, as the start's "tap" does: waits up to
	/// ten frames for it to show, taps it, then runs one frame. Fails when it never shows.
	/// </summary>
	public static void Tap(string name)
	{
		for (int i = 0; i < 10 && Scene.FindTappable(name) == null; i++)
			Engine.Step();
		Assert.True(Scene.Tap(name), "no " + name + " on screen: " + Status);
		Engine.Step();
	}

	/// <summary>Whether the object named name is on screen now.</summary>
	public static bool Shown(string name)
	{
		return Scene.FindTappable(name) != null;
	}

	/// <summary>Holds the jump button for frames frames, then lets it go.</summary>
	public static void Jump(int frames = 1)
	{
		Input.SetButton("Jump", true);
		Engine.Run(frames);
		Input.SetButton("Jump", false);
	}

	/// <summary>
	/// From the ready screen: the first jump starts play; runs through the level label (if any)
	/// to the play screen. With no second jump the hero stays a beginner: the script spawns
	/// nothing and a fall freezes it in the tutorial, so the play screen stays.
	/// </summary>
	public static void Play()
	{
		Jump();
		RunUntil(() => Screen == "LevelScreen", 10);
		Assert.True(RunUntil(() => Screen == "PlayingScreen", 300), Status);
	}

	/// <summary>Start_Btn on the main menu, then Play.</summary>
	public static void StartRun()
	{
		Tap("Start_Btn");
		Assert.Equal("ReadyScreen", Screen);
		Play();
	}

	/// <summary>Runs frames until cond holds (at most max); true if it did.</summary>
	public static bool RunUntil(Func<bool> cond, int max)
	{
		for (int i = 0; i < max && !cond(); i++)
			Engine.Step();
		return cond();
	}

	public static string Screen => GameManager.CurrentScreen;

	public static string Status => Scene.Status();

	/// <summary>A GameManager field, public or not.</summary>
	public static T Field<T>(string name)
	{
		return Scene.Field<T>(name);
	}
}
