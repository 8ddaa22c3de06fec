/*
 * Fills and runs the end-of-game result window. Start wires the five buttons, and each
 * OnCreateWindow runs init. init clears every widget, then fills the panel for the current game
 * mode, updates the per-difficulty best floor or time through Service, and submits a score when
 * the login state reads "true". It then shows the role, the share-or-abandon button and the
 * difficulty badge. The times init stores are read again by the leaderboard button, so that
 * handler depends on init having run for the current game. Closing returns to the menu; spending
 * an item starts a new game instead.
 */
using UnityEngine;

public class Win_Finish : Win_Base
{
	public UIButton btn_Close;
	public UIButton btn_Share;
	public UIButton btn_Abandon;
	public UIButton btn_PAgain;
	public UIButton btn_TestLB;

	public GameObject mode_LT;
	public GameObject mode_LF;
	public GameObject mode_I;
	public GameObject newRecord;
	/// <summary>
	/// Static flag set to true at the end of each init; nothing in this file sets it back to false.
	/// </summary>
	public static bool finishGame = false;

	public GameObject Role1;
	public GameObject Role2;
	public GameObject Role3;

	public GameObject Diff_2;
	public GameObject Diff_3;
	public GameObject Diff_4;

	public GameObject showShareGift;

	public UILabel lab_Finish;
	public UILabel lab_f_i_1;
	public UILabel lab_f_i_2;
	public UILabel lab_f_i_3;

	/// <summary>
	/// Both times are kept only in the form Cxor.SetVal returns, so read and write them through the
	/// properties, never through the backing fields.
	/// </summary>
	private float jcTime_LT_;
	private float jcTime_LT
	{
		get{return Cxor.GetVal(jcTime_LT_);}
		set{jcTime_LT_=Cxor.SetVal(value);}
	}

	private float jcTime_LF_;
	private float jcTime_LF
	{
		get{return Cxor.GetVal(jcTime_LF_);}
		set{jcTime_LF_=Cxor.SetVal(value);}
	}
	
	void Start()
	{
		UIEventListener.Get(btn_Close.gameObject).onClick=obc_close;
		UIEventListener.Get(btn_Share.gameObject).onClick=obc_share;
		UIEventListener.Get(btn_Abandon.gameObject).onClick=obc_close;
		UIEventListener.Get(btn_PAgain.gameObject).onClick=obc_pAgain;
		UIEventListener.Get(btn_TestLB.gameObject).onClick=obc_testLB;

	}
	public override bool OnCreateWindow(GameEnum.EnumWindow theEunmWindowID)
	{
		
		// init runs before the base call, so the panel is filled before the window becomes active;
		// the scale tween added here is destroyed again on disable.
		init ();
		WindowManager.addTweenScale(gameObject, 0.3f);
		// 完全显示，有碰撞机的才能点击
		return base.OnCreateWindow(theEunmWindowID);
	}
	
	public override bool OnDisableWindow(GameEnum.EnumWindow theEunmWindowID)
	{
		
		clear ();
		Destroy (gameObject.GetComponent<TweenScale> ());
		
		return base.OnDisableWindow(theEunmWindowID);
	}
	
	private void init()
	{
		clear ();
		// Floor-mode time starts at 100000 and is set only by a finished floor run.
		jcTime_LF = 100000;
		jcTime_LT = 0;
		SoundSource.Instance.PlayClip("finish");
		Service s = Service.getInstance ();
		string isLogin = SDKInterface.instance.m4399_userLoginState ();

		if(Vo_GData.gameMode == GameEnum.GameMode.LimitTime)
		{
			mode_LT.SetActive(true);
			// The shown value is mode_time_max minus gameTime: with a max of 60 and gameTime 12.5
			// it is 47.5, formatted as "47.500". It reaches the max only when gameTime is 0 or
			// less, which takes the else branch.
			jcTime_LT  = s.f_getConfig().mode_time_max - Vo_GData.gameTime;
			if(jcTime_LT<s.f_getConfig().mode_time_max)
			{
				lab_Finish.text = string.Format(s.f_getConfig().ctx_finish_lt,jcTime_LT.ToString("0.000"));
			}
			else
			{
				lab_Finish.text = s.f_getConfig().ctx_finish_lt_v;
				
				// The login state is a string; only the exact value "true" submits, and null
				// counts as logged out.
				if(isLogin!=null && isLogin.Equals("true"))
				{
					SDKInterface.instance.m4399_submitScore(ManagerGameEnum.getCurrMode(),ManagerGameEnum.getCurrDiff(),GameManager.Instance.GetTopLevel(),false);
				}
			}
			updateNewRecord_Time(jcTime_LT);

		}else if(Vo_GData.gameMode == GameEnum.GameMode.LimitFloor)
		{
			mode_LF.SetActive(true);
			int maxFloor  = s.f_getConfig().mode_floor_max;
			int CurrentLevel = GameManager.Instance.GetTopLevel();
			if(CurrentLevel<maxFloor)
			{
				lab_Finish.text = string.Format(s.f_getConfig().ctx_finish_lf,CurrentLevel.ToString());
			}
			else
			{
				lab_Finish.text = s.f_getConfig().ctx_finish_lf_v;
				// A finished floor run keeps its real elapsed time, rounded to whole seconds when sent.
				jcTime_LF  = Vo_GData.time_finishGame - Vo_GData.time_startGame;
				if(isLogin!=null && isLogin.Equals("true"))
				{
					// For example, 83.6 seconds is submitted as 84.
					SDKInterface.instance.m4399_submitScore(ManagerGameEnum.getCurrMode(),ManagerGameEnum.getCurrDiff(),Mathf.RoundToInt(jcTime_LF),false);
				}
			}		
			// The floor record is checked whether or not the run reached mode_floor_max.
			updateNewRecord_Floor (CurrentLevel);

		}else if(Vo_GData.gameMode == GameEnum.GameMode.Infinite)
		{
			mode_I.SetActive (true);
			int CurrentLevel = GameManager.Instance.GetTopLevel();
			// Infinite mode always reports the elapsed time and top level, and submits the level
			// on every finish when logged in.
			float f1 =  Vo_GData.time_finishGame - Vo_GData.time_startGame;
			lab_f_i_1.text = string.Format(s.f_getConfig().ctx_finish_i_1, f1.ToString("0.000"));
			lab_f_i_2.text = string.Format(s.f_getConfig().ctx_finish_i_2, CurrentLevel.ToString());
			lab_f_i_3.text = s.f_getConfig().ctx_finish_i_3;

			updateNewRecord_Floor (CurrentLevel);
			if(isLogin!=null && isLogin.Equals("true"))
			{
				SDKInterface.instance.m4399_submitScore(ManagerGameEnum.getCurrMode(),ManagerGameEnum.getCurrDiff(),GameManager.Instance.GetTopLevel(),false);
			}

		}
		showRole ();
		showShareOrAbandon (s);
		showDiff ();

		finishGame = true;
		// The count is read before this finish is added: a stored count of 5 shows the rate prompt
		// and then becomes 6, while a count of 0 never shows it.
		if (s.game_getGameTimes () > 0 && s.game_getGameTimes () % 5 == 0) {
			RateManager.Instance.ShowRate();
		}
		s.game_addGameTimes ();
	}

	private void showDiff()
	{
		if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_2) 
		{
			Diff_2.SetActive (true);
		} else if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_3) 
		{
			Diff_3.SetActive (true);
		} else if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_4) 
		{
			Diff_4.SetActive (true);
		} 
	}

	private void showShareOrAbandon(Service service)
	{
		// Owning at least one "DJ_6" shows Share, otherwise Abandon; clear hid both, so exactly
		// one is visible after init. The gift marker shows only when msg_showP103_Share returns
		// false.
		if (service.p_getItemCount ("DJ_6") > 0) {
			btn_Share.gameObject.SetActive(true);
			if(!ManagerShowGift.msg_showP103_Share())
			{
				showShareGift.SetActive(true);
			}else{
				showShareGift.SetActive(false);
			}
		} else {
			btn_Abandon.gameObject.SetActive(true);
		}
	}

	private void updateNewRecord_Floor(int currFloor)
	{
		// Only a floor strictly higher than the stored best for this difficulty is saved and
		// announced; equalling it shows nothing.
		if (currFloor > Service.getInstance ().p_getMaxFloor(Vo_GData.gameDifficulty))
		{
			Service.getInstance().p_setMaxFloor(currFloor,Vo_GData.gameDifficulty);
			WindowManager.addTweenScaleBigTo1(newRecord, 0.5f);
			newRecord.SetActive(true);
		}
	}

	private void updateNewRecord_Time(float jcTime)
	{
		// A higher value counts as better here; zero or negative times are never recorded.
		if (jcTime > 0 && jcTime > Service.getInstance ().p_getBestTime(Vo_GData.gameDifficulty))
		{
			Service.getInstance().p_setBestTime(jcTime,Vo_GData.gameDifficulty);
			WindowManager.addTweenScaleBigTo1(newRecord, 0.5f);
			newRecord.SetActive(true);
		}
	}
	
	private string getFloor()
	{
		int f = GameManager.Instance.GetTopLevel ();
		if (f > Service.getInstance ().p_getMaxFloor(Vo_GData.gameDifficulty)) 
		{
			Service.getInstance().p_setMaxFloor(f,Vo_GData.gameDifficulty);
			WindowManager.addTweenScaleBigTo1(newRecord, 0.5f);
			newRecord.SetActive(true);
		}
		return f > 0 ? f.ToString () : "1";
	}

	private void clear()
	{
		// Hides every optional widget and empties the labels so nothing from the previous result
		// survives; the tween left on newRecord by an earlier record is removed too.
		Role1.SetActive (false);
		Role2.SetActive (false);
		Role3.SetActive (false);

		mode_LT.SetActive (false);
		mode_LF.SetActive (false);
		mode_I.SetActive (false);

		btn_Abandon.gameObject.SetActive (false);
		btn_Share.gameObject.SetActive (false);

		Destroy(newRecord.GetComponent<TweenScale>());
		newRecord.SetActive (false);


		Diff_2.SetActive (false);
		Diff_3.SetActive (false);
		Diff_4.SetActive (false);

		lab_Finish.text = string.Empty;
		lab_f_i_1.text = string.Empty;
		lab_f_i_2.text = string.Empty;
		lab_f_i_3.text = string.Empty;

	}

	private void showRole()
	{
		Role1.SetActive (false);
		Role2.SetActive (false);
		Role3.SetActive (false);
		if(Service.getInstance().p_getCurRId().Equals("R_1"))
		{
			Role1.SetActive (true);
		}else if(Service.getInstance().p_getCurRId().Equals("R_2"))
		{
			Role2.SetActive (true);
		}else if(Service.getInstance().p_getCurRId().Equals("R_3"))
		{
			Role3.SetActive (true);
		}
	}

	#region Click Event //////////////////////////////////////////////////////////////

	private void obc_close(GameObject go)
	{
		// Both the Close and Abandon buttons use this handler.
		OnDisableWindow(m_WindowID);
		WindowManager.EnableWindow(GameEnum.EnumWindow.W_Menu, true);
	}

	private void obc_share(GameObject go)
	{
		ScreenYCMshot.getInstance().share();
		UIManager.getInstance ().showP103_Share ();

	}

	public void showShareGift_f(bool b)
	{
		showShareGift.SetActive (b);
	}

	private void obc_pAgain(GameObject go)
	{
		// Spends one "DJ_6"; on success the window closes, the games for the current difficulty
		// are spawned, then GameReady runs before StartGame. A difficulty outside D_2 to D_4
		// spawns nothing. If the item can't be spent, "P_3" is passed to
		// WindowManager.EnableWindow_G instead.
		if (Service.getInstance().p_useItem("DJ_6",1))
		{
			OnDisableWindow(m_WindowID);
			switch (Vo_GData.gameDifficulty)
			{
				case GameEnum.EnumDifficulty.D_2:
				GameManager.Instance.SpawnTwoGames ();
				break;
				case GameEnum.EnumDifficulty.D_3:
				GameManager.Instance.SpawnThreeGames ();
				break;
				case GameEnum.EnumDifficulty.D_4:
				GameManager.Instance.SpawnFourGames ();
				break;
				default:
				break;
			}
			GameManager.Instance.GameReady ();
			GameManager.Instance.StartGame ();
		}
		else
		{
			WindowManager.EnableWindow_G (false, "P_3"); 
		}

	}
	private void obc_testLB(GameObject go)
	{
		// A completed run submits with the last argument true, an incomplete one only opens the
		// leaderboard. Floor mode checks the top level against mode_floor_max and sends the
		// rounded jcTime_LF; time mode checks jcTime_LT against mode_time_max and sends the top
		// level. Any other mode always submits the top level.
		if (Vo_GData.gameMode == GameEnum.GameMode.LimitFloor)
		{
			if (GameManager.Instance.GetTopLevel () >= Service.getInstance ().f_getConfig ().mode_floor_max)
			{
				SDKInterface.instance.m4399_submitScore(ManagerGameEnum.getCurrMode(),ManagerGameEnum.getCurrDiff(),Mathf.RoundToInt(jcTime_LF),true);
			}else
			{
				SDKInterface.instance.m4399_openLeaderboardUI(ManagerGameEnum.getCurrMode(),ManagerGameEnum.getCurrDiff());
			}
		} else if (Vo_GData.gameMode == GameEnum.GameMode.LimitTime)
		{
			if (jcTime_LT  >= Service.getInstance ().f_getConfig ().mode_time_max)
			{
				SDKInterface.instance.m4399_submitScore(ManagerGameEnum.getCurrMode(),ManagerGameEnum.getCurrDiff(),GameManager.Instance.GetTopLevel(),true);
			}else
			{
				SDKInterface.instance.m4399_openLeaderboardUI(ManagerGameEnum.getCurrMode(),ManagerGameEnum.getCurrDiff());
			}
		} else 
		{
			SDKInterface.instance.m4399_submitScore(ManagerGameEnum.getCurrMode(),ManagerGameEnum.getCurrDiff(),GameManager.Instance.GetTopLevel(),true);
		}
			
	}

	#endregion
}
