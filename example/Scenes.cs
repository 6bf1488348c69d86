/*
 * The game's scenes, built in code as the Unity editor would have saved them: the objects that the
 * scripts expect, with the tags and names they test, and their public fields wired as a scene
 * wires them. A script's unset object fields get plain objects named after the field (each with a
 * label); only what scripts share is wired by hand. Prefabs stay out of the running scene until
 * they are instantiated. The names to tap and touch are listed in README.md.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	const int groundLayer = 8;

	public static void Add()
	{
		Engine.AddScene("Load", Load);
		Engine.AddScene("Scene1", () => { }); // the menu comes with the scenes of the game's jobs
	}

	static void Load()
	{
		Make<loadscreen>(Obj("maincamera", "MainCamera"));
		Make<logoscript>(Obj("logo"), l => l.ckeck = true, hidden: "sou");
	}

	static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z = 0)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Solid(GameObject go, bool trigger = false, float width = 1)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.isTrigger = trigger;
		box.size = new Vector2(width, 1);
		return go;
	}

	static GameObject Body(GameObject go)
	{
		go.AddComponent<Rigidbody2D>();
		return go;
	}

	// A projectile prefab: a body with a solid collider, a tag and its script.
	static GameObject Shot<T>(string name, string tag, Action<T> wire = null) where T : MonoBehaviour, new()
	{
		var shot = Solid(Body(Engine.Prefab(name)));
		shot.tag = tag;
		shot.AddComponent<Animator>();
		Make(shot, wire);
		return shot;
	}

	// Debris without sound: splashes, blood, coins.
	static GameObject Drops(string name) => Make<afterfireballnotsound>(Body(Engine.Prefab(name))).gameObject;

	// Adds the script (and an AudioSource), wires it, then fills its unset fields: objects named
	// prefix + field (inactive where the field's name matches hidden), transforms, clips.
	static T Make<T>(GameObject go, Action<T> wire = null, string prefix = "", string hidden = "^$") where T : MonoBehaviour, new()
	{
		if (go.GetComponent<AudioSource>() == null) go.AddComponent<AudioSource>();
		var script = go.AddComponent<T>();
		wire?.Invoke(script);
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
		{
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
			if (f.FieldType != typeof(GameObject) && f.FieldType != typeof(Transform)) continue;
			var filled = Obj(prefix + f.Name, active: !Regex.IsMatch(f.Name, hidden));
			filled.AddComponent<Text>();
			f.SetValue(script, f.FieldType == typeof(Transform) ? filled.transform : filled);
		}
		return script;
	}

	static T Field<T>(object script, string name) => (T)script.GetType().GetField(name).GetValue(script);

	// Shares fields between scripts: "to=from" or a name that both use.
	static void Wire(object target, object source, string map)
	{
		foreach (var names in map.Split(' ').Select(pair => pair.Split('=')))
			target.GetType().GetField(names[0]).SetValue(target, Field<object>(source, names[^1]));
	}
}
