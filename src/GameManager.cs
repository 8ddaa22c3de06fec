/*
 * Runs one play session as a singleton. Awake hooks OnGameStart2 to EventManager.OnGameStart, and
 * OnDestroy unhooks it. The spawn methods clear old games with Init, then lay out two to four Game
 * prefabs side by side across the camera width. Update counts the timer down, and SetTopLevel
 * records the highest floor reached; either can end the session through GameOver. GameOver runs a
 * delayed sequence that finishes in onGameOver, which plays the win animation or opens the finish
 * window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using static GameEnum;

public class GameManager : MonoBehaviour
{
	public enum GameState
	{
		Playing,
		GameOver,
		Pause,
	}

	//state
	public GameState gameState = GameState.GameOver;
	public GameObject gamePrefab;

	private string levelName;
	private List<GameObject> gameList = new List<GameObject>();
	private int topLevel_;
	/// <summary>
	/// The backing field is written only through Cxor.SetVal and read back through Cxor.GetVal, so
	/// all access must go through this property.
	/// </summary>
	private int topLevel
	{
		get { return Cxor.GetVal(topLevel_); }
		set { topLevel_ = Cxor.SetVal(value); }
	}
	
	//instance
	private static GameManager _instance;
	public static GameManager Instance { get { return _instance; } }
	
	private void Awake()
	{
		_instance = this;
		topLevel = 0;
		EventManager.OnGameStart += OnGameStart2;
		IapManager.init ();
	}
	
	private void OnDestroy()
	{
		EventManager.OnGameStart -= OnGameStart2;
	}
	
	private void Update()
	{
		// The initial state is GameOver, so Update does nothing until gameState is set to another
		// value.
		if (gameState == GameState.GameOver)
			return;

		// The timer falls in every state other than GameOver, but only LimitTime mode ends the
		// game on it.
		Vo_GData.gameTime -= Time.deltaTime;

		if (Vo_GData.gameMode == GameMode.LimitTime)
		{
			if (Vo_GData.gameTime < 0)
			{
				Vo_GData.gameTime = 0;
				// GameOver sets gameState to GameOver, so later frames return early and this
				// branch cannot fire twice.
				GameOver();
			}
		}
	}
	
	public void Init()
	{
		// Calls DestroyAllObj on each game before destroying its object, then empties the list so
		// the next spawn starts from zero games.
		foreach (GameObject gameObj in gameList)
		{
			Game game = gameObj.GetComponent<Game>();
			if (game)
			{
				game.DestroyAllObj();
			}

			Destroy(gameObj);
		}
		gameList.Clear();
	}
	
	public void GameReady()
	{
		Service.getInstance ().game_setDataOnStart ();
	}

	/// <summary>
	/// Starts the game.
	/// </summary>
	public void StartGame()
	{
		topLevel = 0;
		// The coroutine runs at the first yield, so levelName below is set before the fade
		// finishes.
		StartCoroutine(StartGameCoroutine());

		string modeStr = string.Empty;
		string difficultyStr = string.Empty;
		
		switch (Vo_GData.gameMode)
		{
		case GameMode.LimitFloor:
			modeStr = "LimitFloor";
			break;
		case GameMode.LimitTime:
			modeStr = "LimitTime";
			break;
		case GameMode.Infinite:
			modeStr = "Infinite";
			break;
		}
		
		switch (Vo_GData.gameDifficulty)
		{
		case EnumDifficulty.D_2:
			difficultyStr = "Easy";
			break;
		case EnumDifficulty.D_3:
			difficultyStr = "Normal";
			break;
		case EnumDifficulty.D_4:
			difficultyStr = "Hard";
			break;
		}

		// For example, LimitTime on D_4 gives "LimitTime_Hard". A difficulty outside the three
		// cases leaves an empty suffix, such as "Infinite_".
		levelName = modeStr + "_" + difficultyStr;
	}
	
	private IEnumerator StartGameCoroutine()
	{
		CameraControl.Instance.CameraFadeIn(0.5f);
		yield return new WaitForSeconds(0.5f);
		CameraControl.Instance.CameraFadeOut(0.5f);
		// The game window is enabled only after the 0.5 s wait, together with the fade-out.
		WindowManager.EnableWindow(EnumWindow.W_Game, true);
	}
	
	private void OnGameStart2()
	{
		if (Vo_GData.gameMode == GameMode.LimitTime)
		{
			// Refills the countdown that Update drains, so a new LimitTime round starts from the
			// configured maximum.
			Vo_GData.gameTime = Service.getInstance ().f_getConfig ().mode_time_max;
		}

		Service.getInstance ().game_UseDJOnSG ();
	}
	
	public void GameOver()
	{
		Vo_GData.time_finishGame = Time.time;

		gameState = GameState.GameOver;
		StartCoroutine(GameOverCoroutine());
	}
	
	private IEnumerator GameOverCoroutine()
	{
		EventManager.NotifyOnFailed();
		// The failed notice goes out at once and the game-over notice two seconds later; the
		// outcome is chosen only after that.
		yield return new WaitForSeconds(2.0f);
		EventManager.NotifyOnGameOver();

		onGameOver ();
	}

	private void onGameOver() 
	{
		if (Vo_GData.gameMode == GameMode.LimitTime) 
		{
			// Simplifies to gameTime <= 0. With a max of 60 and gameTime clamped to 0, 60 >= 60
			// holds and the round counts as won.
			if ((Service.getInstance ().f_getConfig ().mode_time_max - Vo_GData.gameTime) >= (Service.getInstance ().f_getConfig ().mode_time_max)) 
			{
				GameObject obj = GameObject.FindGameObjectWithTag("Win_Game");
				
				// A win also needs the Win_Game object to be active. Otherwise control falls
				// through to the finish window.
				if (obj != null && obj.activeSelf)
				{
					obj.GetComponent<Win_Game>().playAim();
					return;
				}
			}
		} 
		else if (Vo_GData.gameMode == GameMode.LimitFloor) 
		{
			if (GetTopLevel () >= Service.getInstance ().f_getConfig ().mode_floor_max) 
			{
				GameObject obj = GameObject.FindGameObjectWithTag("Win_Game");
				
				if (obj != null && obj.activeSelf)
				{
					obj.GetComponent<Win_Game>().playAim();
					return;
				}
			}
		}

		WindowManager.EnableWindow(EnumWindow.W_Finish, true);
	}

	public void SpawnGames(float width, float space, int count)
	{
		// With width 3, space 0.5 and count 2: allWidth = 6.5. At centerX 0 the left edge is
		// -3.25, so the centres are -1.75 and 1.75.
		float allWidth = width * count + space * (count - 1);	// width of all games
		float centerX = Camera.main.transform.position.x;	//中心x坐标
		float camPosY = Camera.main.transform.position.y; // 摄像机y坐标
		float halfLeftX = centerX - allWidth / 2.0f;	// 第一个游戏的左坐标
		float posX = halfLeftX + width / 2.0f;	// 第一个游戏的中心点x坐标

		for (int i = 0; i < count; ++i)
		{
			GameObject gameObj = Instantiate(gamePrefab, new Vector3(posX, camPosY, 0.0f), Quaternion.identity) as GameObject;
			if (gameObj)
			{
				gameList.Add(gameObj);
				Game game = gameObj.GetComponent<Game>();
                if (game)
                {
                    // The building spawner gets its width before OnGameReady, so setup can use it.
                    game.buildingSpwaner.outsideWidth = width;
                    game.OnGameReady();
                }
			}
			posX += width + space;
		}
	}

	public void SpawnTwoGames()
	{
		// The zoom is set before ScreenToWorldPoint so the measured width matches the new view.
		Camera.main.orthographicSize = 4.0f;
		BgManager.Instance.SetBackground();
		Init();
		
		// Get camera's width
		float leftX = Camera.main.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f)).x;
		float rightX = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0.0f, 0.0f)).x;
		float width = rightX - leftX;
		
		float space = 0.5f;	// 左右边距和游戏间距
		// Three spaces are the two outer margins plus one gap. For a width of 10: (10 - 1.5) / 2 =
		// 4.25 per game.
		float gameWidth = (width - space * 3) / 2.0f;	// 每个游戏的宽
		
		SpawnGames(gameWidth, space, 2);
	}

	public void SpawnThreeGames()
	{
		Camera.main.orthographicSize = 5.0f;
		BgManager.Instance.SetBackground();
		Init();
		
		// Get camera's width
		float leftX = Camera.main.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f)).x;
		float rightX = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0.0f, 0.0f)).x;
		float width = rightX - leftX;
		
		float space = 0.4f;	// 左右边距和游戏间距
		// Four spaces are two margins plus two gaps, spread over three games.
		float gameWidth = (width - space * 4) / 3.0f;	// 每个游戏的宽
		
		SpawnGames(gameWidth, space, 3);
	}

	public void SpawnFourGames()
	{
		Camera.main.orthographicSize = 6.0f;
		BgManager.Instance.SetBackground();
		Init();
		
		// Get camera's width
		float leftX = Camera.main.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f)).x;
		float rightX = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0.0f, 0.0f)).x;
		float width = rightX - leftX;
		
		float space = 0.3f;	// 左右边距和游戏间距
		// Five spaces are two margins plus three gaps, spread over four games.
		float gameWidth = (width - space * 5) / 4.0f;	// 每个游戏的宽
		
		SpawnGames(gameWidth, space, 4);
	}
    
    public void SetTopLevel(int level)
	{
		// Only a higher level is taken; equal or lower reports are ignored.
		if (topLevel < level)
		{
			topLevel = level;

			ManagerGame.updateFloor (topLevel);
			
			// In LimitFloor mode, reaching the configured floor count ends the game.
			if (Vo_GData.gameMode == GameMode.LimitFloor && topLevel >= Service.getInstance().f_getConfig().mode_floor_max)
			{
				GameOver();
			}
		}
	}
	
	public int GetTopLevel()
	{
		return topLevel;
	}
}
