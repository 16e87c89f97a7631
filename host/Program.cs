// The start: does the Unity player's part. Boots a first scene, runs frames, and takes typed commands.
using System;
using UnityEngine;

public static class Program
{
	public const string FirstScene = "Main_Loading";

	public static int Main(string[] args)
	{
		SceneTable.RegisterAll();
		string scene = args.Length > 0 ? args[0] : FirstScene;
		Console.WriteLine("[host] booting " + scene + "; commands: click METHOD[#N] [ARG], submit TEXT, wait SECONDS, axis H V, key NAME, gui CAPTION, mouse X Y|up, rpc METHOD[#N] [ARG...], player NAME [ROOM [VERSION]], spawn NAME PREFAB X Y Z, stick H V, drag X Y SECONDS, prefs [KEY [VALUE]], show, quit");
		Engine.Boot(scene);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (!Commands.Run(line)) break;
		}
		return 0;
	}
}
