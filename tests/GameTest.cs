using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics and saved values, as in one game process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, with the example's scenes registered.
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset(typeof(GarageManager).Assembly);
		Scenes.Register();
	}

	protected static T Script<T>() where T : class
	{
		return Engine.Objects.Select(o => o.GetComponent<T>()).First(s => s != null);
	}

	protected static GameObject Object(string name)
	{
		return Engine.Find(name);
	}

	protected static bool Shown(string name)
	{
		return Object(name).activeInHierarchy;
	}

	protected static bool On(string name)
	{
		return Object(name).GetComponent<Button>().interactable;
	}

	protected static string Text(string name)
	{
		return Object(name).GetComponent<Text>().text;
	}

	// The numbered objects of that name (car0, car1 ...) now shown.
	protected static string[] ShownOf(string name)
	{
		return Engine.Objects.Where(o => o.name.Length == name.Length + 1 && o.name.StartsWith(name) && o.activeInHierarchy).Select(o => o.name).ToArray();
	}

	protected static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	protected static int Logged(string line)
	{
		return Engine.Log.Count(l => l == line);
	}

	protected static void Enter(string trigger, string other)
	{
		Engine.Trigger(Object(trigger), Object(other));
	}
}
