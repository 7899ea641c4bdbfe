// The start program: plays the Unity player's part for the game's scripts. It registers a builder
// for each scene (Scenes), loads the first one, runs the frame loop in real time until
// Application.Quit or the end of input, and applies the typed actions (Commands) between frames.
// Arguments: [server address, default 127.0.0.1] [server port, default 7000].
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
	public const int DefaultPort = 7000;

	public static void Boot(string[] args)
	{
		Scenes.Register(args.Length > 0 ? args[0] : "127.0.0.1", args.Length > 1 ? int.Parse(args[1]) : DefaultPort);
		Engine.LoadScene(Scenes.First);
	}

	static void Main(string[] args)
	{
		Console.SetIn(new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false)));
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true });
		Boot(args);
		var input = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) input.Add(line);
			input.CompleteAdding();
		}) { IsBackground = true }.Start();

		while (!Engine.QuitRequested && !input.IsCompleted)
		{
			if (input.TryTake(out string action)) Commands.Apply(action);
			Engine.Frame();
			Thread.Sleep(15);
		}
		// The socket's threads would keep the process alive; quitting the player ends them all.
		Environment.Exit(0);
	}
}
