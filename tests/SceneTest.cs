using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no PlayerPrefs and reads what the game prints.</summary>
public abstract class SceneTest
{
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
	}

	/// <summary>Runs the example's commands.</summary>
	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run(line);
	}

	protected static GameObject Obj(string name) => Commands.Named(name);

	protected static bool Active(string name) => Obj(name).activeSelf;

	protected static string Shown(string name) => Obj(name).GetComponent<Text>().text;
}
