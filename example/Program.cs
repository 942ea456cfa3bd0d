// The host program: plays Unity's part for the game. Arguments: [WIDTH HEIGHT DPI] [offline].
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int[] screen = args.Where(a => a.All(char.IsDigit)).Select(int.Parse).ToArray();
		if (screen.Length == 3)
		{
			Screen.width = screen[0];
			Screen.height = screen[1];
			Screen.dpi = screen[2];
		}
		if (args.Contains("offline")) Application.internetReachability = NetworkReachability.NotReachable;
		Host.Start();
		string line;
		while (!Player.Quitting && (line = Console.ReadLine()) != null) Host.Run(line);
		Player.Shutdown();
	}
}
