// Starts the game in place of the engine: registers the scene builders, loads scene 1, then runs the
// commands read from standard input, one a line, until the input ends. README.md lists them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Log lines from the game reach standard output because Output is set before any scene loads.
	/// A failing line is reported on standard error as the line, a colon and the message, and the
	/// loop goes on to the next line.
	/// </summary>
	public static void Main()
	{
		Engine.Output = Console.Out;
		Scenes.Register();
		Load(1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
			{
				continue;
			}
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				// Exceptions thrown inside a method called by press arrive wrapped by reflection,
				// so the inner message is the one shown.
				Console.Error.WriteLine(line + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
	}

	static void Run(string[] words)
	{
		// The words between the command and the last word form a prefs key: "set number_of_laps 3"
		// gives "number_of_laps", and "set a b 5" gives "a b".
		string key = string.Join(" ", words.Skip(1).Take(words.Length - 2));
		switch (words[0])
		{
		case "wait":
			Engine.Run(Number(words[1]));
			break;
		case "press":
			string[] target = words[1].Split('.');
			// This takes the first script whose class name matches, searching objects in the order
			// they were made.
			MonoBehaviour script = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == target[0]);
			if (script == null)
			{
				throw new ArgumentException("no live script " + target[0]);
			}
			MethodInfo method = script.GetType().GetMethod(target[1]);
			if (method == null)
			{
				throw new ArgumentException("no public method " + words[1]);
			}
			// An optional third word is parsed as a single int argument; without it the method is
			// called with no arguments.
			method.Invoke(script, words.Length > 2 ? new object[] { int.Parse(words[2]) } : null);
			break;
		case "gui":
			Engine.Click(Number(words[1]), Number(words[2]));
			break;
		case "key":
			// Key names are matched ignoring case, so "key down space" works.
			KeyCode code = Enum.Parse<KeyCode>(words[2], true);
			if (words[1] == "down")
			{
				Engine.KeyDown(code);
			}
			else
			{
				Engine.KeyUp(code);
			}
			break;
		case "enter":
			Engine.Trigger(Object(words[1]), Object(words[2]));
			break;
		case "set":
			PlayerPrefs.SetInt(key, int.Parse(words[words.Length - 1]));
			break;
		case "setf":
			PlayerPrefs.SetFloat(key, Number(words[words.Length - 1]));
			break;
		case "prefs":
			foreach (var pref in Engine.Prefs)
			{
				Console.WriteLine(pref.Key + "=" + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
			}
			break;
		case "show":
			// With no second word every object is listed; otherwise only names starting with that
			// word.
			foreach (GameObject shown in Engine.Objects.Where(o => words.Length < 2 || o.name.StartsWith(words[1])))
			{
				Console.WriteLine(Describe(shown));
			}
			break;
		case "load":
			Load(int.Parse(words[1]));
			break;
		default:
			throw new ArgumentException("unknown command");
		}
	}

	// As the engine does, the scene's scripts start in a frame before any input reaches them.
	public static void Load(int buildIndex)
	{
		Engine.LoadScene(buildIndex);
		Engine.Frame();
	}

	static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same under any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject Object(string name)
	{
		// A missing name throws here, so it shows up as that input line's error instead of a null
		// later on.
		GameObject found = Engine.Find(name);
		if (found == null)
		{
			throw new ArgumentException("no object " + name);
		}
		return found;
	}

	static string Describe(GameObject shown)
	{
		string text = shown.name + (shown.activeInHierarchy ? " active" : " inactive");
		Text label = shown.GetComponent<Text>();
		TextMesh mesh = shown.GetComponent<TextMesh>();
		Button button = shown.GetComponent<Button>();
		Image image = shown.GetComponent<Image>();
		Renderer renderer = shown.GetComponent<Renderer>();
		if (label != null || mesh != null)
		{
			// When an object has both a Text and a TextMesh, the Text's string is the one shown.
			text += " text=\"" + (label != null ? label.text : mesh.text) + "\"";
		}
		if (button != null)
		{
			text += " interactable=" + button.interactable;
		}
		if (image != null)
		{
			text += " color=" + image.color + " sprite=" + (image.sprite == null ? "none" : image.sprite.name);
		}
		if (renderer != null && renderer.sharedMaterial != null)
		{
			Material material = renderer.sharedMaterial;
			text += " texture=" + (material.mainTexture == null ? "none" : material.mainTexture.name) + " offset=" + material.mainTextureOffset;
		}
		return text;
	}
}
