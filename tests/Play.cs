using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's own levels with its typed lines, and reads what they left.</summary>
static class Play
{
	static Play() { Console.SetError(TextWriter.Null); }

	public static void Level(string name) { Game.Load(name); }
	public static string Run(string line) { return Game.Run(line); }
	/// <summary>Holds a key for a frame, then lets it go.</summary>
	public static void Press(string key) { Run("1 " + key); Run("1"); }
	public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }
	public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	public static Vector3 At(string name) { return Find(name).transform.position; }
	public static void Put(string name, float x, float z) { Find(name).transform.position = new Vector3(x, 1, z); }
	public static int Count(string name) { return Engine.objects.FindAll(o => o.name == name).Count; }
	public static bool Heard(string clip) { return Engine.heard.Contains(clip); }
	/// <summary>A label, box, button or texture of the last frame, by its text or its texture's name.</summary>
	public static bool Drawn(string what) { return Engine.drawn.Exists(c => c.text == what || c.ToString().Contains("[" + what + "]")); }
	public static bool Grey(string text) { return Engine.drawn.Exists(c => c.text == text && c.color.r < 1); }
}
