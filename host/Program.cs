using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays Unity's part: sets the screen and the data folders, registers the scenes, opens the main
/// menu and then plays the commands typed on stdin (see Commands) until quit or the input ends.
/// </summary>
public static class Program {

	public static void Main(string[] args) {
		bool portrait = Array.IndexOf(args, "--portrait") >= 0;
		int data = Array.IndexOf(args, "--data");
		Screen.SetResolution(portrait ? 768 : 1024, portrait ? 1024 : 768, false);
		Simulation.PersistentDataPath = data >= 0 ? args[data + 1] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".gamebook");
		Directory.CreateDirectory(Simulation.PersistentDataPath);
		Simulation.ResourcesPath = Scenes.resources();
		Simulation.EchoLog = false;
		Scenes.register();
		Application.LoadLevel("mainMenu");

		Commands commands = new Commands();
		Console.WriteLine(commands.run("wait 1"));
		string line;
		while (!commands.done && (line = Console.ReadLine()) != null)
			Console.WriteLine(commands.run(line));
	}
}
