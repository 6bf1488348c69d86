// Runs the game as the example does, with saves in a folder of the test's own, and reads back what
// it printed, saved and shows. The engine's state is shared, so tests don't run in parallel.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Environment.SetEnvironmentVariable("CHECK_URI", null);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
	}

	// Starts the game at the scene, then runs the commands; returns what they printed.
	protected string Play(string scene, params string[] commands)
	{
		var from = output.ToString().Length;
		Program.Start(scene);
		Do(commands);
		return output.ToString().Substring(from);
	}

	// The menu, after its first frame.
	protected string Menu(params string[] commands) => Play("Scene1", new[] { "wait 0.1" }.Concat(commands).ToArray());

	// The menu writes the saves, then the battle starts and waits out its start delay.
	protected string Battle(params string[] commands) =>
		Play("Scene1", new[] { "wait 0.1", "load Level1", "wait 1.6" }.Concat(commands).ToArray());

	protected string Do(params string[] commands)
	{
		var from = output.ToString().Length;
		foreach (var command in commands) Program.Run(command);
		return output.ToString().Substring(from);
	}

	protected static GameObject Obj(string name) => Program.Find(name);
	protected static T Script<T>(string name) => Obj(name).GetComponent<T>();
	protected static string Text(string name) => Script<Text>(name).text;
	protected static bool Active(string name) => Obj(name) != null && Obj(name).activeInHierarchy;
	protected static Vector3 Pos(string name) => Obj(name).transform.position;
	protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);
	protected static int Lines(string text, string line) => text.Split('\n').Count(l => l.Trim() == line);

	// An instance of a prefab, as a script would make it.
	protected static GameObject Spawn(GameObject prefab, float x = 0, float y = 0) =>
		UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

	protected string Save(string file) => File.ReadAllText(Path.Combine(dir, file));

	protected void Write(string file, string text)
	{
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, file), text);
	}
}
