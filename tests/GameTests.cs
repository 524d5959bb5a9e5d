/*
 * Drives the game scene through the host and checks what the player would see. The base Play
 * constructor gives each test a fresh host with empty saved settings, and this class's constructor
 * then taps into the game level. Tests place balls and bombs from the game's own prefabs with the
 * helpers, run frames, and then check score, scene, buttons, texts and the activity's printed
 * calls. Several tests switch off GameLevel.shared so that only the balls they place are in play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// The base constructor runs first and leaves the host on the main menu, so this tap starts
	/// every test inside the game level.
	/// </summary>
	public GameTests()
	{
		Run("tap ButtonPlay");
	}

	/// <summary>A ball of the game's own prefabs, put where balls appear at x, then frames run.</summary>
	static Ball Drop(int type, float x, int frames = 135)
	{
		// First throws if no prefab has the requested Ball type.
		GameObject ball = Object.Instantiate(GameLevel.shared.ball.First(prefab => prefab.GetComponent<Ball>().type == type));
		ball.name = "Init";
		// One frame runs before the position is set, and the position is then put at the same
		// height where the first test finds a fading ball.
		Engine.Frame();
		ball.transform.position = new Vector3(x, Global.getY(0.95f));
		// With frames set to 0 the ball is left at the top, so a caller can drop the last ball of
		// a group and then wait with UntilBurst.
		Host.Frames(frames);
		return ball.GetComponent<Ball>();
	}

	/// <summary>
	/// Stops at the first frame with a non-zero score, or after 200 frames so that a group that
	/// never bursts cannot hang the test; the assertion that follows then fails instead.
	/// </summary>
	static void UntilBurst()
	{
		for (int i = 0; i < 200 && GameLevel.score == 0; i++)
		{
			Engine.Frame();
		}
	}

	static void Load(string scene)
	{
		// LoadLevel only records the pending level for the end of the frame, so two frames run
		// before the new scene is checked.
		Application.LoadLevel(scene);
		Host.Frames(2);
	}

	static GameObject Bomb(Vector3 position)
	{
		// Follows the same order as Drop: create, run one frame, then place.
		GameObject bomb = Object.Instantiate(GameLevel.shared.bomb);
		Engine.Frame();
		bomb.transform.position = position;
		return bomb;
	}

	[Fact]
	public void BallsFadeInFallLandAndBurstForPointsAndTheWheelFollowsTheTouch()
	{
		// After 100 frames the only ball is still fading in at the top, with alpha between 0.1 and
		// 0.9.
		Host.Frames(100);
		InitBall fading = Engine.Live<InitBall>().Single();
		Assert.Equal(Global.getY(0.95f), fading.transform.position.y, 3);
		Assert.InRange(fading.GetComponent<SpriteRenderer>().color.a, 0.1f, 0.9f);
		Ball ball = fading.GetComponent<Ball>();
		Host.Frames(90);
		float landed = ball.transform.position.y;
		Host.Frames(10);
		// Once landed, the ball stays between its landed height and 5 over the next 10 frames.
		Assert.InRange(ball.transform.position.y, landed, 5);

		Run("wait 40");
		Assert.True(GameLevel.score > 0);
		// The best score is expected to be saved as soon as it is reached.
		Assert.Equal(GameLevel.score, Config.getInt(ParamInt.MaxScore));

		Transform wheel = Engine.Live<Player>().Single().transform;
		Run("tap 300 600");
		// A tap at screen x 300 moves the wheel to the matching world x and turns it.
		Assert.Equal(Global.ConvertScreenToPosX(300), wheel.position.x, 3);
		Assert.NotEqual(0, wheel.eulerAngles.z);
	}

	[Fact]
	public void TwoOfAColourStayAThirdBurstsTheGroupAndAnotherColourDoesNotJoin()
	{
		GameLevel.shared.enabled = false;
		Ball first = Drop(0, 5.5f), second = Drop(0, 5.5f);
		Ball other = Drop(1, 5.5f), top = Drop(1, 5.5f);
		Assert.Equal(0, GameLevel.score);
		Drop(1, 5.5f, 0);
		UntilBurst();
		// Three balls of colour 1 give 30, which is 10 each; the two colour-0 balls underneath add
		// nothing.
		Assert.Equal(30, GameLevel.score);
		Assert.True(other.GetComponent<SpriteAnimation>().enabled);
		Host.Frames(45);
		// 45 frames after the burst both colour-1 balls are gone, while the two colour-0 balls are
		// still there.
		Assert.False(other || top);
		Assert.True(first && second);
	}

	[Fact]
	public void ABallScoresOnceWhenABombAndABurstBothReachIt()
	{
		GameLevel.shared.enabled = false;
		Ball bottom = Drop(0, 5.5f);
		Drop(0, 5.5f);
		Drop(0, 5.5f, 0);
		UntilBurst();
		Assert.Equal(30, GameLevel.score);
		// The bomb is put on the bottom ball of the group that has just burst, and the score must
		// stay at 30.
		Bomb(bottom.transform.position);
		Host.Frames(5);
		Assert.Equal(30, GameLevel.score);
	}

	[Fact]
	public void ABombClearsTheBallsItPassesForDoublePointsWithPremiumAndGoesWhenItLeavesTheCup()
	{
		Config.setPremium(true);
		GameLevel.shared.initPremium();
		GameLevel.shared.enabled = false;
		Drop(0, 5.5f);
		Drop(1, 5.5f);
		GameObject bomb = Bomb(new Vector3(5.5f, Global.getY(0.95f)));
		Host.Frames(200);
		// Two balls of different colours are cleared by the bomb for 40 points, which is 10 each,
		// doubled by premium.
		Assert.Equal(40, GameLevel.score);
		Assert.False(bomb);
		Assert.Empty(Engine.Live<Ball>());
	}

	[Fact]
	public void LevelUpShowsTheLayerAndStopsTimeUntilOKOrBackAndAsksForAnAdAtLevelFour()
	{
		GameLevel.shared.enabled = false;
		// With countBall at 1, three same-colour drops are expected to bring a level-up, which
		// stops time and shows the level layer.
		GameLevel.countBall = 1;
		Drop(0, 5.5f);
		Drop(0, 5.5f);
		Drop(0, 5.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Level 2", Texts);
		Assert.Contains("Level 2: burst 18 balls", Texts);
		Run("tap ButtonOK");
		Assert.True(Time.timeScale > 1);

		// Level 3 makes the next level-up level 4, the level at which the activity is asked to
		// show ads.
		GameLevel.level = 3;
		GameLevel.countBall = 1;
		Drop(1, 5.5f);
		Drop(1, 5.5f);
		Drop(1, 5.5f);
		Assert.Contains("activity: showAds()", printed.ToString());
		Assert.Contains("Level 4", Texts);
		Assert.Contains("ButtonOK", Buttons);
		GameLevel.shared.enabled = true;
		// Back closes the level layer just as OK does, leaving only the pause button and time
		// running.
		Run("back");
		Assert.Equal(new[] { "ButtonPause" }, Buttons);
		Assert.True(Time.timeScale > 1);
	}

	[Fact]
	public void PauseStopsTimeAndMusicItsButtonsWorkAndBackClosesIt()
	{
		AudioSource music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
		Run("tap ButtonPause");
		Assert.Equal(0, Time.timeScale);
		Assert.False(music.isPlaying);
		Run("tap ButtonSound", "tap ButtonMusic", "tap ButtonResume");
		Assert.False(Config.getEnableSound() || Config.getEnableMusic());
		Assert.True(Time.timeScale > 0);
		// Music was switched off in the pause layer, so resuming does not start it again.
		Assert.False(music.isPlaying);

		Run("back", "tap ButtonMusic", "back");
		Assert.Equal(new[] { "ButtonPause" }, Buttons);
		// After these steps music is switched on again and plays, and only the pause button is
		// left.
		Assert.True(music.isPlaying && Time.timeScale > 0);

		Run("back", "tap ButtonBuy");
		Assert.Equal(new[] { "ButtonBuy", "ButtonBack" }, Buttons);
		GameLevel game = GameLevel.shared;
		Run("back", "tap ButtonRestart");
		// Restart builds a new GameLevel instance.
		Assert.NotSame(game, GameLevel.shared);
		Run("tap ButtonPause", "tap ButtonMenu");
		Assert.Equal("MenuMain", Scene);
	}

	[Fact]
	public void GameOverShowsTheEndThenTheScoreSubmitsTheBestAsksToRateOnceAndItsButtonsWork()
	{
		GameLevel.AddPoint();
		for (int i = 0; i < 10; i++)
		{
			// Ten balls of alternating colours are placed 0.8 apart, so no three balls of one
			// colour touch.
			Ball ball = Drop(i % 2, Global.getX(0.3f) + 0.8f * i, 0);
			// Without InitBall and Rigidbody2D, and renamed, the balls stay where they were put
			// and do not burst, which is expected to end the game.
			Object.Destroy(ball.GetComponent<InitBall>());
			Object.Destroy(ball.GetComponent<Rigidbody2D>());
			ball.name = "Ball";
		}
		Host.Frames(45 * 6);
		Assert.Equal("GameOver", Scene);
		Assert.Contains("Score: 10, best: 10", Texts);
		Assert.Contains("activity: submitScore(10)", printed.ToString());
		Assert.Contains("activity: showRateDialog(Rate the game?, Yes, No)", printed.ToString());
		// Picking option 0 answers Yes to the rate dialog, which turns the dialog off for later
		// games.
		Run("pick 0", "tap ButtonShare");
		Assert.False(Config.getEnableRateDialog());
		Assert.Contains("activity: shareFacebook(Score: 10, best: 10)", printed.ToString());

		foreach (var (button, scene) in new[] { ("ButtonRestart", "GameLevel"), ("ButtonMenu", "MenuMain") })
		{
			Load("GameOver");
			Run("tap " + button);
			Assert.Equal(scene, Scene);
		}
		Load("GameOver");
		Run("tap ButtonBuy");
		Assert.Equal(new[] { "ButtonBuy", "ButtonBack" }, Buttons);

		Config.setPremium(true);
		Load("GameOver");
		Assert.DoesNotContain("ButtonBuy", Buttons);
		// With premium and no buy button, the first button is expected at getX(0.3) + getY(0.2).
		Assert.Equal(Global.getX(0.3f) + Global.getY(0.2f), Host.Buttons()[0].transform.position.x, 3);
		// Across the four GameOver loads the rate dialog is asked for exactly once.
		Assert.Equal(1, printed.ToString().Split("showRateDialog").Length - 1);
	}
}
