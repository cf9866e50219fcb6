using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine, the plugins and the game keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example as a new run of the program would, and plays its commands.</summary>
static class Play
{
	public static void Start(params string[] args)
	{
		Reset();
		Program.Start(args);
	}

	/// <summary>A new run: every static back to its first value.</summary>
	public static unsafe void Reset()
	{
		foreach (Type type in new[] { typeof(Program), typeof(Compass), typeof(iTween), typeof(GameObject) }.SelectMany(t => t.Assembly.GetTypes()))
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				field.SetValue(null, null);
			// Invoke does not run an initializer twice; a call through its pointer does.
			if (type.TypeInitializer != null)
				((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	/// <summary>Through the three checkpoints and the finish.</summary>
	public static void DriveToFinish()
	{
		for (int i = 0; i < 3; i++)
			Run("enter checkpoint(Clone) Truck/Truck", "frame");
		Run("enter meta(Clone) Truck/Truck", "frame");
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static int Count(string line)
	{
		return Host.Log.Count(l => l == line);
	}

	public static bool Drawn(string prefix)
	{
		return Host.Draws.Any(d => d.StartsWith(prefix));
	}
}
