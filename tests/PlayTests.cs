/*
 * Plays the example's scenes through the Play helpers and checks what a player would see, from the
 * menu and level building through scoring, failing, winning, powerups, sound, language, saving,
 * ads and the back key. Taps find objects by screen position. Thumbnails sit 160 pixels apart,
 * with the selected one at x 240, y 400. A finger at y 80 steers the paddle to x = (finger − 240)
 * / 80. Every test first calls Play.Menu or Play.Level, which destroy all objects and reset
 * PlayerPrefs. The tests still share one engine, so the assembly runs them one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Android;
using UnityEngine;
using Xunit;

// One test for each thing a player does, played through the example's scenes.
public class PlayTests
{
	static GameObject Thumbnail(int level) { return GameObject.Find("Level" + level); }

	[Fact]
	public void MenuOpensOnTheLevelAfterTheLastPassed()
	{
		// With one level passed, the menu selects level 2 and shows its neighbours. Level 3 is
		// past the last passed plus one, so it shows the locked texture.
		Play.Menu(passed: 1, pixels: 300);

		Assert.Equal("2/4", Play.Text("SelectLevel"));
		Assert.Equal("PIXELS 300", Play.Text("Pixels"));
		Assert.Equal("menu", GameObject.Find("Background").audio.clip.name);
		Assert.True(GameObject.Find("Background").audio.isPlaying);
		Assert.NotNull(Thumbnail(1));
		Assert.Null(Thumbnail(4));
		LevelLogo locked = Thumbnail(3).GetComponent<LevelLogo>();
		Assert.Same(locked.lockedTex, locked.renderer.materials[0].mainTexture);
		Assert.Same(Thumbnail(2).GetComponent<LevelLogo>().selfTex, Thumbnail(2).renderer.materials[1].mainTexture);
	}

	[Fact]
	public void BrowsingMovesTheSelectionBetweenOneAndFour()
	{
		Play.Menu();
		// Taps right of centre step forward and taps left step back. Four taps each way show the
		// selection stops at 4 and at 1.
		for (int i = 0; i < 4; i++)
			Play.Tap(320, 240);

		Assert.Equal("4/4", Play.Text("SelectLevel"));
		Assert.Null(Thumbnail(2));
		Assert.NotNull(Thumbnail(3));

		for (int i = 0; i < 4; i++)
			Play.Tap(160, 240);

		Assert.Equal("1/4", Play.Text("SelectLevel"));
		Assert.NotNull(Thumbnail(2));
		Assert.Null(Thumbnail(3));
	}

	[Fact]
	public void AnUnlockedThumbnailOpensItsLevelAndALockedOneDoesNothing()
	{
		Play.Menu();
		// The selected level 1 sits at x 240, so x 400 hits level 2, which is locked while nothing
		// is passed.
		Play.Tap(400, 400);
		Assert.Equal(0, Application.loadedLevel);

		Play.Tap(240, 400);
		Play.Seconds(2);

		Assert.Equal(1, Application.loadedLevel);
		Assert.NotEqual("menu", GameObject.Find("Background").audio.clip.name);
	}

	[Fact]
	public void LevelIsBuiltWithOneBlockPerOpaqueTexel()
	{
		Play.Level(1);

		// Level 1's picture gives 8 by 8 blocks, so both the block count and pixelsLeft are 64.
		Assert.Equal(8 * 8, Play.Blocks.Length);
		Assert.Equal(8 * 8, Play.Game.pixelsLeft);
		Assert.NotNull(GameObject.Find("BorderUp"));
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.tag == "Corner"));
	}

	[Fact]
	public void AHeldFingerMovesAndBendsThePaddleAndLaunchesTheBall()
	{
		Play.Level(1);
		// A finger at x 400 asks for paddle x (400 − 240) / 80 = 2. Holding it for a second also
		// launches the ball.
		Input.Hold(400, 80);
		Play.Seconds(1);

		GameObject paddle = GameObject.Find("Paddle");
		Assert.Equal(2f, paddle.transform.position.x, 1);
		Assert.True(paddle.GetComponent<Bend>().bend);
		Assert.Equal(5f, UnityEngine.Object.FindObjectOfType<Ball>().rigidbody2D.velocity.magnitude, 2);
	}

	[Fact]
	public void LooseBlocksCaughtByThePaddleScore()
	{
		Play.Level(1);
		bool spark = false;
		// 300 steers of 0.1 s allow up to 30 s of play, and Steer returns at once after the level
		// ends. Sparks are looked for after each steer because they do not last.
		for (int i = 0; i < 300; i++)
		{
			Play.Steer(0.1f);
			spark |= GameObject.Find("Spark(Clone)") != null;
		}

		Assert.True(spark);
		Assert.True(Play.Game.pixels > 0);
		// A scored block no longer counts as left, so at most 64 minus the score remain.
		Assert.True(Play.Game.pixelsLeft <= 64 - Play.Game.pixels);
		Assert.Equal(Play.Game.pixels.ToString(), Play.Text("Score"));
	}

	[Fact]
	public void ALostBallIsReplacedByTheSpareThenTheGameIsOver()
	{
		Play.Level(1);
		// The finger stays 2.5 units to the far side of the ball, so the paddle misses it and then
		// misses the spare.
		Play.Steer(30, follow: false);
		Play.Seconds(1);

		Assert.Null(GameObject.Find("BallAdd"));
		Assert.Equal("FAILED", Play.Text("Failed"));
		Assert.Equal("LEVEL 1", Play.Text("LevelTextFront"));
		Assert.NotNull(GameObject.Find("Buttonreplay(Clone)"));
		Assert.NotNull(GameObject.Find("Buttonhome(Clone)"));
		Assert.Null(GameObject.Find("Pass"));
		Assert.Equal(0.376f, GameObject.Find("Background").renderer.material.color.r, 3);
	}

	[Fact]
	public void ClearingEveryBlockWinsAndNextOpensTheNextLevel()
	{
		Play.Level(1);
		Play.Steer(300);
		Play.Seconds(1);

		Assert.Equal("PASSED", Play.Text("Passed"));
		Assert.Equal("LEVEL 1", Play.Text("LevelTextShadow"));
		Assert.Equal(1, PlayerPrefs.GetInt("passed", 0));
		Assert.Equal(0.855f, GameObject.Find("Background").renderer.material.color.r, 3);
		int pixels = Play.Game.pixels;

		Play.Tap(400, 400);

		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(pixels, PlayerPrefs.GetInt("pixels", 0));
	}

	[Fact]
	public void ReplayHomeAndPassAfterAFailedLevel()
	{
		// RuleTests shows 499 pixels are too few for the pass. Here the tap at 240, 240 buys it,
		// leaving 600 − 500 = 100 and marking level 1 passed.
		Play.Level(1, pixels: 600);
		Play.Game.GameOver();
		Play.Seconds(1);
		Play.Tap(240, 240);

		Assert.Equal(100, Play.Game.pixels);
		Assert.Equal(1, PlayerPrefs.GetInt("passed", 0));
		Play.Tap(80, 400);
		Assert.Equal(0, Application.loadedLevel);

		// In this round the tap at 400, 400 replays, reloading level 1 with the failed text
		// hidden.
		Play.Level(1, pixels: 600);
		Play.Game.GameOver();
		Play.Tap(400, 400);

		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Play.Game.statusFailedText.activeSelf);
	}

	[Fact]
	public void PowerupsCaughtByThePaddleDoTheirWork()
	{
		Play.Level(2);
		// Drop places each powerup just above the paddle and waits a second, so it is caught
		// before the assert.
		Play.Drop("PowerupBall");
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Ball>().Length);

		Play.Drop("PowerupScore");
		Assert.Equal(256, Play.Game.pixels);

		int left = Play.Game.pixelsLeft;
		Play.Drop("PowerupShotgun");
		Assert.True(UnityEngine.Object.FindObjectsOfType<Bullet>().Length > 0);
		Play.Seconds(1);
		Assert.True(Play.Game.pixelsLeft < left);

		Play.Drop("PowerupMachinegun");
		Assert.NotNull(GameObject.Find("Paddle").GetComponent<MachineGun>());

		GameObject paddle = GameObject.Find("Paddle");
		Play.Drop("PowerupTiny");
		Play.Seconds(1);
		Assert.Equal(0.5f, paddle.transform.localScale.x, 1);
		Play.Drop("PowerupSlow");
		Assert.Equal(0.15f, paddle.GetComponent<Paddle>().dumpVelocity);
		Play.Drop("PowerupPaddle");
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<PaddleClone>().Length);
	}

	[Fact]
	public void TheSoundButtonStopsTheMusicAndStartsTheMenuSongAgain()
	{
		Play.Menu();
		Play.Tap(80, 80);
		Assert.False(GlobalVars.sound);
		Assert.False(GameObject.Find("Background").audio.isPlaying);

		Play.Tap(80, 80);
		Play.Seconds(2);
		Assert.True(GlobalVars.sound);
		Assert.True(GameObject.Find("Background").audio.isPlaying);
		Assert.Equal("menu", GameObject.Find("Background").audio.clip.name);
	}

	[Fact]
	public void ChoosingRussianShowsRussianTextsAlsoAfterARestart()
	{
		Play.Menu();
		Play.Tap(320, 720);
		Assert.Equal("ПИКСЕЛИ 0", Play.Text("Pixels"));

		Play.Restart();
		Assert.Equal("ПИКСЕЛИ 0", Play.Text("Pixels"));
	}

	[Fact]
	public void PixelsAndThePassedLevelAreSavedWhenAStageIsLeft()
	{
		// 10 saved pixels plus 5 scored give 15. Leaving through home writes the prefs file that
		// is read back here.
		Play.Level(1, pixels: 10);
		Play.Game.AddScore(5);
		Play.Game.Win();
		Play.Tap(80, 400);

		string saved = File.ReadAllText("PlayerPrefs.txt");
		Assert.Contains("pixels=15", saved);
		Assert.Contains("passed=1", saved);
	}

	[Fact]
	public void TheMenuShowsABannerAndPrintsTheFailedAdLoad()
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		Play.Menu();
		Console.SetOut(console);
		Ads ads = Camera.main.GetComponent<Ads>();
		// The banner and its Android client are held in private fields, so they are reached by
		// reflection.
		object banner = typeof(Ads).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads);
		AndroidBannerClient client = (AndroidBannerClient)banner.GetType().GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(banner);

		Assert.Contains("HandleFailedToReceiveAd event received with message: No ad network is reachable", printed.ToString());
		Assert.True(client.Shown);
		// Opening level 1 leaves the menu, after which Created must be false.
		Play.Tap(240, 400);
		Assert.False(client.Created);
	}

	[Fact]
	public void BackLeavesALevelAndQuitsTheMenuAsTheExitButtonDoes()
	{
		Play.Level(1);
		// Back leaves the level for the menu first. Pressed again in the menu, it sets the same
		// quitting flag as the exit button at 400, 80.
		Input.Back();
		Play.Seconds(1);
		Assert.Equal(0, Application.loadedLevel);

		Input.Back();
		Play.Seconds(0.1f);
		Assert.True(Application.quitting);

		Play.Menu();
		Play.Tap(400, 80);
		Assert.True(Application.quitting);
	}
}
