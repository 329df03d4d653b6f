using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's game afresh and plays it as a user would: frames, taps, a held finger.
static class Play
{
	public static void Menu(int passed = 0, int pixels = 0)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("passed", passed);
		PlayerPrefs.SetInt("pixels", pixels);
		Restart();
	}

	// A new start of the program: what PlayerPrefs holds stays.
	public static void Restart()
	{
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
			UnityEngine.Object.Destroy(g);
		Input.Release();
		UnityEngine.Random.seed = 7;
		GlobalVars.sound = true;
		GlobalVars.localization = Language.english;
		Application.quitting = false;
		Scenes.Start();
		Seconds(2);
	}

	// Opens a level from the menu by its thumbnail and stops on the level's first frame.
	public static void Level(int level, int pixels = 0, int passed = -1)
	{
		Menu(passed < 0 ? level - 1 : passed, pixels);
		Input.Hold(240 + (level - Math.Min(PlayerPrefs.GetInt("passed", 0) + 1, Scenes.levels)) * 160, 400);
		for (int i = 0; i < 120 && Application.loadedLevel != level; i++)
		{
			Application.Step();
			Input.Release();
		}
		Application.Step();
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

	// Holds the finger under the ball (or away from it) until the time is up or the game ends.
	public static void Steer(float seconds, bool follow = true)
	{
		for (int i = 0; i < seconds * 60 && Game && Game.statusFailedText && !Game.statusFailedText.activeSelf && !Game.statusPassedText.activeSelf; i++)
		{
			Ball ball = UnityEngine.Object.FindObjectOfType<Ball>();
			float x = ball ? ball.transform.position.x : 0;
			Input.Hold(240 + (follow ? x : x > 0 ? -2.5f : 2.5f) * 80, 80);
			Application.Step();
		}
		Input.Release();
	}

	public static GameObject Drop(string powerup)
	{
		Vector3 above = GameObject.Find("Paddle").transform.position + new Vector3(0.4f, 0.3f, 0);
		GameObject prefab = Game.powerups.First(p => p.name == powerup);
		GameObject drop = (GameObject)UnityEngine.Object.Instantiate(prefab, above, Quaternion.identity);
		Seconds(1);
		return drop;
	}

	public static Game Game { get { return Camera.main ? Camera.main.GetComponent<Game>() : null; } }

	public static GameObject[] Blocks { get { return UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.tag == "Pixel").ToArray(); } }

	public static string Text(string name) { return GameObject.Find(name).guiText.text; }
}
