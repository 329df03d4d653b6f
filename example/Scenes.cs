// The host's part: Unity would load these scenes from the project. Here they are made in code
// when the engine stand-in loads them, with blank placeholders for the art: scene 0 is the menu,
// scenes 1 to 4 are the levels, whose pictures are opaque white squares 8, 12, 16 and 20 blocks wide.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene in code when the engine asks for it, and turns the live world into one status
/// line. Prefabs are made with isPrefab set, so they stay out of the scene until a script copies
/// them. Each script's fields are set right after AddComponent, before its Start runs on a later
/// frame.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Scene indices run from 0 (the menu) to 4, so Start sets levelCount to levels + 1, and only
	/// level 4 gets the powerup spawner.
	/// </summary>
	public const int levels = 4;
	/// <summary>
	/// Start makes blocks on pixelLayer pass through each other and through powerups on
	/// powerupLayer.
	/// </summary>
	const int pixelLayer = 8, powerupLayer = 9;
	static readonly string[] songs = {"menu", "song 1", "song 2", "song 3"};

	/// <summary>
	/// The builder must be set before LoadLevel, which only records the index. The Step that
	/// follows runs a frame whose end clears the old roots and calls Build(0). The menu scripts'
	/// Start methods run only on the next frame, which Program's first Frames call supplies.
	/// </summary>
	public static void Start()
	{
		Application.levelCount = levels + 1;
		Application.sceneBuilder = Build;
		Physics2D.IgnoreLayerCollision(pixelLayer, pixelLayer);
		Physics2D.IgnoreLayerCollision(pixelLayer, powerupLayer);
		Application.LoadLevel(0);
		Application.Step();
	}

	// One line of what the screen shows: the level, every active text, the music, blocks and balls.
	public static string Describe()
	{
		// Find sees only live objects, so if no live object is named Background, bg is null and
		// music reads none.
		GameObject bg = GameObject.Find("Background");
		// Texts whose string is empty, such as the shadows and labels not yet filled, are left
		// out; the rest keep the order their objects were made in.
		string texts = string.Join(" | ", Object.FindObjectsOfType<GUIText>().Select(t => t.text).Where(t => t != ""));
		string music = bg && bg.audio.isPlaying ? bg.audio.clip.name : "none";
		// The Pixel prefab itself is not live, so only copies made from it are counted.
		int blocks = Object.FindObjectsOfType<GameObject>().Count(g => g.tag == "Pixel");
		// The ball that Level places counts; the Ball prefab kept in game.ball does not.
		return string.Format("level {0} | {1} | music: {2} | blocks {3} | balls {4}", Application.loadedLevel, texts, music, blocks, Object.FindObjectsOfType<Ball>().Length);
	}

	/// <summary>
	/// World.Load calls this after it destroys the previous scene's root objects that are not kept,
	/// with loadedLevel already set to the new index.
	/// </summary>
	static void Build(int level)
	{
		if (level == 0)
			Menu();
		else
			Level(level);
	}

	/// <summary>
	/// The camera's Menu component receives the holder, the background prefab and the texts.
	/// MenuLevelGen gets the level button prefab and blank textures of the same sizes that the
	/// level scenes use.
	/// </summary>
	static void Menu()
	{
		Make("GlobalVars", 0, 0).AddComponent<GlobalVars>();
		GameObject holder = Make("Levels", 0, 0);
		MenuLevelGen gen = holder.AddComponent<MenuLevelGen>();
		gen.levels = Enumerable.Range(1, levels).Select(i => new Texture2D(Width(i), Width(i))).ToArray();
		gen.levelButton = Button("LevelButton", global::Button.Type.level, 0, 0, 0, true);
		gen.levelButton.AddComponent<LevelLogo>().lockedTex = new Texture2D(1, 1);
		gen.levelButton.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };

		GameObject cam = MainCamera();
		Menu menu = cam.AddComponent<Menu>();
		cam.AddComponent<Ads>();
		menu.levelsHolder = holder.transform;
		menu.bgColor1 = new Color(0.2f, 0.4f, 0.6f);
		menu.background = Background();
		menu.selectLevel = Text("SelectLevel", 0.5f, 0.7f, "");
		menu.selectLevelShadow = Text("SelectLevelShadow", 0.5f, 0.7f, "");
		menu.pixelsCollected = Localized("Pixels", 0.5f, 0.85f, "PIXELS ", "ПИКСЕЛИ ");
		menu.pixelsCollectedShadow = Text("PixelsShadow", 0.5f, 0.85f, "");

		Button("Left", global::Button.Type.left, -1, -2);
		Button("Right", global::Button.Type.right, 1, -2);
		Button("Exit", global::Button.Type.exit, 2, -4);
		// Language buttons carry the enum value as their variable: english 0, russian 1.
		Button("English", global::Button.Type.lang, -1, 4, (int)Language.english);
		Button("Russian", global::Button.Type.lang, 1, 4, (int)Language.russian);
		// Only the sound button gets a SpriteRenderer and an on and an off sprite.
		GameObject sound = Button("Sound", global::Button.Type.sound, -2, -4);
		sound.AddComponent<SpriteRenderer>();
		sound.GetComponent<Button>().stateOn = new Sprite { name = "sound on" };
		sound.GetComponent<Button>().stateOff = new Sprite { name = "sound off" };
	}

	/// <summary>
	/// A level scene: a holder script chosen by level number, the camera with Game and MapGen, the
	/// prefabs those scripts copy, the paddle and one starting ball.
	/// </summary>
	static void Level(int level)
	{
		GameObject holder = Make("Holder", 0, 0);
		// Each of levels 1 to 4 gets a different holder behaviour; any other number gets none.
		if (level == 1) holder.AddComponent<HolderResponce>();
		if (level == 2) holder.AddComponent<HolderResonceRotate>();
		if (level == 3) holder.AddComponent<HolderResponceScale>();
		if (level == 4) holder.AddComponent<HolderResponseMoveV>();

		GameObject cam = MainCamera();
		Game game = cam.AddComponent<Game>();
		MapGen map = cam.AddComponent<MapGen>();
		map.sprite = new Texture2D(Width(level), Width(level));
		map.scale = 0.22f;
		map.addY = 0.3f;
		map.bgColor1 = new Color(0.3f, 0.5f, 0.3f);
		// The Pixel prefab is tagged Pixel for Describe's count and placed on pixelLayer so that
		// copies ignore each other. StartScaler makes every copy grow in from zero scale.
		map.pixel = Block("Pixel", 0, 0, 1, true);
		map.pixel.tag = "Pixel";
		map.pixel.layer = pixelLayer;
		map.pixel.AddComponent<StartScaler>();
		map.border = Make("Border", 0, 0, true);
		map.border.AddComponent<BoxCollider2D>();
		map.border.tag = "Border";
		map.ramp = Make("Corner", 0, 0, true);
		map.ramp.AddComponent<BoxCollider2D>();
		map.ramp.tag = "Corner";

		game.balls = 0;
		game.ball = Ball("Ball", 0, 0, true);
		game.pixelsText = Text("Score", 0.9f, 0.95f, "");
		game.pixelsTextShadow = Text("ScoreShadow", 0.9f, 0.95f, "");
		game.pixelsText.gameObject.tag = game.pixelsTextShadow.gameObject.tag = "NoDestroy";
		game.levelText = Make("LevelText", 0.5f, 0.6f);
		// Setting parent keeps each text's world position, so both children stay at viewport 0.5,
		// 0.6 under LevelText.
		Text("LevelTextFront", 0.5f, 0.6f, "").transform.parent = game.levelText.transform;
		Text("LevelTextShadow", 0.5f, 0.6f, "").transform.parent = game.levelText.transform;
		game.statusFailedText = Localized("Failed", 0.5f, 0.5f, "FAILED", "ПРОВАЛЕН").gameObject;
		game.statusPassedText = Localized("Passed", 0.5f, 0.5f, "PASSED", "ПРОЙДЕН").gameObject;
		// Its hit box follows the text. At viewport 0.5, 0.3 with 8 characters, GUIText.HitTest
		// accepts x from 176 to 304 and y from 224 to 256 around pixel 240, 240.
		game.buttonPass = Text("Pass", 0.5f, 0.3f, "PASS 500").gameObject;
		game.buttonPass.AddComponent<Button>().type = global::Button.Type.pass;
		game.buttonPass.GetComponent<Button>().variable = 500;
		game.buttonPass.AddComponent<AudioSource>();
		// Four end-of-level button prefabs in this order, each named from the enum, for example
		// Buttonplay, and each tagged Button below.
		game.buttons = new[] { global::Button.Type.play, global::Button.Type.next, global::Button.Type.replay, global::Button.Type.home }
			.Select(t => Button("Button" + t, t, 0, 0, 0, true)).ToArray();
		foreach (GameObject b in game.buttons) b.tag = "Button";
		game.powerups = Powerups(game.ball);
		// Only level 4 gets the spawner, but every level keeps the powerup prefabs in
		// game.powerups.
		if (level == levels) Spawner(game.powerups);

		GameObject paddle = Make("Paddle", 0, -4);
		paddle.AddComponent<MeshFilter>().mesh.vertices = new Vector3[10];
		// Ten points with x from -0.6 in steps of 0.13 up to 0.57. Points 4 and 5, at x -0.08 and
		// 0.05, sit at y -0.1 and the rest at 0.1, leaving a notch in the middle.
		paddle.AddComponent<PolygonCollider2D>().points = Enumerable.Range(0, 10).Select(i => new Vector2(-0.6f + i * 0.13f, i == 4 || i == 5 ? -0.1f : 0.1f)).ToArray();
		paddle.AddComponent<InitColor>();
		paddle.AddComponent<Bend>();
		paddle.AddComponent<Paddle>();
		// The starting ball is live and half a unit above the paddle, unlike the Ball prefab in
		// game.ball.
		Ball("Ball", 0, -3.5f, false);
		Make("BallAdd", 2.6f, -4.7f).transform.localScale = new Vector3(0.2f, 0.2f, 1);
	}

	/// <summary>
	/// Names and gives are paired by index into nine powerup prefabs. Ball gives the ball prefab,
	/// Score the +256 text, Shotgun and Machinegun the same bullet prefab, and Paddle a paddle
	/// clone; the last four give null.
	/// </summary>
	static GameObject[] Powerups(GameObject ball)
	{
		GameObject bullet = Block("Bullet", 0, 0, 0.1f, true);
		bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
		bullet.AddComponent<Bullet>();
		GameObject clone = Make("PaddleClone", 0, 0, true);
		clone.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.2f);
		clone.AddComponent<PaddleClone>();
		GameObject score = Text("PlusScore", 0.5f, 0.5f, "+256", true).gameObject;
		score.AddComponent<AboutLevel>();
		string[] names = {"Ball", "Score", "Shotgun", "Machinegun", "Paddle", "Quad", "Slow", "Fast", "Tiny"};
		GameObject[] gives = {ball, score, bullet, bullet, clone, null, null, null, null};
		return names.Select((n, i) => Powerup("Powerup" + n, gives[i])).ToArray();
	}

	/// <summary>
	/// The spawner sits at y 4.5, near the top edge at y 5 for the camera made here, and receives
	/// all nine powerup prefabs.
	/// </summary>
	static void Spawner(GameObject[] powerups)
	{
		PowerupSpawner spawner = Make("Spawner", 0, 4.5f).AddComponent<PowerupSpawner>();
		spawner.everySecs = 20;
		spawner.scale = 0.4f;
		spawner.powerups = powerups;
	}

	/// <summary>
	/// Each powerup is a prefab at scale 0.3 on powerupLayer, so pixels ignore it. Its gravity
	/// scale is 0.1, where balls and bullets get 0, and its Powerup script holds what it gives.
	/// </summary>
	static GameObject Powerup(string name, GameObject gives)
	{
		GameObject p = Make(name, 0, 0, true);
		p.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		p.layer = powerupLayer;
		p.AddComponent<BoxCollider2D>();
		p.AddComponent<Rigidbody2D>().gravityScale = 0.1f;
		p.AddComponent<SpriteRenderer>();
		p.AddComponent<AudioSource>();
		p.AddComponent<Powerup>().powerup = gives;
		return p;
	}

	static GameObject Ball(string name, float x, float y, bool prefab)
	{
		GameObject ball = Block(name, x, y, 0.2f, prefab);
		ball.AddComponent<Rigidbody2D>().gravityScale = 0;
		Ball b = ball.AddComponent<Ball>();
		b.pike = new Color(1, 0.3f, 0.3f);
		b.borderEffect = Spark("Spark", false);
		b.cornerEffect = Spark("CornerSpark", true);
		return ball;
	}

	/// <summary>
	/// scaleX and scaleY are always opposite: the corner spark scales x and the border spark scales
	/// y.
	/// </summary>
	static GameObject Spark(string name, bool scaleX)
	{
		GameObject spark = Make(name, 0, 0, true);
		spark.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];
		spark.AddComponent<AudioSource>();
		CollisionScaleEffect effect = spark.AddComponent<CollisionScaleEffect>();
		effect.scaleX = scaleX;
		effect.scaleY = !scaleX;
		return spark;
	}

	/// <summary>
	/// The shared base of pixels, balls and bullets: the same scale on x and y with z at 1, a box
	/// collider, a four-vertex mesh, a white InitColor and an audio source.
	/// </summary>
	static GameObject Block(string name, float x, float y, float scale, bool prefab)
	{
		GameObject g = Make(name, x, y, prefab);
		g.transform.localScale = new Vector3(scale, scale, 1);
		g.AddComponent<BoxCollider2D>();
		g.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];
		g.AddComponent<InitColor>().color = Color.white;
		g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject Background()
	{
		GameObject bg = Make("Background", 0, 0, true);
		bg.tag = "NoDestroy";
		bg.AddComponent<MeshRenderer>();
		bg.AddComponent<AudioSource>();
		bg.AddComponent<ScrollingBackground>();
		bg.AddComponent<Player>().songs = songs.Select(s => new AudioClip(s)).ToArray();
		return bg;
	}

	/// <summary>
	/// The MainCamera tag is how Camera.main finds this camera. With orthographic size 5 on a 480 x
	/// 800 screen, the view spans x -3 to 3 and y -5 to 5, so a tap at 240, 400 maps to the origin
	/// and one at 480, 0 maps to 3, -5.
	/// </summary>
	static GameObject MainCamera()
	{
		GameObject cam = Make("Main Camera", 0, 0);
		cam.transform.position = new Vector3(0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	/// <summary>
	/// Every button gets a 1.2 square collider and a click clip. With prefab false by default, menu
	/// buttons are live at once.
	/// </summary>
	static GameObject Button(string name, Button.Type type, float x, float y, int variable = 0, bool prefab = false)
	{
		GameObject g = Make(name, x, y, prefab);
		Button b = g.AddComponent<Button>();
		b.type = type;
		b.variable = variable;
		g.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
		g.AddComponent<AudioSource>().clip = new AudioClip("click");
		return g;
	}

	/// <summary>
	/// The text starts empty and both strings sit on a Localization component; Describe skips the
	/// text while it is still empty.
	/// </summary>
	static GUIText Localized(string name, float x, float y, string en, string ru)
	{
		GUIText t = Text(name, x, y, "");
		Localization l = t.gameObject.AddComponent<Localization>();
		l.en = en;
		l.ru = ru;
		return t;
	}

	/// <summary>
	/// x and y are viewport fractions, not world units: GUIText.HitTest multiplies them by the
	/// screen size.
	/// </summary>
	static GUIText Text(string name, float x, float y, string text, bool prefab = false)
	{
		GUIText t = Make(name, x, y, prefab).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// Every object starts at z 0. With prefab set, it stays out of Find, FindObjectsOfType and the
	/// frame loop until Instantiate copies it.
	/// </summary>
	static GameObject Make(string name, float x, float y, bool prefab = false)
	{
		GameObject g = new GameObject(name) { isPrefab = prefab };
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static int Width(int level) { return 4 + 4 * level; }
}
