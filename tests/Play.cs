using System;
using System.IO;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is one process-wide engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes as the example does, and keeps what the game logged.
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

	public static string Log
	{
		get { return s_log.ToString(); }
	}

	public static T Find<T>() where T : Object
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}
}
