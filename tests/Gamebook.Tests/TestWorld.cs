using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a world as the host does: fresh engine state, a temp data folder (or the given one, as a new start on the
// same saved data), the repo's Resources and the host's scenes.
public static class TestWorld {
	public static Commands commands;

	public static void start(string scene, string data = null) {
		Simulation.Reset();
		data = data ?? Path.Combine(Path.GetTempPath(), "gamebook-test-" + Path.GetRandomFileName());
		Directory.CreateDirectory(data);
		Simulation.PersistentDataPath = data;
		Simulation.ResourcesPath = Scenes.resources();
		Scenes.register();
		Application.LoadLevel(scene);
		Simulation.Run(1f);
		commands = new Commands();
	}

	// One typed command through the host's own command loop; returns its output.
	public static string run(string command) {
		return commands.run(command);
	}
}
