using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the host for each test; what the activity prints is kept.</summary>
public abstract class Play
{
	protected readonly StringWriter printed = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Config.isLoginStatus = false;
		Config.countGameOver = 0;
		System.Globalization.CultureInfo.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
		Language.setLanguage(0);
		AndroidActivity.currentActivity = new AndroidActivity();
		UnityEngine.Random.InitState(1);
		Console.SetOut(printed);
		Host.Start();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Run(line);
		}
	}

	protected static string[] Buttons => Host.Buttons().Select(button => button.actionName).ToArray();
	protected static string[] Texts => Engine.Live<TextMesh>().Select(text => text.text).ToArray();
	protected static string Scene => Application.loadedLevelName;
}
