/*
 * Checks the thresholds and branches that play reaches only by chance: when hit blocks fade or
 * break loose, how the holder enters, when the pass button shows, what a second powerup of a kind
 * does, when powerups fall, where the last level leads and how songs are picked. Decorations that
 * no scene holds are built by hand on new objects in the menu and then watched. SteerUntil and
 * Falls wait for a state with a time limit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that play rests on, and the decorations that no scene holds.
public class RuleTests
{
	/// <summary>
	/// Gives up after 300 steers of 0.1 s, about 30 s, so a state that never comes fails in the
	/// asserts instead of hanging.
	/// </summary>
	static void SteerUntil(System.Func<bool> done)
	{
		for (int i = 0; i < 300 && !done(); i++)
			Play.Steer(0.1f);
	}

	[Fact]
	public void HitBlocksFadeAbove128LeftAndBreakLooseAtOrBelow()
	{
		Play.Level(2);
		SteerUntil(() => Play.Game.pixelsLeft < 144);
		Assert.Contains(Play.Blocks, b => b.GetComponent<FadeScale>() != null);
		Assert.DoesNotContain(Play.Blocks, b => b.rigidbody2D != null);
		Assert.NotEqual(Quaternion.identity, GameObject.Find("Holder").transform.rotation);

		// Level 1 starts with only 64 blocks, already at or below 128. Its first hits therefore
		// set blocks loose, unparented and with a body.
		Play.Level(1);
		SteerUntil(() => Play.Blocks.Any(b => b.rigidbody2D != null));
		GameObject loose = Play.Blocks.First(b => b.rigidbody2D != null);
		Assert.NotNull(loose.GetComponent<Pixel>());
		Assert.Null(loose.transform.parent);
		Assert.Null(loose.GetComponent<FadeScale>());
	}

	[Fact]
	public void TheHolderEntersBySize()
	{
		Play.Level(1);
		Assert.NotNull(GameObject.Find("Holder").GetComponent<StartScaler>());
		Play.Level(2);
		Assert.NotNull(GameObject.Find("Holder").GetComponent<FromRight>());
		Play.Level(4);
		Assert.Null(GameObject.Find("Holder").GetComponent<StartScaler>());
		Assert.Null(GameObject.Find("Holder").GetComponent<FromRight>());
	}

	[Fact]
	public void ThePassButtonNeedsItsPriceAndALevelNotPassed()
	{
		// 499 is one short of the price. The next case pays 500, but level 1 is already passed, so
		// the button stays hidden in both.
		Play.Level(1, pixels: 499);
		Play.Game.GameOver();
		Assert.False(Play.Game.buttonPass.activeSelf);

		Play.Level(1, pixels: 500, passed: 1);
		Play.Game.GameOver();
		Assert.False(Play.Game.buttonPass.activeSelf);
	}

	[Fact]
	public void ASecondPaddleSlowOrTinyPowerupTurnsIntoAnother()
	{
		Play.Level(2);
		Ball ball = Object.FindObjectOfType<Ball>();
		Play.Drop("PowerupPaddle");
		Play.Drop("PowerupPaddle");
		Assert.Equal(0.25f, ball.transform.localScale.x, 3);
		Assert.Equal(0.66f, ball.castRange, 3);

		Play.Drop("PowerupSlow");
		Play.Drop("PowerupSlow");
		// Two slow powerups leave the ball at speed 6, and two tiny ones then bring it to 7.
		Assert.Equal(6, ball.speed);
		Play.Drop("PowerupTiny");
		Play.Drop("PowerupTiny");
		Assert.Equal(7, ball.speed);
	}

	static bool Falls(System.Func<Powerup, bool> which, float seconds)
	{
		bool seen = false;
		// Looks only every 0.5 s, so a powerup that comes and goes between two looks is missed.
		for (float t = 0; t < seconds; t += 0.5f)
		{
			Play.Seconds(0.5f);
			seen |= Object.FindObjectsOfType<Powerup>().Any(which);
		}
		return seen;
	}

	[Fact]
	public void PowerupsFallFromLevelTwoOnAndFromASpawner()
	{
		Play.Level(1);
		Assert.False(Falls(p => true, 40));
		Play.Level(2);
		Assert.True(Falls(p => true, 40));
		Play.Level(4);
		// Only spawner powerups match, by an x scale of exactly 0.4.
		Assert.True(Falls(p => p.transform.localScale.x == 0.4f, 21));
	}

	[Fact]
	public void AfterTheLastLevelNextGoesToTheMenuWhichStaysOnTheLastLevel()
	{
		Play.Level(4);
		Play.Game.Win();
		Play.Tap(400, 400);
		Play.Seconds(1);

		Assert.Equal(0, Application.loadedLevel);
		// The menu keeps level 4 selected, as Play.Level's min(passed + 1, levels) also expects.
		Assert.Equal("4/4", Play.Text("SelectLevel"));
		Assert.NotNull(GameObject.Find("Level4"));
	}

	[Fact]
	public void LevelSongsDoNotRepeatUntilAllHavePlayed()
	{
		Play.Menu();
		GameObject background = GameObject.Find("Background");
		var played = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 3; i++)
		{
			// Three calls giving three different names show that no song repeated before all had
			// played.
			background.SendMessage("Next", false);
			Play.Seconds(2);
			played.Add(background.audio.clip.name);
		}

		Assert.Equal(new[] { "song 1", "song 2", "song 3" }, played.OrderBy(n => n));
	}

	[Fact]
	public void DecorationsMoveTurnBlinkPixelizeAndFade()
	{
		Play.Menu();
		GameObject text = new GameObject("Blinking");
		text.AddComponent<GUIText>();
		Blinker blinker = text.AddComponent<Blinker>();
		blinker.shadow = text.AddComponent<GUIText>();
		blinker.to = new Color(1, 0, 0);
		GameObject mover = new GameObject("Mover");
		mover.AddComponent<MoveHoriz>();
		mover.AddComponent<SimpleRotate>();
		GameObject sinker = new GameObject("Sinker");
		sinker.AddComponent<MoveVert>();
		sinker.AddComponent<SlowDown>().speed = 1;
		GameObject logo = new GameObject("Logo");
		logo.AddComponent<LogoFlow>();
		logo.AddComponent<DescrRotation>().down = 1;
		logo.AddComponent<MeshRenderer>();
		logo.AddComponent<Pixelize>();
		GameObject follower = new GameObject("Follower");
		follower.AddComponent<MoveWithParent>().paddle = mover.transform;
		GameObject about = new GameObject("About");
		about.AddComponent<AboutLevel>();
		// 1.2 s is 72 frames at Play's 60 per second.
		Play.Seconds(1.2f);

		Assert.NotEqual(1f, text.guiText.color.b);
		Assert.True(mover.transform.position.x < 0);
		Assert.NotEqual(Quaternion.identity, mover.transform.rotation);
		Assert.True(sinker.transform.position.y < -0.5f);
		Assert.True(logo.transform.position.y < 0);
		Assert.NotEqual(0f, logo.renderer.material.GetVector("_CellSize").x);
		Assert.Equal(mover.transform.position.x, follower.transform.position.x, 2);
		Assert.NotNull(GameObject.Find("About"));
		// About must have removed itself within the next second.
		Play.Seconds(1);
		Assert.Null(GameObject.Find("About"));
	}
}
