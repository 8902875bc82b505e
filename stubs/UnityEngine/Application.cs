// Stand-in for the Unity engine's Application, Time, Screen and Debug.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get { Directory.CreateDirectory(Simulation.PersistentDataPath); return Simulation.PersistentDataPath; } }
		/// <summary>
		/// Records and prints the URL instead of opening it, unlike Unity.
		/// </summary>
		public static void OpenURL(string url)
		{
			Simulation.OpenedURLs.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}

		public static string loadedLevelName { get { return Simulation.loadedLevelName; } }
		public static void LoadLevel(string name) { Simulation.LoadLevel(Simulation.SceneIndex(name)); }
		/// <summary>
		/// Unity returns an AsyncOperation to poll; this stub returns nothing and only stores the
		/// index.
		/// </summary>
		public static void LoadLevelAsync(int index) { Simulation.asyncLevel = index; }
		public static void LoadLevelAsync(string name) { LoadLevelAsync(Simulation.SceneIndex(name)); }
	}

	public static class Time
	{
		public static float time { get { return (float)Simulation.time; } }
		public static float deltaTime { get { return Simulation.deltaTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Simulation.time - Simulation.levelLoadTime); } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Debug
	{
		static void Write(string line)
		{
			Simulation.Log.Add(line);
			if (Simulation.EchoLog) Console.WriteLine(line);
		}
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Simulation.Errors.Add("" + message); Write("Error: " + message); }
	}
}
