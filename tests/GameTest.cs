using System;
using System.IO;
using I2.Loc;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host at a scene, with the output kept for the test to read.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest(string scene = "menu")
	{
		Player.Output = Log;
		GameLogic.ShowHint = true;
		GameLogic.isHintPlaying = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Host.Start(scene);
		if (LocalizationManager.GetAllLanguages().Count > 0) LocalizationManager.CurrentLanguage = "English";
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	protected static GameObject Obj(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	int _read;

	/// <summary>What was printed since the last call; Log keeps it all.</summary>
	protected string Printed()
	{
		string s = Log.ToString().Substring(_read);
		_read += s.Length;
		return s;
	}

	public virtual void Dispose()
	{
		Player.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 96;
		Player.Output = Console.Out;
	}
}
