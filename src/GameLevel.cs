/*
 * Runs a play session. Every timerTime seconds of scaled time it spawns either a ball or, when the
 * bomb countdown runs out, a bomb. Popped balls call AddPoint, which adds to the score and
 * advances the level every countBall pops, pausing under a level layer. Score and level live in
 * static fields that other scenes read, and shared points at the running instance. setGameOver
 * marks the game as over, and the next timer tick loads the GameOver scene.
 */
using UnityEngine;

public class GameLevel : ManagerButton
{
	public static int maxScore = 0;	
	public static int score;
	public static int scaleScore = 1;
	
	public static GameLevel shared;
	
	public GameObject[] ball;
	public GameObject bomb;
	
	public GameObject labelScore;
	public TextMesh textScore;
	public GameObject labelLevel;
	public TextMesh textLevel;
	public Sprite spriteEndGame;
	
	private float timer;
	private int bombTime;
	private int bombMaxTime;
	
	public GameObject prefabPause;
	public GameObject prefabPausePremium;
	public GameObject prefabLevel;
	private UnityEngine.Object layerPause;
	private UnityEngine.Object layerLevel;
	
	public static int level = 1;
	public static int countBall = 10;
	public static float timerTime = 2.0f;
	public static float timerAll = 0.0f;
	public static int sizeBall = 2;
	private bool gameOver = false;
	
	void Start()
	{
		Invoker.setScreenName (Application.loadedLevelName);
		
		if (Config.getEnableMusic())
		{
			Config.setMusicNow(true);
		}
		
		shared = this;
		maxScore = Config.getInt (ParamInt.MaxScore);
		score = 0;
		level = 1;
		InitTime (true);
		countBall = 10;
		
		textScore.text = "0";
		textLevel.text = "1";
		
		Bounds bounds = labelLevel.GetComponent<Renderer>().bounds;
		Vector3 pos = new Vector3(bounds.size.x, 0.0f, 0.0f);
		
		float sizeX = labelScore.GetComponent<Renderer>().bounds.size.x;
		if (pos.x < sizeX)
		{
			pos.x = sizeX;
		}
		
		textScore.transform.Translate(pos);
		textLevel.transform.Translate(pos);
		
		timer = timerTime;
		
		// This must run before the bomb countdown below, because that countdown reads bombMaxTime.
		initPremium ();
		
		// The integer Random.Range excludes its maximum, so the value is 2 to bombMaxTime. Since
		// GenerateBall decrements first, the first bomb comes on tick 2 at the earliest.
		bombTime = Random.Range (1, bombMaxTime) + 1;
		
		// These swaps put two random prefabs from the first four slots into slots 0 and 1, so the
		// level-1 pair varies from game to game.
		int rand = Random.Range (0, 4);
		GameObject temp = ball [0];
		ball [0] = ball [rand];
		ball [rand] = temp;
		
		rand = Random.Range (0, 4);
		temp = ball [1];
		ball [1] = ball [rand];
		ball [rand] = temp;
	}
	
	public void initPremium() {
		if (Config.getPremium()) {
			bombMaxTime = 15;
			scaleScore = 2;
			
			// A pause layer that is already open is swapped for its premium version.
			if (layerPause) {
				Destroy(layerPause);
				layerPause = Instantiate(prefabPausePremium);
			}
		} else {
			bombMaxTime = 30;
			scaleScore = 1;
		}
	}
	
	public static void InitTime(bool enable)
	{
		if (enable)
		{
			// sizeBall is the number of prefabs GenerateBall picks from: 2 at level 1, 3 at level
			// 2 and 4 from level 3 on. Speed rises by 5% per level, so level 4 runs at 1.2x.
			if (level > 2)
			{
				sizeBall = 1 + 3;
			}
			else
			{
				sizeBall = level + 1;
			}
			
			Time.timeScale = 1.0f + (level * 0.05f);
		}
		else
		{
			// A zero time scale stops physics and makes deltaTime zero, which also halts the spawn
			// timer.
			Time.timeScale = 0.0f;
		}
	}
	
	void Update()
	{
		CheckButtons ();
		
		timer -= Time.deltaTime;
		timerAll += Time.deltaTime;
		
		if (timer < 0.0f)
		{
			timer = timerTime;
			
			// setGameOver resets the timer, so the scene change comes one timerTime later. The
			// time scale is restored first, because a pause may have set it to zero.
			if (gameOver)
			{
				InitTime(true);
				Application.LoadLevel("GameOver");
				Destroy(this);
			}
			else
			{
				GenerateBall();
			}
		}
		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			ClickSound();
			
			// Back closes an open layer, or else opens the pause layer.
			ButtonPause();
		}
	}
	
	void GenerateBall()
	{
		bombTime--;
		if (bombTime <= 0)
		{
			// From here on the countdown is 1 to bombMaxTime-1 ticks.
			bombTime = Random.Range(1, bombMaxTime);
			GameObject obj = Instantiate(bomb);
			obj.name = "Bomb";
		}
		else
		{
			GameObject obj = Instantiate(ball[Random.Range(0, sizeBall)]);
			// The name Init contains no "Ball", so landed balls ignore it until InitBall renames
			// it.
			obj.name = "Init";
		}
	}	
	
	public static void AddPoint()
	{
		// For example, at level 3 with premium each pop is worth 10*3*2 = 60 points.
		score += 10 * level * scaleScore;
		shared.textScore.text = "" + score;
		
		countBall--;
		if (countBall < 1)
		{
			// Level 2 needs 20 pops, level 3 needs 30, and so on. Play stays paused until the
			// level layer is closed.
			countBall = (++level) * 10;
			shared.textLevel.text = "" + level;
			InitTime(false);
			shared.layerLevel = Instantiate(shared.prefabLevel);
		}
		
		if (score > maxScore)
		{
			maxScore = score;
			Config.setInt(ParamInt.MaxScore, maxScore);
		}
	}
	
	public static void setGameOver(Vector2 pos)
	{
		// Only the first call has any effect; later calls are ignored.
		if (!shared.gameOver)
		{
			shared.timer = timerTime;
			shared.gameOver = true;
			GameObject obj = new GameObject("spriteGameOver");
			obj.AddComponent<SpriteRenderer>().sprite = shared.spriteEndGame;
			obj.transform.position = pos;
		}
	}
	
	/// <summary>
	/// Closes the level layer before the pause layer. It returns false when neither is open, and
	/// the caller then opens the pause layer.
	/// </summary>
	public bool ButtonBack()
	{
		if (layerLevel)
		{
			Destroy(layerLevel);
			InitTime(true);
			return true;
		}
		else if (layerPause)
		{
			Destroy(layerPause);
			InitTime(true);
			return true;
		}
		
		return false;
	}
	
	public void ButtonPause()
	{
		if (ButtonBack()) return;
		
		if (Config.getPremium()) {
			layerPause = Instantiate(prefabPausePremium);
		} else {
			layerPause = Instantiate(prefabPause);
		}
		
		InitTime(false);
	}
	
	public void OnDestroy()
	{
		// The score is submitted only when this session's score equals the stored best.
		if (score == maxScore) {
			Invoker.submitLeaderbordScore();
		}
		
		shared = null;
	}
}
