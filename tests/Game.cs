using System;
using System.Collections.Generic;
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

	// Holds Play until the run starts, then waits for GO and the pause button.
	public void StartRun()
	{
		Run("press -1.5 -2.5");
		WaitUntil(() => Find("CountDown(Clone)") != null);
		Run("release");
		WaitUntil(() => Find("CountDown(Clone)") == null);
		Run("wait 0.3");
	}

	public void WaitUntil(Func<bool> done)
	{
		for (int frame = 0; !done(); frame++)
		{
			Assert.True(frame < 6000, "waited 100 s in vain");
			Run("wait 0.0167");
		}
	}

	// Holds the ball at the far left until its time is up and the save-me popup is on view.
	public void TimeUp()
	{
		StartRun();
		Run("press -3 0");
		WaitUntil(() => Find("SaveMePop(Clone)") != null);
		Run("release", "wait 0.3");
	}

	// The timer's digits, minutes then seconds, as its sprites show them.
	public string Timer()
	{
		List<GameObject> digits = Engine.Objects().FindAll(go => go.renderer != null && go.renderer.material.mainTexture.name == "numberstrip");
		digits.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
		return string.Concat(digits.ConvertAll(go => go.name));
	}

	public float Cutoff(string name)
	{
		return Find(name).renderer.material.GetFloat("_Cutoff");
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
