// Starts the game at the menu and plays it with typed commands, one a line:
// tap X Y, hold X Y, release, back, wait S (screen pixels, 480 x 800, origin bottom left).
// Game time runs at 60 frames a second; after each command one line tells what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Start();
		Frames(120);
		Console.WriteLine(Scenes.Describe());
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			float[] n = new float[3];
			for (int i = 1; i < Math.Min(3, word.Length); i++)
				float.TryParse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
			switch (word[0])
			{
			case "tap":
				Input.Hold(n[1], n[2]);
				Frames(1);
				Input.Release();
				Frames(59);
				break;
			case "hold":
				Input.Hold(n[1], n[2]);
				Frames(1);
				break;
			case "release":
				Input.Release();
				Frames(1);
				break;
			case "back":
				Input.Back();
				Frames(60);
				break;
			case "wait":
				Frames((int)(n[1] * 60));
				break;
			default:
				Console.WriteLine("commands: tap X Y, hold X Y, release, back, wait S");
				continue;
			}
			Console.WriteLine(Scenes.Describe());
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.quitting; i++)
			Application.Step();
	}
}
