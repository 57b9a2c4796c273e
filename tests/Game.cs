using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the GameplayScene through the example's host from a first launch, keeping the game's log.
public sealed class Game : IDisposable
{
	public readonly StringWriter Log = new StringWriter();
	private readonly TextWriter mConsole = Console.Out;
	private Host mHost;

	public Game()
	{
		PlayerPrefs.DeleteAll();
		ExternalInterfaceHandler.Instance.mbStorePaid = false;
		Console.SetOut(Log);
		Relaunch();
	}

	public void Relaunch()
	{
		mHost = new Host();
	}

	public void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			mHost.Run(command);
		}
	}

	// Holds Play until the run starts, then waits for GO.
	public void StartRun()
	{
		Run("press -1.5 -2.5", "wait 1", "release", "wait 3");
	}

	public GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public string Texture(string name)
	{
		return Find(name).renderer.material.mainTexture.name;
	}

	public string Text(string name)
	{
		return Find(name).GetComponent<GUIText>().text;
	}

	public void Dispose()
	{
		Console.SetOut(mConsole);
	}
}
