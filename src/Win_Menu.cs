/*
 * Drives the main menu window: it wires button clicks, keeps the play-chance counter and item
 * toggles in step with Service item counts, lets the player pick a difficulty page in a centred
 * scroll view, and starts a game in one of three modes. Starting a mode or using the random item
 * spends one DJ_6, and when that fails WindowManager opens the gift window with a pay id.
 * WindowManager keeps the registry of windows and tracks which one is current, and Windows
 * activates the UI children at start.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Win_Menu : Win_Base {

	/// <summary>
	/// These are static, so the toggles keep their state when the menu is closed and reopened.
	/// refreshDJ7 to refreshDJ9 turn each flag into which button of its pair is visible.
	/// </summary>
	public static bool dj7_use = true;
	public static bool dj8_use = true;
	public static bool dj9_use = true;

	/// <summary>
	/// Stays true only until the first OnCreateWindow finishes, so the startup pop-up check runs
	/// once per run of the app.
	/// </summary>
	public static bool startup = true;

	public UIButton btn_LimitFloor;
	public UIButton btn_LimitTime;
	public UIButton btn_Infinite;

	public UIButton btn_AddOpp;
	public UIButton btn_AddOppBg;
	public UIButton btn_L;
	public UIButton btn_R;
	public UIButton btn_Gift;

	public UIButton btn_ModeClose;
	public UIButton btn_LB;

	public UIButton btn_Setting;
	public UIButton btn_SettingClose;

	public UIButton btn_BGM;
	public UIButton btn_Sound;
	public UIButton btn_GiveScore;
	public UIButton btn_ResumeBuy;

	public GameObject modeUIObj;
	public GameObject go_dif2;
	public GameObject go_dif3;
	public GameObject go_dif4;
	public GameObject go_oppTimeBg;

	public GameObject go_guide;

	public GameObject go_setting;
	public GameObject go_dontBgm;
	public GameObject go_dontSound;

	public UILabel lab_Opp;
	public UILabel lab_dj7Num;
	public UILabel lab_dj8Num;
	public UILabel lab_dj9Num;
	public UILabel lab_dj10Num;
	public UILabel lab_oppTime;

	public UIScrollView sv_diff;
	public UICenterOnChild g_coc_diff;

	public UIButton btn_dj7_use;
	public UIButton btn_dj7_unUse;
	public UIButton btn_dj8_use;
	public UIButton btn_dj8_unUse;
	public UIButton btn_dj9_use;
	public UIButton btn_dj9_unUse;
	public UIButton btn_dj10;

	public RoleInfo role1Obj;
	public RoleInfo role2Obj;
	public RoleInfo role3Obj;

	void Start() {
		// Assigning onClick replaces any earlier handler on that object. btn_AddOpp and
		// btn_AddOppBg both route to obc_AddOpp.
		UIEventListener.Get(btn_Setting.gameObject).onClick = obc_Setting;
		UIEventListener.Get(btn_SettingClose.gameObject).onClick = obc_SettingClose;
		UIEventListener.Get(btn_BGM.gameObject).onClick = obc_BGM;
		UIEventListener.Get(btn_Sound.gameObject).onClick = obc_Sound;
		UIEventListener.Get(btn_GiveScore.gameObject).onClick = obc_GiveScore;
		UIEventListener.Get(btn_ResumeBuy.gameObject).onClick = obc_ResumeBuy;

		UIEventListener.Get(btn_AddOpp.gameObject).onClick = obc_AddOpp;
		UIEventListener.Get(btn_AddOppBg.gameObject).onClick = obc_AddOpp;
		UIEventListener.Get(btn_Gift.gameObject).onClick = obc_Gift;
		UIEventListener.Get(btn_LB.gameObject).onClick = obc_LB;

		UIEventListener.Get(btn_LimitFloor.gameObject).onClick = obc_LimitFloor;
		UIEventListener.Get(btn_LimitTime.gameObject).onClick = obc_LimitTime;
		UIEventListener.Get(btn_Infinite.gameObject).onClick = obc_Infinite;

		UIEventListener.Get(btn_L.gameObject).onClick = obc_L;
		UIEventListener.Get(btn_R.gameObject).onClick = obc_R;

		UIEventListener.Get(btn_dj7_use.gameObject).onClick = obc_dj7;
		UIEventListener.Get(btn_dj7_unUse.gameObject).onClick = obc_dj7_un;
		
		UIEventListener.Get(btn_dj8_use.gameObject).onClick = obc_dj8;
		UIEventListener.Get(btn_dj8_unUse.gameObject).onClick = obc_dj8_un;
		
		UIEventListener.Get(btn_dj9_use.gameObject).onClick = obc_dj9;
		UIEventListener.Get(btn_dj9_unUse.gameObject).onClick = obc_dj9_un;

		UIEventListener.Get(btn_dj10.gameObject).onClick = obc_dj10;

		// The settings panel starts hidden, and auto_init then prepares the mode panel while
		// keeping it out of sight.
		go_setting.SetActive(false); 		
		auto_init();
	}

	public void auto_init() {
		StartCoroutine(auto_init_());
	}

	IEnumerator auto_init_() {
		// The mode panel is activated at zero scale so its scroll view can be set up unseen, with
		// a frame between steps. At the end it is restored to full scale and hidden again.
		modeUIObj.transform.localScale = Vector3.zero;
		modeUIObj.SetActive(true);
		yield return null;
		// Removing the handler before adding it keeps a single scrollFinish handler, even if
		// auto_init runs more than once.
		if (sv_diff.onDragFinished != null) sv_diff.onDragFinished -= scrollFinish;
		sv_diff.onDragFinished += scrollFinish;
		yield return null;
		g_coc_diff.CenterOn(go_dif2.transform);
		yield return null;
		modeUIObj.transform.localScale = Vector3.one;
		modeUIObj.SetActive(false);
	}

	public override bool OnDisableWindow(GameEnum.EnumWindow theEunmWindowID) {
		return base.OnDisableWindow(theEunmWindowID);
	}

	public override bool OnCreateWindow(GameEnum.EnumWindow theEunmWindowID) {
		// init runs before base.OnCreateWindow, so labels and toggles are current by the time the
		// window is shown.
		init();
		StopCoroutine("showDj6Time");
		bool rs = base.OnCreateWindow(theEunmWindowID);
		// On the first opening only, P101 is shown when msg_showP101 is false. Otherwise P102 is
		// shown only if msg_showP102_Menu is also true.
		if(startup) {
			if(!ManagerShowGift.msg_showP101()) {
					UIManager.getInstance().showP101();
			} else if(ManagerShowGift.msg_showP101() && ManagerShowGift.msg_showP102_Menu()) { 
				UIManager.getInstance().showP102();
			}
		} else if(Win_Finish.finishGame) {
					
		}
		StartCoroutine(showDj6Time());
		startup = false;
		return rs;
	}

	/// <summary>
	/// Resets the guide and countdown overlays, then syncs the item toggles, the counts and the
	/// three role panels. The guide is shown if ManagerGuide reports guide mode.
	/// </summary>
	void init() {
		go_guide.SetActive(false);
		go_oppTimeBg.SetActive(false);  
		init_btn_DJ();
		// All four flags are false, so no label plays the scale tween on opening.
		refreshNum(false, false, false, false);
		refreshRole();
		if(ManagerGuide.isGuide()) {
			go_guide.SetActive(true);
		}
	}

	/// <summary>
	/// Loops forever with a one-second wait. The countdown is shown only while Service exists, the
	/// DJ_6 count is below opportunity_max and Clock has a CountDown; in every other case
	/// oppTimeNull hides it.
	/// </summary>
	IEnumerator showDj6Time() {
		while(true) {
			Service serv = Service.getInstance();
			if(serv != null && serv.p_getItemCount("DJ_6") < serv.f_getConfig().opportunity_max) {
				CountDown cd = Clock.getInstance().getCountDown();
				if(cd != null) {
					if(serv.p_getItemCount("DJ_6") < serv.f_getConfig().opportunity_max) {
						go_oppTimeBg.SetActive(true);
						lab_oppTime.text = cd.getCDStr4ACT();
					} else {
						oppTimeNull();
					}
				} else {
					oppTimeNull();
				}
			} else {
				oppTimeNull();
			}
			yield return new WaitForSeconds(1);
		}
	}

	void oppTimeNull() {
		go_oppTimeBg.SetActive(false);
		lab_oppTime.text = String.Empty;
	}

	void refreshRole() {
		role1Obj.refreshRoleInfo();
		role2Obj.refreshRoleInfo();
		role3Obj.refreshRoleInfo();
	}

	void init_btn_DJ() {
		refreshDJ();
	}

	void refreshDJ() {
		refreshDJ7();
		refreshDJ8();
		refreshDJ9();
	}

	void refreshDJ9() {
		if (dj9_use) {
			btn_dj9_use.gameObject.SetActive(true);
			btn_dj9_unUse.gameObject.SetActive(false);
		} else {
			btn_dj9_use.gameObject.SetActive(false);
			btn_dj9_unUse.gameObject.SetActive(true);
		}
	}

	void refreshDJ8() {
		if (dj8_use) {
			btn_dj8_use.gameObject.SetActive(true);
			btn_dj8_unUse.gameObject.SetActive(false);
		} else {
			btn_dj8_use.gameObject.SetActive(false);
			btn_dj8_unUse.gameObject.SetActive(true);
		}
	}

	void refreshDJ7() {
		if (dj7_use) {
			btn_dj7_use.gameObject.SetActive(true);
			btn_dj7_unUse.gameObject.SetActive(false);
		} else {
			btn_dj7_use.gameObject.SetActive(false);
			btn_dj7_unUse.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Writes the chance counter as count/max, for example 3 of 5 as "3/5". The per-item labels are
	/// only written while the mode panel is open, and each true flag makes that label play the
	/// scale tween.
	/// </summary>
	public void refreshNum(bool dj7, bool dj8, bool dj9, bool dj6) {
		Service serv = Service.getInstance();

		lab_Opp.text = serv.p_getItemCount("DJ_6") + "/" + serv.f_getConfig().opportunity_max;

		if (modeUIObj.activeSelf) {
			setDJNum(dj7, dj8, dj9, dj6);
		}
	}

	/// <summary>
	/// In guide mode the D_3 and D_4 pages and both arrows are hidden, leaving only D_2. Otherwise
	/// the pages are shown again and the grid is repositioned to lay them out. The arrows then
	/// follow the centred page: D_2 shows only the right arrow, D_3 shows both, and D_4 shows only
	/// the left.
	/// </summary>
	void scrollFinish() {
		if(ManagerGuide.isGuide()) {
			btn_L.transform.gameObject.SetActive(false);
			btn_R.transform.gameObject.SetActive(false);
			go_dif3.SetActive(false);
			go_dif4.SetActive(false);
		} else {
			go_dif3.SetActive(true);
			go_dif4.SetActive(true);
			g_coc_diff.gameObject.GetComponent<UIGrid>().Reposition();
			if (g_coc_diff.centeredObject.GetInstanceID() == go_dif2.GetInstanceID()) {
				btn_L.transform.gameObject.SetActive(false);
				btn_R.transform.gameObject.SetActive(true);
			} else if (g_coc_diff.centeredObject.GetInstanceID() == go_dif3.GetInstanceID()) {
				btn_L.transform.gameObject.SetActive(true);
				btn_R.transform.gameObject.SetActive(true);
			} else if (g_coc_diff.centeredObject.GetInstanceID() == go_dif4.GetInstanceID()) {
				btn_L.transform.gameObject.SetActive(true);
				btn_R.transform.gameObject.SetActive(false);
			} else {

			}
		}
	}

	/// <summary>
	/// Opens the mode panel centred on the last chosen difficulty and updates the item labels
	/// without animation.
	/// </summary>
	public void OnOpen_Mode() {
		SoundSource.Instance.PlayClip("roleChoose");

		modeUIObj.SetActive(true);
		auto_scroll();
		setDJNum(false, false, false, false);

		bool bo = false; 
		// Each toggle is set from stock: a count below 1 forces it off, and any stock turns it on,
		// so a toggle switched off earlier comes back on here while the item is held. For example,
		// a DJ_8 count of 0 shows the unUse button of that pair.
		if (Service.getInstance().p_getItemCount("DJ_7") < 1) {
			dj7_use = false;
			bo = true;
		} else {
			dj7_use = true;
		}

		if (Service.getInstance().p_getItemCount("DJ_8") < 1) {
			dj8_use = false;
			bo = true;
		} else {
			dj8_use = true;
		}

		if (Service.getInstance().p_getItemCount("DJ_9") < 1) {
			dj9_use = false;
			bo = true;
		} else {
			dj9_use = true;
		}

		refreshDJ();
		
		if(Service.getInstance().p_getItemCount("DJ_6") < 1) {
			bo = true;
		}
	}

	public void auto_scroll() {
		StartCoroutine(auto_scroll_());
	}

	/// <summary>
	/// Waits one frame after the panel is activated before centring, and another before
	/// scrollFinish so the arrows match the new page. A difficulty other than D_2 to D_4 leaves the
	/// current centring as it is.
	/// </summary>
	IEnumerator auto_scroll_() {
		yield return null;
		if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_2) {
			g_coc_diff.CenterOn(go_dif2.transform);
		} else if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_3) {
			g_coc_diff.CenterOn(go_dif3.transform);
		} else if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_4) {
			g_coc_diff.CenterOn(go_dif4.transform);
		}
		yield return null;
		scrollFinish();
	}

	void setDJNum(bool dj7, bool dj8, bool dj9, bool dj6) {
		setDJNum(dj7, lab_dj7Num, "DJ_7");
		setDJNum(dj8, lab_dj8Num, "DJ_8");
		setDJNum(dj9, lab_dj9Num, "DJ_9");

		setDJ10Num(dj6);
	}

	/// <summary>
	/// lab_dj10Num shows the count of the DJ_6 item.
	/// </summary>
	void setDJ10Num(bool play) {
		if (play) {
			addTweenScaleBigTo1(lab_dj10Num.gameObject);
		}
		lab_dj10Num.text = Service.getInstance().p_getItemCount("DJ_6").ToString();
	}

	/// <summary>
	/// A positive count turns the matching flag on and refreshes all three toggles, while a count
	/// of 0 leaves the flag as it is. The label then shows the count.
	/// </summary>
	void setDJNum(bool play, UILabel lab, string itemId) {
		if (play) {
			addTweenScaleBigTo1(lab.gameObject);
		}
		int num = Service.getInstance().p_getItemCount(itemId);
		if (num > 0) {
			switch (itemId) {
			case "DJ_7":
				dj7_use = true;
				break;
			case "DJ_8":
				dj8_use = true;
				break;
			case "DJ_9":
				dj9_use = true;
				break;
			default:
				break;
			}
			refreshDJ();
		}
		lab.text = num.ToString();
	}

	public void OnClose_Mode() {
		SoundSource.Instance.PlayClip("roleChoose");
		modeUIObj.SetActive(false);
	}

	/// <summary>
	/// Acts only when one DJ_6 is spent. It sets the mode, lets chooseD fix the difficulty and
	/// spawn the games, then calls GameReady and StartGame and closes this window. Otherwise it
	/// opens the gift window with pay id P_3. obc_LimitTime and obc_Infinite follow the same steps
	/// with their own modes.
	/// </summary>
	void obc_LimitFloor(GameObject go) {

		if(Service.getInstance().p_useItem("DJ_6", 1)) {
			Vo_GData.gameMode = GameEnum.GameMode.LimitFloor;
			chooseD();
			
			GameManager.Instance.GameReady();
			GameManager.Instance.StartGame();
			
			OnDisableWindow(m_WindowID);
		} else {
			WindowManager.EnableWindow_G(false, "P_3");
		}
	}
	void obc_LimitTime(GameObject go) {
		if(Service.getInstance().p_useItem("DJ_6", 1)) {

			Vo_GData.gameMode = GameEnum.GameMode.LimitTime;
			chooseD();
			
			GameManager.Instance.GameReady();
			GameManager.Instance.StartGame ();
			OnDisableWindow(m_WindowID);
		} else {
			WindowManager.EnableWindow_G(false, "P_3");
		}
	}
	void obc_Infinite(GameObject go) {
		if(Service.getInstance().p_useItem("DJ_6", 1)) {

			Vo_GData.gameMode = GameEnum.GameMode.Infinite;
			chooseD();
			
			GameManager.Instance.GameReady();
			GameManager.Instance.StartGame ();
			OnDisableWindow(m_WindowID);
		} else {
			WindowManager.EnableWindow_G(false, "P_3");
		}
	}

	/// <summary>
	/// Reads the difficulty from the centred page. The D_4 page gives D_4 and four games, and the
	/// D_3 page gives D_3 and three games. Anything else, including no centred page, falls back to
	/// D_2 and two games.
	/// </summary>
	void chooseD() {
		if (g_coc_diff.centeredObject != null
			 && g_coc_diff.centeredObject.GetInstanceID() == go_dif4.GetInstanceID()) {
				Vo_GData.gameDifficulty = GameEnum.EnumDifficulty.D_4;
				GameManager.Instance.SpawnFourGames();
		} else if (g_coc_diff.centeredObject != null
					&& g_coc_diff.centeredObject.GetInstanceID() == go_dif3.GetInstanceID()) {
			Vo_GData.gameDifficulty = GameEnum.EnumDifficulty.D_3;	
			GameManager.Instance.SpawnThreeGames();
		} else {
			Vo_GData.gameDifficulty = GameEnum.EnumDifficulty.D_2;
			GameManager.Instance.SpawnTwoGames();
		}
	}

	/// <summary>
	/// Steps one page left, from D_4 to D_3 or from D_3 to D_2, and nothing moves on D_2.
	/// scrollFinish then updates the arrows: moving from D_4 to D_3 shows both.
	/// </summary>
	void obc_L(GameObject go) {
		if (g_coc_diff.centeredObject.GetInstanceID() == go_dif4.GetInstanceID()) {
			g_coc_diff.CenterOn(go_dif3.transform);
		} else if (g_coc_diff.centeredObject.GetInstanceID() == go_dif3.GetInstanceID()) {
			g_coc_diff.CenterOn(go_dif2.transform);
		}
		scrollFinish();
	}

	/// <summary>
	/// Mirrors obc_L: D_2 goes to D_3, D_3 goes to D_4, and there is no move on D_4.
	/// </summary>
	void obc_R(GameObject go) {
		if (g_coc_diff.centeredObject.GetInstanceID() == go_dif2.GetInstanceID()) {
			g_coc_diff.CenterOn(go_dif3.transform);
		} else if (g_coc_diff.centeredObject.GetInstanceID() == go_dif3.GetInstanceID()) {
			g_coc_diff.CenterOn(go_dif4.transform);
		}
		scrollFinish();
	}

	void obc_AddOpp(GameObject go) {
		WindowManager.EnableWindow_G(false, "P_3");
	}

	void obc_Gift(GameObject go) {
		UIManager.getInstance().showP7();
	}

	void obc_LB(GameObject go) {
		// Opens the leaderboard for the current mode and difficulty taken from ManagerGameEnum.
		SDKInterface.instance.m4399_openLeaderboardUI(ManagerGameEnum.getCurrMode(), ManagerGameEnum.getCurrDiff());
	}

	/// <summary>
	/// Turning an item off needs no stock check.
	/// </summary>
	void obc_dj7(GameObject go) {
		dj7_use = false;
		refreshDJ7();
	}

	/// <summary>
	/// Turning an item on needs at least one in stock. Without it, the gift window opens with this
	/// item's pay id: P_4 here, P_6 for DJ_8 and P_5 for DJ_9.
	/// </summary>
	void obc_dj7_un(GameObject go) {

		if(Service.getInstance().p_getItemCount("DJ_7") > 0) {
			dj7_use = true;
			refreshDJ7();
		} else {
			WindowManager.EnableWindow_G(false, "P_4");
		}

	}

	void obc_dj8(GameObject go) {
		dj8_use = false;
		refreshDJ8();
	}

	void obc_dj8_un(GameObject go) {
		if(Service.getInstance().p_getItemCount("DJ_8") > 0) {
			dj8_use = true;
			refreshDJ8();
		} else {
			WindowManager.EnableWindow_G(false, "P_6");
		}
	}

	void obc_dj9(GameObject go) {
		dj9_use = false;
		refreshDJ9();
	}

	void obc_dj9_un(GameObject go) {
		if(Service.getInstance().p_getItemCount("DJ_9") > 0) {
			dj9_use = true;
			refreshDJ9();
		} else {
			WindowManager.EnableWindow_G(false, "P_5");
		}
	}

	/// <summary>
	/// Spends one DJ_6, and dj_useDJ10 then returns an item id. refreshNum makes that item's label
	/// play the scale tween, and an id other than DJ_7 to DJ_9 refreshes nothing. Without a DJ_6,
	/// the P_3 gift window opens.
	/// </summary>
	void obc_dj10(GameObject go) {
		if(Service.getInstance().p_useItem("DJ_6", 1)) {
			string djId = Service.getInstance().dj_useDJ10();
			if(djId.Equals("DJ_7")) {
				refreshNum(true, false, false, false);
			} else if(djId.Equals("DJ_8")) {
				refreshNum(false, true, false, false);
			} else if(djId.Equals("DJ_9")) {
				refreshNum(false, false, true, false);
			}
			SoundSource.Instance.PlayClip("roleChoose");
		} else {
			WindowManager.EnableWindow_G(false, "P_3");
		}
	}

	void obc_Setting(GameObject go) {
		// Syncs the off overlays with the current audio settings each time the panel opens.
		go_setting.SetActive(true);
		checkBgm();
		checkSound();
	}

	/// <summary>
	/// The off overlay is shown when the setting is off and hidden when it is on, and checkBgm does
	/// the same for music.
	/// </summary>
	void checkSound() {
		if (SoundSource.Instance.getSoundSource()) {
			go_dontSound.SetActive(false);
		} else {
			go_dontSound.SetActive(true);
		}
	}

	void checkBgm() {
		if (BGM.Instance.getBGM()) {
			go_dontBgm.SetActive(false);
		} else {
			go_dontBgm.SetActive(true);
		}
	}

	void obc_SettingClose(GameObject go) {
		go_setting.SetActive(false);
	}

	/// <summary>
	/// Flips the music setting, then refreshes its overlay to match.
	/// </summary>
	void obc_BGM(GameObject go) {
		if(BGM.Instance.getBGM()) {
			BGM.Instance.setBGM(false);
		} else {
			BGM.Instance.setBGM(true);
		}

		checkBgm();
	}

	void obc_Sound(GameObject go) {
		if(SoundSource.Instance.getSoundSource()) {
			SoundSource.Instance.setSoundSource(false);
		} else {
			SoundSource.Instance.setSoundSource(true);
		}
		checkSound();
	}

	void obc_GiveScore(GameObject go) {

	}

	void obc_ResumeBuy(GameObject go) {

	}

	/// <summary>
	/// Serves as the tween end callback and notifies the NumUI of all four labels, whichever label
	/// finished.
	/// </summary>
	public void finish() {
		lab_dj7Num.gameObject.GetComponent<NumUI>().OnNumUI_Finish();
		lab_dj8Num.gameObject.GetComponent<NumUI>().OnNumUI_Finish();
		lab_dj9Num.gameObject.GetComponent<NumUI>().OnNumUI_Finish();
		lab_dj10Num.gameObject.GetComponent<NumUI>().OnNumUI_Finish(); 
	}

	/// <summary>
	/// Adds a fresh TweenScale on each call. It shrinks the object from 1.8x to 1x over 0.6 s and
	/// calls finish when done.
	/// </summary>
	public void addTweenScaleBigTo1(GameObject go) {
		TweenScale ts = go.AddComponent<TweenScale>();
		ts.to = new Vector3(1f, 1f, 1f);
		ts.from = new Vector3(1.8f, 1.8f, 1.8f);
		ts.duration = 0.6f;
		ts.SetOnFinished(new EventDelegate.Callback(finish));
	}
}

/// <summary>
/// Maps window ids to Win_Base instances and tracks the current window. A window must be registered
/// through RegistWindow before EnableWindow or DisableWindow looks it up, since the dictionary
/// indexer throws on a missing key.
/// </summary>
public class WindowManager {
	public static Dictionary<GameEnum.EnumWindow, Win_Base> m_WindowList = new Dictionary<GameEnum.EnumWindow, Win_Base>();

	private static GameEnum.EnumWindow ms_CurtWindow = GameEnum.EnumWindow.W_None;

	public static GameEnum.EnumWindow msp_CurtWindow { get { return ms_CurtWindow; } set { ms_CurtWindow = value; } }

	public static Win_Base EnableWindow_G(bool disableOther, string payId) {
		// The pay id is stored before W_Gift is enabled, so it is already set when that window's
		// OnCreateWindow runs.
		Win_Gift.w_payId = payId;
		return EnableWindow(GameEnum.EnumWindow.W_Gift, disableOther);
	}
	
	/// <summary>
	/// Only a window whose OnCreateWindow returns true becomes current. With disableOther, the
	/// previous current window is disabled first unless it is the same window. On false, the
	/// current window stays unchanged.
	/// </summary>
	public static Win_Base EnableWindow(GameEnum.EnumWindow theEnunmWindow, bool disableOther)
	{
		Win_Base theWindow = m_WindowList[theEnunmWindow];
		if (theWindow.OnCreateWindow(theEnunmWindow))
		{
			if (disableOther && msp_CurtWindow != theEnunmWindow)
			{
				DisableWindow(msp_CurtWindow);
			}
			msp_CurtWindow = theEnunmWindow;
		}
		return theWindow;
	}

	public static void DisableWindow(GameEnum.EnumWindow theEnunmWindow)
	{
		// W_None is the starting current window, so the first EnableWindow with disableOther
		// returns here instead of looking up W_None. DisableWindow never resets msp_CurtWindow.
		if(theEnunmWindow == GameEnum.EnumWindow.W_None) {
			return;
		}
		Win_Base theWindow = m_WindowList[theEnunmWindow];
		theWindow.OnDisableWindow(theEnunmWindow);
	}

	public static void RegistWindow(Win_Base theWindow)
	{
		// The first window registered for an id is kept, and later ones with the same id are
		// ignored.
		if (m_WindowList.ContainsKey(theWindow.m_WindowID))
		{
			return;
		}
		m_WindowList.Add(theWindow.m_WindowID, theWindow);
	}

	/// <summary>
	/// Acts only when the object has no TweenScale yet, growing it from 0 to full size over time
	/// seconds. An existing tween is left as it is.
	/// </summary>
	public static void addTweenScale(GameObject go, float time) {
		if (go.GetComponent<TweenScale>() == null) {
			go.AddComponent<TweenScale>();
			TweenScale ts = go.GetComponent<TweenScale>();
			ts.from = new Vector3(0, 0, 0);
			ts.to = new Vector3(1, 1, 1);
			ts.duration = time;
		}
	}

	/// <summary>
	/// Uses the same guard as addTweenScale, shrinking the object from 22x to 1x and playing the
	/// newRecord clip when the tween ends.
	/// </summary>
	public static void addTweenScaleBigTo1(GameObject go, float time) {
		if (go.GetComponent<TweenScale>() == null) {
			go.AddComponent<TweenScale>();
			TweenScale ts = go.GetComponent<TweenScale>();
			ts.from = new Vector3(22, 22, 22);
			ts.to = new Vector3(1, 1, 1);
			ts.duration = time;

			ts.SetOnFinished(new EventDelegate.Callback(playSound));
		}
	}

	private static void playSound() {
		SoundSource.Instance.PlayClip("newRecord");
	}
}

public class Windows : MonoBehaviour {
	public GameObject ui;

	void Start() {
		// Activates each direct child of ui once at start, while deeper descendants keep their own
		// active flags.
		int maxChildCount = ui.transform.childCount;
		for(int i = 0; i < maxChildCount; ++i) {
			GameObject go = ui.transform.GetChild(i).gameObject;
			go.SetActive(true);
		}
	}
}
