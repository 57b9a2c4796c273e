// The host: plays Unity's part. It loads the GameplayScene and runs frames, 60 a second of game
// time, from typed commands; the game's log goes to standard output.
using System;
using System.Globalization;
using UnityEngine;

public class Host
{
	public const string Help = "commands: press X Y, release, tap X Y, back, wait SECONDS, show";

	public Host()
	{
		Input.mouseButton = false;
		Input.escapeKey = false;
		Engine.RegisterScene("GameplayScene", GameplayScene.Build);
		Engine.LoadScene("GameplayScene");
		Engine.Frame();
	}

	public void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? string.Empty : words[0])
		{
			case "press":
				Input.mousePosition = Camera.mainCamera.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), 0f));
				Input.mouseButton = true;
				Engine.Frame();
				break;
			case "release":
				Input.mouseButton = false;
				Engine.Frame();
				break;
			case "tap":
				Run("press " + words[1] + " " + words[2]);
				Run("release");
				break;
			case "back":
				Input.escapeKey = true;
				Engine.Frame();
				Input.escapeKey = false;
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / Engine.FrameTime); i > 0; i--)
				{
					Engine.Frame();
				}
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine(Host.Help);
				break;
		}
	}

	// What a screen would show: each active object with a renderer or a text, and the popup on view.
	static void Show()
	{
		foreach (GameObject go in Engine.Objects())
		{
			GUIText text = go.GetComponent<GUIText>();
			if (go.GetComponent<GUIItemsManager>() != null)
			{
				Console.WriteLine("  screen " + go.name);
			}
			else if (go.renderer != null)
			{
				Console.WriteLine("  " + go.name + " " + go.transform.position + " " + go.renderer.material);
			}
			else if (text != null)
			{
				Console.WriteLine("  " + go.name + " " + go.transform.position + " text \"" + text.text + "\" " + text.material);
			}
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}

public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		Console.WriteLine(Host.Help);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			host.Run(line);
		}
	}
}
