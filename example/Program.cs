/*
 * The engine's part, on the stand-in of stubs/: loads the scenes that Scenes.cs builds, starting
 * at the load screen or at the scene named on the command line, runs frames and passes on the
 * player's typed commands, one a line, until the input ends or the game quits. README.md lists
 * the commands.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Monetization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Load");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start(string scene)
	{
		Engine.Reset();
		Scenes.Add();
		SceneManager.LoadScene(scene);
	}

	public static void Run(string line)
	{
		var w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "wait": Engine.Run(double.Parse(w[1], CultureInfo.InvariantCulture)); return;
			case "load": SceneManager.LoadScene(w[1]); return;
			case "ad": Monetization.nextResult = Enum.Parse<ShowResult>(w[1], true); return;
			case "show": Show(w.Length > 1 ? w[1] : null); return;
			case "quit": Application.Quit(); return;
		}
		var go = w.Length > 1 ? Find(w[1], true) : null;
		var other = w.Length > 2 ? Find(w[2], true) : null;
		if (go == null || (w[0] == "touch" || w[0] == "leave") && other == null)
		{
			Console.WriteLine("no active object: " + line.Trim());
			return;
		}
		switch (w[0])
		{
			case "down": Engine.Send(go, "OnPointerDown", new PointerEventData()); break;
			case "up": Engine.Send(go, "OnPointerUp", new PointerEventData()); break;
			case "tap":
				Engine.Send(go, "OnPointerDown", new PointerEventData());
				Engine.Run(0.1);
				Engine.Send(go, "OnPointerUp", new PointerEventData());
				break;
			case "touch": Engine.Touch(go, other, true); break;
			case "leave": Engine.Touch(go, other, false); break;
			case "toggle": go.GetComponent<Toggle>().isOn = !go.GetComponent<Toggle>().isOn; break;
			case "type":
				var field = go.GetComponent<InputField>();
				field.text = w.Length > 2 ? w[2] : "";
				field.onEndEdit.Invoke(field.text);
				break;
			case "choose": go.GetComponent<Dropdown>().value = int.Parse(w[2]); break;
			default: Console.WriteLine("unknown command: " + w[0]); return;
		}
		Engine.Frame();
	}

	// The first object of that name, an active one where there is one.
	public static GameObject Find(string name, bool activeOnly = false) =>
		Engine.Objects.Where(o => o.name == name && (o.activeInHierarchy || !activeOnly)).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

	static void Show(string name)
	{
		var shown = name == null ? Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null).ToArray() : new[] { Find(name) };
		if (shown.Length == 1 && shown[0] == null)
		{
			Console.WriteLine("no object: " + name);
			return;
		}
		foreach (var go in shown)
		{
			var text = go.GetComponent<Text>();
			Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active " : "inactive ") + go.transform.position
				+ (text != null ? " \"" + text.text + "\"" : ""));
		}
	}
}
