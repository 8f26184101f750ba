/*
 * Registers the scene builders, starts at the init scene and then runs one command per input line
 * until input ends. Commands drive the engine (time, keys, messages, activation, triggers,
 * visibility) or print state. Each command, failed ones included, ends with PrintChanges.
 * PrintChanges compares a text line per active object with the shown dictionary and prints only
 * removed (-) and new or changed (+) objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: plays the game's scenes from init at 50 frames a second and takes the
/// player's input as typed lines, printing what changed after each.
/// </summary>
public static class Program
{
	static Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();

	public static void Main()
	{
		Scenes.Register();
		Engine.Start(Constants.INIT_SCENE);
		// With shown still empty, every active init object prints as new.
		PrintChanges();
		string line;
		while ((line = Console.ReadLine()) != null) Execute(line);
	}

	public static void Execute(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		Console.WriteLine("> " + line);
		try {
			switch (w[0]) {
			// wait 1 plays 50 frames of 0.02 s, while wait 0.005 rounds to no frame at all.
			case "wait": Engine.Play(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "key": Engine.Press(Enum.Parse<KeyCode>(w[1])); break;
			// Trailing words are rejoined and typed by Value; with none, null is sent and the
			// engine picks a parameterless method.
			case "send": Named(w[1]).SendMessage(w[2], w.Length > 3 ? Value(string.Join(" ", w.Skip(3))) : null); break;
			case "active": Named(w[1]).SetActive(bool.Parse(w[2])); break;
			case "enter":
			// Uses the MeshCollider of the first active player-tagged object; with none, the error
			// is caught below.
			case "exit": Engine.Trigger(Named(w[1]), GameObject.FindGameObjectWithTag(Constants.PLAYER_TAG).GetComponent<MeshCollider>(), w[0] == "enter"); break;
			case "seen": Engine.SetVisible(Named(w[1]), bool.Parse(w[2])); break;
			case "show":
				Console.WriteLine("scene " + Application.loadedLevelName);
				foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy)) Console.WriteLine("  " + Describe(o));
				break;
			case "prefs": foreach (var pref in PlayerPrefs.All.OrderBy(p => p.Key)) Console.WriteLine("  " + pref.Key + " = " + pref.Value); break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		} catch (Exception e) {
			// Missing words, bad numbers or key names and unknown objects land here; the change
			// report still follows.
			Console.WriteLine("cannot do that: " + e.Message);
		}
		PrintChanges();
	}

	static GameObject Named(string name)
	{
		GameObject go = Engine.Named(name);
		if (!go) throw new ArgumentException("no object " + name);
		return go;
	}

	static object Value(string text)
	{
		// The order matters: 3 gives int 3, 3.5 gives float 3.5, True gives bool true, and
		// anything else stays the text.
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		if (bool.TryParse(text, out bool b)) return b;
		return text;
	}

	static string Describe(GameObject o)
	{
		string s = o.name + " " + o.transform.position;
		if (o.transform.localEulerAngles != Vector3.zero) s += " turned " + o.transform.localEulerAngles;
		Text text = o.GetComponent<Text>();
		if (text) s += " \"" + text.text + "\" " + text.color;
		Image image = o.GetComponent<Image>();
		if (image) s += " " + image.color;
		Renderer renderer = o.GetComponent<Renderer>();
		if (renderer && renderer.material) s += " " + renderer.material.name + " " + renderer.material.GetColor("_Color");
		Toggle toggle = o.GetComponent<Toggle>();
		if (toggle) s += toggle.isOn ? " on" : " off";
		AudioSource audio = o.GetComponent<AudioSource>();
		if (audio && audio.isPlaying) s += " plays " + audio.clip.name;
		return s;
	}

	static void PrintChanges()
	{
		Dictionary<GameObject, string> now = Engine.Objects.Where(o => o.activeInHierarchy).ToDictionary(o => o, Describe);
		foreach (var gone in shown.Keys.Where(o => !now.ContainsKey(o))) Console.WriteLine("  - " + gone.name);
		// New objects and ones whose description differs from the last print show with +.
		foreach (var item in now.Where(item => !shown.TryGetValue(item.Key, out string before) || before != item.Value)) Console.WriteLine("  + " + item.Value);
		shown = now;
	}
}
