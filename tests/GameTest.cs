/*
 * Base for the tests: each one loads a scene with Engine.Start and feeds typed lines to
 * Program.Execute, with helpers that look objects up by name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes with typed lines, as the start does, from clean prefs.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter log = new StringWriter();

	static GameTest() { Scenes.Register(); }

	protected GameTest()
	{
		// PlayerPrefs is one static in-memory store shared by every test, so each test starts from
		// an empty one.
		PlayerPrefs.DeleteAll();
		// Console output, where Debug.Log writes, is captured for Log.
		Console.SetOut(log);
	}

	protected string Log { get { return log.ToString(); } }

	protected static void Load(string scene, params string[] lines)
	{
		Engine.Start(scene);
		Run(lines);
	}

	protected static void Run(params string[] lines) { foreach (string line in lines) Program.Execute(line); }

	protected static GameObject Find(string name) { return Engine.Named(name); }

	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Get<Text>(name).text; }

	/// <summary>
	/// Checks for a missing object first.
	/// </summary>
	protected static bool Shown(string name) { return Find(name) && Find(name).activeInHierarchy; }

	protected static int Money { get { return PlayerPrefs.GetInt(Constants.MONEY_PREF); } }

	protected static CarStuffs Car { get { return GameObject.FindGameObjectWithTag(Constants.PLAYER_TAG).GetComponent<CarStuffs>(); } }
}
