// The start: does the engine's part and nothing more. It builds the boot scene as Unity's scene loader would —
// a GameObject holding RENNOTIA.Client.F88.F88ClientInitiator, whose serialized _coroutinePrefab points at the
// CoroutineRunner prefab (Assets/Resources/ScenePrefabs/Coroutines) — then runs the frame loop of the Unity
// stand-in until Application.Quit or the frame limit given on the command line.
//   dotnet run --project host -- [frames]      (frames: default 600, 60 frames a second of game time)
using System;
using System.Reflection;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
		// The scene names its scripts by type, as a scene file does.
		Type initiatorType = Type.GetType("RENNOTIA.Client.F88.F88ClientInitiator, Game", true);
		GameObject coroutinePrefab = Resources.Load<GameObject>("ScenePrefabs/Coroutines");
		GameObject boot = new GameObject("F88ClientInitiator");
		boot.SetActive(false);
		Component initiator = boot.AddComponent(initiatorType);
		initiatorType.GetField("_coroutinePrefab", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue(initiator, coroutinePrefab.GetComponent("CoroutineRunner"));
		boot.SetActive(true);
		int ran = UnityEngine.Engine.RunUntilQuit(frames);
		Console.WriteLine("host: ran {0} frames{1}", ran, Application.QuitRequested ? ", the game quit" : "");
		return 0;
	}
}
