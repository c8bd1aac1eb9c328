// The host's part, played by a console: Unity itself can't be had here (see README.md).
//     dotnet run --project example -- [FirstScene] [gamepad] < commands.txt
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Commands.Start(args.FirstOrDefault(a => a != "gamepad") ?? "MainMenuScene", args.Contains("gamepad"));
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			try {
				Commands.Run(line);
			}
			catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}
