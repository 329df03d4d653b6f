using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's game afresh and plays it as a user would: frames, taps, a held finger.
static class Play
{
	public static void Menu(int passed = 0, int pixels = 0)
	{
		foreach (GameObject g in Object.FindObjectsOfType<GameObject>())
			Object.Destroy(g);
		Input.Release();
		Random.seed = 7;
		GlobalVars.sound = true;
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("passed", passed);
		PlayerPrefs.SetInt("pixels", pixels);
		Scenes.Start();
		Seconds(2);
	}

	public static void Level(int level, int pixels = 0)
	{
		Menu(level - 1, pixels);
		Tap(240, 400);
	}

	public static void Seconds(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
			Application.Step();
	}

	public static void Tap(float x, float y)
	{
		Input.Hold(x, y);
		Application.Step();
		Input.Release();
		Seconds(1);
	}

	public static Game Game { get { return Camera.main.GetComponent<Game>(); } }

	public static int Blocks { get { return Object.FindObjectsOfType<GameObject>().Count(g => g.tag == "Pixel"); } }
}
