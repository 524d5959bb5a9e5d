// The host's scenes, built in code in build order, with placeholder art made once and reused on every load.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every builder here runs inside Engine.Load's build step, so each component it adds is awakened
/// only after the whole scene exists, in the order it was added, except those on objects made
/// prefabs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Made once, when the class is first used, and shared by all scenes and every reload, so
	/// loading a level again makes no new sprites, fonts or clips.
	/// </summary>
	static readonly Sprite normal = new Sprite("Button", 1, 1), pressed = new Sprite("Pressed", 1, 1);
	static readonly Sprite on = new Sprite("On", 1, 1), off = new Sprite("Off", 1, 1);
	static readonly Sprite logo = new Sprite("Logo", 1, 1), logoPremium = new Sprite("LogoPremium", 1, 1);
	static readonly Sprite endGame = new Sprite("EndGame", 1, 1), wheel = new Sprite("Wheel", 3, 3), bomb = new Sprite("Bomb", 0.8f, 0.8f);
	/// <summary>
	/// Ball0 to Ball3: the index is the ball type that Ball(type) passes in, so GameLevel's
	/// Range(0, 4) must not ask for more entries than this array holds.
	/// </summary>
	static readonly Sprite[] balls = Enumerable.Range(0, 4).Select(type => new Sprite("Ball" + type, 0.8f, 0.8f)).ToArray();
	/// <summary>
	/// The three frames of the burst that each ball's SpriteAnimation is given.
	/// </summary>
	static readonly Sprite[] burst = Enumerable.Range(0, 3).Select(frame => new Sprite("Burst" + frame, 0.8f, 0.8f)).ToArray();
	static readonly Font chinese = new Font("Chinese"), japanese = new Font("Japanese"), korean = new Font("Korean"), thai = new Font("Thai");
	static readonly AudioClip sound = new AudioClip();

	/// <summary>
	/// Engine.AddScene appends, so this order is the build order: SplashScreen is index 0, the one
	/// Host.Start asks for, then MenuMain 1, MenuHelp 2, MenuSettings 3, GameLevel 4 and GameOver
	/// 5; moving a line renumbers every scene after it.
	/// </summary>
	public static void Register()
	{
		Add("SplashScreen", SplashScreen);
		Add("MenuMain", MenuMain);
		// The help scene is only a manager with one back button, so it is built inline.
		Add("MenuHelp", () => Button(Manager<MenuHelp>("MenuHelp"), "ButtonBack", 0.5f, 0.15f));
		Add("MenuSettings", MenuSettings);
		Add("GameLevel", GameLevel);
		Add("GameOver", GameOver);
	}

	/// <summary>
	/// Puts a fresh Global object ahead of the scene's own objects on every load; since Engine
	/// awakes the new behaviours in the order they were added, Global's Awake runs before that of
	/// any builder's component.
	/// </summary>
	static void Add(string name, Action build)
	{
		Engine.AddScene(name, () =>
		{
			new GameObject("Global").AddComponent<Global>();
			build();
		});
	}

	/// <summary>
	/// With no parent the object is a root, which Engine.Load destroys at the next scene change
	/// unless it is kept; children go with their root's Destroy.
	/// </summary>
	static GameObject Obj(string name, Component parent = null)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent?.transform;
		return obj;
	}

	/// <summary>
	/// Starts with an empty button array that Button grows one entry at a time, and gives every
	/// manager the one shared sound clip.
	/// </summary>
	static T Manager<T>(string name) where T : ManagerButton, new()
	{
		T manager = Obj(name).AddComponent<T>();
		manager.soundEffect = sound;
		manager.buttons = new SpriteButton[0];
		return manager;
	}

	/// <summary>Places and sizes an object with InitTransform: a share of the width and height of the screen.</summary>
	static InitTransform Place(GameObject obj, float x, float y, Vector2 width, Vector2 height)
	{
		InitTransform init = obj.AddComponent<InitTransform>();
		init.Pos = new Vector3(x, y, 0);
		init.ScaleWidth = width;
		init.ScaleHeight = height;
		return init;
	}

	/// <summary>
	/// up and down fall back to the shared normal and pressed sprites, and the renderer starts on
	/// the up sprite. Each call builds a new, longer buttons array, so a manager's buttons keep the
	/// order of these calls.
	/// </summary>
	static SpriteButton Button(ManagerButton manager, string action, float x, float y, Sprite up = null, Sprite down = null)
	{
		GameObject obj = Obj(action, manager);
		obj.AddComponent<SpriteRenderer>().sprite = up ?? normal;
		SpriteButton button = obj.AddComponent<SpriteButton>();
		button.actionName = action;
		button.spriteNormal = up ?? normal;
		button.spritePressed = down ?? pressed;
		// No width share and a 0.1 share of the screen height, as Place hands them to
		// InitTransform.
		Place(obj, x, y, Vector2.zero, new Vector2(0.1f, 0.1f));
		manager.buttons = manager.buttons.Append(button).ToArray();
		return button;
	}

	/// <summary>
	/// A toggle is a trigger button with On as its normal sprite and Off as its pressed one.
	/// </summary>
	static SpriteButton Toggle(ManagerButton manager, string action, float x, float y)
	{
		SpriteButton button = Button(manager, action, x, y, on, off);
		button.isTrigger = true;
		return button;
	}

	/// <summary>
	/// Texts take a 0.4 share of the width and 0.06 of the height; langID and awakeInit go to
	/// InitTransform, and the layer prefabs pass awakeInit false for their header and result texts.
	/// </summary>
	static TextMesh Text(Component parent, string name, float x, float y, string text = "", string langID = null, bool awakeInit = true)
	{
		GameObject obj = Obj(name, parent);
		TextMesh mesh = obj.AddComponent<TextMesh>();
		mesh.text = text;
		obj.AddComponent<MeshRenderer>();
		InitTransform init = Place(obj, x, y, new Vector2(0.4f, 0), new Vector2(0, 0.06f));
		init.langID = langID;
		init.awakeInit = awakeInit;
		return mesh;
	}

	/// <summary>
	/// Takes the object and its children out of the live scene and hands back the same component,
	/// so a caller can reach its gameObject for a prefab field.
	/// </summary>
	static T Prefab<T>(T component) where T : Component
	{
		Engine.Prefab(component.gameObject);
		return component;
	}

	/// <summary>
	/// The first scene has no manager or buttons: one object carries the splash behaviour and
	/// InitFonts with the four fonts.
	/// </summary>
	static void SplashScreen()
	{
		GameObject obj = Obj("SplashScreen");
		obj.AddComponent<SplashScreen>();
		InitFonts fonts = obj.AddComponent<InitFonts>();
		fonts.fontChinese = chinese;
		fonts.fontJapanese = japanese;
		fonts.fontKorean = korean;
		fonts.fontThai = thai;
	}

	static void MenuMain()
	{
		MenuMain menu = Manager<MenuMain>("MenuMain");
		// A column at x 0.5 from 0.75 down to 0.15 in steps of 0.15; ButtonBuy sits at x 0.8 on
		// the row of ButtonMore.
		Button(menu, "ButtonPlay", 0.5f, 0.75f);
		Button(menu, "ButtonHelp", 0.5f, 0.6f);
		Button(menu, "ButtonLeaderboard", 0.5f, 0.45f);
		Button(menu, "ButtonSettings", 0.5f, 0.3f);
		Button(menu, "ButtonMore", 0.5f, 0.15f);
		menu.buttonBuy = Button(menu, "ButtonBuy", 0.8f, 0.15f).gameObject;
		// The logo uses one sprite for both states, so pressing it shows no change.
		menu.buttonLogo = Button(menu, "ButtonLogo", 0.5f, 0.9f, logo, logo);
		menu.spriteLogoPremium = logoPremium;
		menu.prefabBuy = BuyLayer();
	}

	/// <summary>
	/// Every call makes a separate Buy prefab; its layers field gets the Background object and the
	/// Restore button's object, both children of the layer.
	/// </summary>
	static GameObject BuyLayer()
	{
		LayerBuy layer = Manager<LayerBuy>("LayerBuy");
		Button(layer, "ButtonBuy", 0.25f, 0.6f);
		Button(layer, "ButtonBack", 0.25f, 0.45f);
		layer.layers = new[] { Obj("Background", layer), Button(layer, "ButtonRestore", 0.25f, 0.3f).gameObject };
		return Prefab(layer).gameObject;
	}

	static void MenuSettings()
	{
		MenuSettings settings = Manager<MenuSettings>("MenuSettings");
		settings.buttonMusic = Toggle(settings, "ButtonMusic", 0.4f, 0.8f);
		settings.buttonSound = Toggle(settings, "ButtonSound", 0.6f, 0.8f);
		Button(settings, "ButtonSignIn", 0.3f, 0.6f);
		// The sign-in and sign-out texts share one spot at 0.6, 0.6.
		settings.textSignIn = Text(settings, "textSignIn", 0.6f, 0.6f, "Sign in").gameObject;
		settings.textSignOut = Text(settings, "textSignOut", 0.6f, 0.6f, "Sign out").gameObject;
		Button(settings, "ButtonLanguage", 0.3f, 0.4f);
		// Empty text whose langID, Language, goes to InitTransform.
		Text(settings, "textLanguage", 0.6f, 0.4f, "", "Language");
		Button(settings, "ButtonOK", 0.5f, 0.15f);
	}

	static void GameLevel()
	{
		GameLevel game = Manager<GameLevel>("GameLevel");
		Button(game, "ButtonPause", 0.93f, 0.9f);
		// Each label shares its position with the matching text: labelScore and textScore at y
		// 0.9, labelLevel and textLevel at y 0.8.
		game.labelScore = Text(game, "labelScore", 0.1f, 0.9f, "Score").gameObject;
		game.labelLevel = Text(game, "labelLevel", 0.1f, 0.8f, "Level").gameObject;
		game.textScore = Text(game, "textScore", 0.1f, 0.9f);
		game.textLevel = Text(game, "textLevel", 0.1f, 0.8f);
		// Four ball prefabs, the index 0 to 3 matching each ball's type.
		game.ball = Enumerable.Range(0, 4).Select(Ball).ToArray();
		GameObject bombPrefab = Falling("Bomb", bomb);
		bombPrefab.AddComponent<Bomb>();
		bombPrefab.AddComponent<InitBomb>();
		// Prefab needs a component, so the bomb object goes in through its transform.
		game.bomb = Prefab(bombPrefab.transform).gameObject;
		game.spriteEndGame = endGame;
		// One Buy prefab serves both pause prefabs; withBuy true adds ButtonBuy to prefabPause,
		// and prefabPausePremium has none.
		GameObject buy = BuyLayer();
		game.prefabPause = PauseLayer(buy, true);
		game.prefabPausePremium = PauseLayer(buy, false);
		game.prefabLevel = LevelLayer();

		// Tagged so FindGameObjectWithTag("Music") finds it while it is active.
		GameObject music = Obj("Music");
		music.tag = "Music";
		music.AddComponent<AudioSource>();

		// The cup around the band where balls appear (30% to 70% of the width), the wheel on its floor.
		float left = Global.getX(0.3f) - 0.5f, right = Global.getX(0.7f) + 0.5f;
		// A wall box 0.5 wide and 10 high centred at y 5 spans y 0 to 10; centring it 0.25 outside
		// left puts its inner face exactly at left, and the right wall mirrors this at right.
		Wall("WallLeft", left - 0.25f, 5, 0.5f, 10);
		Wall("WallRight", right + 0.25f, 5, 0.5f, 10);
		// The floor is 0.5 high, spanning y 0 to 0.5, and one unit wider than the gap between the
		// walls' inner faces.
		Wall("WallFloor", Global.getX(0.5f), 0.25f, right - left + 1, 0.5f);
		GameObject player = Obj("Player");
		player.AddComponent<SpriteRenderer>().sprite = wheel;
		// The wheel has a collider but no Rigidbody2D, so Physics2D.Step never moves it; its
		// centre sits one radius above the floor's top at 0.5, so it rests on the floor.
		player.AddComponent<CircleCollider2D>().radius = Global.getY(0.15f);
		player.AddComponent<AudioSource>();
		player.AddComponent<Player>();
		player.transform.position = new Vector3(Global.getX(0.5f), 0.5f + Global.getY(0.15f));
	}

	/// <summary>
	/// Walls are only colliders with no body, so they never fall and only stop what falls onto
	/// them.
	/// </summary>
	static void Wall(string name, float x, float y, float width, float height)
	{
		GameObject wall = Obj(name);
		wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		wall.transform.position = new Vector3(x, y);
	}

	/// <summary>What drops into the cup: it fades in as a kinematic trigger, then falls.</summary>
	static GameObject Falling(string name, Sprite sprite)
	{
		// A 0.4 radius matches the 0.8 sprites; Physics2D.Step leaves a kinematic body out of the
		// fall, skips triggers in its blocking test, and reports a trigger's contacts as trigger
		// messages.
		GameObject obj = Obj(name);
		obj.AddComponent<SpriteRenderer>().sprite = sprite;
		CircleCollider2D collider = obj.AddComponent<CircleCollider2D>();
		collider.radius = 0.4f;
		collider.isTrigger = true;
		obj.AddComponent<Rigidbody2D>().isKinematic = true;
		obj.AddComponent<AudioSource>();
		return obj;
	}

	static GameObject Ball(int type)
	{
		GameObject obj = Falling("Ball" + type, balls[type]);
		Ball ball = obj.AddComponent<Ball>();
		ball.type = type;
		// All three sounds use the one shared clip.
		ball.SoundBoom = ball.SoundBall = ball.SoundWall = sound;
		obj.AddComponent<InitBall>();
		SpriteAnimation animation = obj.AddComponent<SpriteAnimation>();
		// While disabled, the animation gets no Start or Update; the burst frames wait until
		// something enables it.
		animation.enabled = false;
		animation.play = true;
		animation.sprites = burst;
		return Prefab(animation).gameObject;
	}

	static GameObject PauseLayer(GameObject buy, bool withBuy)
	{
		LayerPause layer = Manager<LayerPause>("LayerPause");
		Button(layer, "ButtonResume", 0.5f, 0.75f);
		Button(layer, "ButtonRestart", 0.5f, 0.6f);
		Button(layer, "ButtonMenu", 0.5f, 0.45f);
		if (withBuy)
		{
			Button(layer, "ButtonBuy", 0.5f, 0.3f);
		}
		// The toggles flank ButtonResume on its row, at x 0.35 and 0.65.
		layer.buttonMusic = Toggle(layer, "ButtonMusic", 0.35f, 0.75f);
		layer.buttonSound = Toggle(layer, "ButtonSound", 0.65f, 0.75f);
		layer.prefabBuy = buy;
		return Prefab(layer).gameObject;
	}

	static GameObject LevelLayer()
	{
		LayerLevel layer = Manager<LayerLevel>("LayerLevel");
		layer.textHeader = Text(layer, "textHeader", 0.5f, 0.7f, "", null, false);
		layer.textResult = Text(layer, "textResult", 0.5f, 0.55f, "", null, false);
		Button(layer, "ButtonOK", 0.75f, 0.45f);
		return Prefab(layer).gameObject;
	}

	static void GameOver()
	{
		GameOver over = Manager<GameOver>("GameOver");
		over.textResult = Text(over, "textResult", 0.5f, 0.75f, "", null, false);
		over.buttonMenu = Button(over, "ButtonMenu", 0.3f, 0.45f);
		// Each caption sits under its button at the same x, 0.12 lower.
		over.textMenu = Text(over, "textMenu", 0.3f, 0.33f, "Menu").transform;
		Button(over, "ButtonRestart", 0.5f, 0.45f);
		over.buttonBuy = Button(over, "ButtonBuy", 0.7f, 0.45f).gameObject;
		over.textBuy = Text(over, "textBuy", 0.7f, 0.33f, "Buy").gameObject;
		Button(over, "ButtonShare", 0.5f, 0.2f);
		over.prefabBuy = BuyLayer();
		// TextsScale gets the two caption transforms, the menu one and the buy one.
		Obj("TextsScale").AddComponent<TextsScale>().texts = new[] { over.textMenu, over.textBuy.transform };
	}
}
