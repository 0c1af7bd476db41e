using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>Drives the player as a user does: a fresh start of the program, then typed commands.</summary>
public static class Play
{
	static readonly Dictionary<FieldInfo, object> initial = Snapshot();

	// The game's static fields as the program starts, so each test begins as a new run.
	static Dictionary<FieldInfo, object> Snapshot()
	{
		var values = new Dictionary<FieldInfo, object>();
		foreach (var t in typeof(GameManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) values[f] = Copy(f.GetValue(null));
		}
		return values;
	}

	static object Copy(object v) => v is Array a ? a.Clone() : v;

	/// <summary>Starts the program afresh at the menu, with no saved progress unless it is kept.</summary>
	public static void Start(Action savedProgress = null, bool keepProgress = false)
	{
		foreach (var pair in initial) pair.Key.SetValue(null, Copy(pair.Value));
		Host.Reset();
		PlayerPrefs.FilePath = null;
		if (!keepProgress) PlayerPrefs.DeleteAll();
		savedProgress?.Invoke();
		Commands.Start();
	}

	/// <summary>Runs command lines through the player and returns what it printed.</summary>
	public static string Do(params string[] lines)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try { foreach (var line in lines) Commands.Run(line, output); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static GameObject Find(string name) => Host.Lookup(name, true);
	public static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;
	public static bool Shown(string name) => Find(name)?.activeInHierarchy == true;

	/// <summary>From the menu through the level selection and the ship selection into the game.</summary>
	public static void IntoLevel(int level, int ship = 1)
	{
		if (level > 1) PlayerPrefs.SetInt(StaticVariables.prefs_Lvls, level);
		if (ship > 1) PlayerPrefs.SetString(ShipSelectionManager.Totalshipsunlocked, "1111111111");
		Do("click MenuManager LvlSel_Come", "wait 1", "click LevelSelectionManager SelectLevel " + level, "wait 3.5");
		for (int i = 1; i < ship; i++) Do("click ShipSelectionManager NextTruck");
		Do("click ShipSelectionManager Checkpurchase", "wait 3.5");
		Assert.Equal("AllLevels", Host.LoadedScene);
	}
}
