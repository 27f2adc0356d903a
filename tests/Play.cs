using System;
using System.IO;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is one process-wide engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes and drives them with the example's own commands; keeps the log.
static class Play
{
	static StringWriter s_log;

	static Play()
	{
		Scenes.Register();
	}

	public static void Start(string scene)
	{
		s_log = new StringWriter();
		Console.SetOut(s_log);
		Host.Start(scene);
		Host.Frames(1);
	}

	// A command of the example: frames, wait, click, gui, key, touch, drag.
	public static void Run(string command)
	{
		Program.Run(command);
	}

	public static string Log
	{
		get { return s_log.ToString(); }
	}

	public static int Count(string logged)
	{
		return Log.Split(logged).Length - 1;
	}

	public static T Find<T>() where T : Object
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	public static PlayerScript Player
	{
		get { return Find<PlayerScript>(); }
	}

	public static string Screen
	{
		get { return NguiManager.Instance.AtualScreen.ScreenId; }
	}

	// Spawns a tile from its pool so that its obstacle stands the given distance ahead of the player.
	public static TileScript TileAhead(string pool, float obstacleDistance)
	{
		Vector3 at = new Vector3(0, 0, Player.transform.position.z + obstacleDistance - 20);
		return PoolManager.GetInstance().GetPool(pool).Spawn<TileScript>(at, Quaternion.identity);
	}
}
