// The host program: it plays the engine's part. It registers the scenes (Scenes.cs), runs frames
// and turns typed commands into touches, then prints the scene's name, its active buttons and its texts.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel(0);
		Frames(4);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.quit; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>The buttons of the managers that are enabled.</summary>
	public static SpriteButton[] Buttons() => Engine.Live<ManagerButton>().Where(manager => manager.enabled)
		.SelectMany(manager => manager.buttons).Where(button => button && button.enabled).ToArray();

	/// <summary>tap NAME, tap X Y, back, wait S, pick N; then two frames, so answers and loads settle.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		SpriteButton button = Buttons().LastOrDefault(b => words.Length == 2 && b.actionName == words[1]);
		switch (words.FirstOrDefault())
		{
			case "tap" when words.Length == 3:
				Tap(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
				break;
			case "tap" when button:
				Tap(Global.ConvertPosToScreen(button.GetComponent<Renderer>().bounds.center));
				break;
			case "back":
				Input.key = KeyCode.Escape;
				Engine.Frame();
				Input.key = KeyCode.None;
				break;
			case "wait":
				Frames((int)(float.Parse(words[1]) * Application.targetFrameRate));
				break;
			case "pick":
				AndroidActivity.currentActivity.Pick(int.Parse(words[1]));
				break;
			default:
				Console.WriteLine("commands: tap NAME (an active button), tap X Y, back, wait S, pick N");
				break;
		}
		Frames(2);
	}

	static void Tap(Vector2 position)
	{
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Input.touches = new[] { new Touch { position = position, phase = phase } };
			Engine.Frame();
		}
		Input.touches = new Touch[0];
	}

	public static string Show() => "scene " + Application.loadedLevelName
		+ "\nbuttons: " + string.Join(" ", Buttons().Select(b => b.actionName + ":" + b.GetComponent<SpriteRenderer>().sprite.name))
		+ "\ntexts: " + string.Join(" | ", Engine.Live<TextMesh>().Select(text => text.text));

	static void Main()
	{
		Start();
		Console.WriteLine(Show());
		for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
		{
			try
			{
				Run(line);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("a number is missing: " + line);
			}
			Console.WriteLine(Show());
		}
	}
}
