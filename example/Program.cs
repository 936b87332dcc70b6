using System;
using System.Globalization;
using System.Linq;
using System.Text;
using ChartboostSDK;
using UnityEngine;

/// <summary>
/// The start: plays the game from commands read one a line, and prints the screen after each.
/// </summary>
public static class Program
{
	static int spawned;

	public static void Main()
	{
		Chartboost.reward = 500;
		Scenes.Start(0);
		Host.Frame();
		Console.Write(Screen());
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			// A command whose numbers are missing or malformed is answered as an unknown one.
			try {Console.Write(Do(line));}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {Console.Write(Do(""));}
		}
	}

	/// <summary>Runs one command and returns what it prints.</summary>
	public static string Do(string line)
	{
		Host.played.Clear();
		string[] words = line.Trim().Split(' ');
		string rest = line.Trim().Substring(words[0].Length).Trim();
		string said = "";
		if (words[0] == "wait") {Host.Wait(Number(words[1]));}
		else if (words[0] == "click")
		{
			Host.Drawn button = Host.drawn.FirstOrDefault(d => d.button && d.text.Contains(rest));
			if (button == null) {return "no button \"" + rest + "\" on the screen\n";}
			Host.Press(button.rect.x + button.rect.width / 2, UnityEngine.Screen.height - button.rect.y - button.rect.height / 2);
			Host.Frame();
		}
		else if (words[0] == "tap") {Host.Press(Number(words[1]), Number(words[2])); Host.Frame();}
		else if (words[0] == "point") {Host.Point(Number(words[1]), Number(words[2]));}
		else if (words[0] == "spawn")
		{
			if (!Scenes.prefabs.ContainsKey(words[1])) {return "no prefab " + words[1] + "\n";}
			GameObject copy = (GameObject)UnityEngine.Object.Instantiate(Scenes.prefabs[words[1]], new Vector3(Number(words[2]), Number(words[3]), 0f), Scenes.prefabs[words[1]].transform.rotation);
			copy.name = words[1] + ++spawned;
			said = copy.name + "\n";
		}
		else if (words[0] == "touch")
		{
			GameObject a = Touchable(words[1]), b = Touchable(words[2]);
			if (a == null || b == null) {return "no object " + (a == null ? words[1] : words[2]) + " in the scene\n";}
			Host.Touch(a, b);
			Host.Frame();
		}
		else if (words[0] == "list")
		{
			foreach (GameObject go in Host.scene.Where(g => g.activeInHierarchy))
			{
				said += go.name + " " + go.tag + " " + go.transform.position + "\n";
			}
			return said;
		}
		else {return "commands: wait S, click TEXT, tap X Y, point X Y, spawn NAME X Y, touch A B, list\n";}
		return said + Screen() + (Host.quit ? "(quit)\n" : "");
	}

	/// <summary>The first active object of that name whose collider is on, else the first of that name.</summary>
	static GameObject Touchable(string name)
	{
		return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<Collider2D>() != null && g.GetComponent<Collider2D>().enabled) ?? GameObject.Find(name);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>The scene, the labels and buttons of the last frame, and the sounds played.</summary>
	static string Screen()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevel + "\n");
		foreach (Host.Drawn d in Host.drawn)
		{
			text.Append((d.button ? "  [" : "  ") + d.text.Replace("\n", " ") + (d.button ? "]" : "") + "\n");
		}
		foreach (string sound in Host.played)
		{
			text.Append("  sound: " + sound + "\n");
		}
		return text.ToString();
	}
}
