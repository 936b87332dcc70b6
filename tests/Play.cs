using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's scenes and commands.</summary>
static class Play
{
	/// <summary>A first start with money saved: scene 0 at its first frame.</summary>
	public static void Menu(int money = 0)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("MONEY", money);
		robomovement.bulletO = robomovement.bullet3 = robomovement.bulletFast = robomovement.redRobo = false;
		Scenes.Start(0);
		Host.Frame();
	}

	/// <summary>Buys STEEL BOT, plays it and is in the run, with the pointer in the left half.</summary>
	public static void Run(int money = 0)
	{
		Menu(money);
		Do("click Buy");
		Do("click PLAY");
		Do("tap 900 500");
	}

	public static string Do(string command)
	{
		return Program.Do(command);
	}

	public static GameObject Spawn(string prefab, float x, float y)
	{
		return Find(Do("spawn " + prefab + " " + x + " " + y).Split('\n')[0]);
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static int Count(string name)
	{
		return Host.scene.Count(g => g.name == name + "(Clone)");
	}
}
