/*
 * Drives the in-game HUD: life and gem icons, the floor and time labels, and a mode intro element.
 * Each OnCreateWindow runs init. init clears all icons, enables as many life-slot backgrounds as
 * the difficulty allows, fills lives from the current game data, and instantiates the mode's intro
 * UI, tweening it toward its label. Update then refreshes the time label every frame until the
 * game is over. The public setters update lives, gems and floor, and getBloodPos or getGemPos
 * return the position of the next empty icon.
 */
using UnityEngine;

public class Win_Game : Win_Base
{
	public GameObject go_Blood_d1;
	public GameObject go_Blood_d2;
	public GameObject go_Blood_d3;
	public GameObject go_Blood_d4;

	public GameObject go_Blood1;
	public GameObject go_Blood2;
	public GameObject go_Blood3;
	public GameObject go_Blood4;
	public GameObject go_gem1;
	public GameObject go_gem2;
	public GameObject go_gem3;
	public GameObject go_gem4;
	public GameObject go_gem5;

	public UILabel lab_floor;
	public UILabel lab_time;

	public Transform MSUI_LT;
	public Transform MSUI_LF;
	public Transform MSUI_I;

	public Transform ModeStartUI;
	private Transform MSUIObj;

	public GameObject guide_blood;
	public GameObject guide_gem;
	public GameObject guide_flame;
	public GameObject guide_go;
	public GameObject guide_jump;
	public Animator animator;


	public override bool OnCreateWindow(GameEnum.EnumWindow theEunmWindowID)
	{
		
		init ();
		// 完全显示，有碰撞机的才能点击
		return base.OnCreateWindow(theEunmWindowID);
	}
	
	public override bool OnDisableWindow(GameEnum.EnumWindow theEunmWindowID)
	{
		return base.OnDisableWindow(theEunmWindowID);
	}

	void Update()
	{
		// Time mode formats Vo_GData.gameTime from zero; floor and infinite modes format the span
		// from time_startGame to the current Time.time. The label stops changing once the state is
		// GameOver.
		if (GameManager.Instance.gameState != GameManager.GameState.GameOver)
		{
			if (Vo_GData.gameMode == GameEnum.GameMode.LimitTime) 
			{
				lab_time.text = ShowTime.showTime_s (0, Vo_GData.gameTime);
			} else if (Vo_GData.gameMode == GameEnum.GameMode.LimitFloor || Vo_GData.gameMode == GameEnum.GameMode.Infinite) 
			{
				lab_time.text = ShowTime.showTime_s(Vo_GData.time_startGame, Time.time);
			} 
		}
	}
	
	private void init()
	{
		clear ();
		Vo_GData gameData = Service.getInstance ().game_getDataGaming ();
		// D_2, D_3 and D_4 enable two, three and four slot backgrounds; any other difficulty
		// leaves all four hidden.
		if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_2) 
		{
			go_Blood_d1.SetActive(true);
			go_Blood_d2.SetActive(true);
		} else if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_3) 
		{
			go_Blood_d1.SetActive(true);
			go_Blood_d2.SetActive(true);
			go_Blood_d3.SetActive(true);
		} else if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_4) 
		{
			go_Blood_d1.SetActive(true);
			go_Blood_d2.SetActive(true);
			go_Blood_d3.SetActive(true);
			go_Blood_d4.SetActive(true);
		} 
		setBlood (gameData.blood);

		if (Vo_GData.gameMode == GameEnum.GameMode.LimitTime)
		{
			// Overrides the "0'000''" that clear set.
			lab_time.text = "60'000''";
			// A new intro object is instantiated on every creation, and MSUIObj keeps only the
			// latest one; infinite mode gets no tween.
			MSUIObj = Instantiate(MSUI_LT) as Transform;
			addTweenTransform(MSUIObj, lab_time.transform);
		} else if (Vo_GData.gameMode == GameEnum.GameMode.LimitFloor)
		{
			MSUIObj = Instantiate(MSUI_LF) as Transform;
			addTweenTransform(MSUIObj, lab_floor.transform);
		} else if (Vo_GData.gameMode == GameEnum.GameMode.Infinite)
		{
			MSUIObj = Instantiate(MSUI_I) as Transform;
		} 
	}

	private void addTweenTransform(Transform fObj, Transform aimTransform)
	{
		// Tweens the given object from ModeStartUI's transform to the target after a one-second
		// delay, over one second.
		GameObject go = fObj.gameObject;
		go.AddComponent<TweenTransform>();
		TweenTransform tt = go.GetComponent<TweenTransform> ();
		if(tt!=null)
		{
			tt.from=ModeStartUI.transform;
			tt.to=aimTransform.transform;
			tt.delay = 1;
			tt.duration=1;
		}
	}

	public void playAim()
	{
		animator.gameObject.SetActive (true);
	}

	public void stopAim()
	{
		animator.gameObject.SetActive (false);
	}

	private void clear()
	{
		go_Blood1.SetActive (false);
		go_Blood2.SetActive (false);
		go_Blood3.SetActive (false);
		go_Blood4.SetActive (false);

		go_Blood_d1.SetActive (false);
		go_Blood_d2.SetActive (false);
		go_Blood_d3.SetActive (false);
		go_Blood_d4.SetActive (false);

		go_gem1.SetActive (false);
		go_gem2.SetActive (false);
		go_gem3.SetActive (false);
		go_gem4.SetActive (false);
		go_gem5.SetActive (false);

		lab_floor.text = "0";
		lab_time.text = "0'000''";
		// The animation stays off until playAim turns it on.
		animator.gameObject.SetActive (false);
	}

	public void setBlood(int blood)
	{
		// The thresholds clamp the count: 6 lights all four icons, 3 lights the first three, and 0
		// or a negative value lights none.
		if (blood >= 4) {
			go_Blood1.SetActive (true);
			go_Blood2.SetActive (true);
			go_Blood3.SetActive (true);
			go_Blood4.SetActive (true);
		} else if (blood >= 3) {
			go_Blood1.SetActive (true);
			go_Blood2.SetActive (true);
			go_Blood3.SetActive (true);
			go_Blood4.SetActive (false);
		} else if (blood >= 2) {
			go_Blood1.SetActive (true);
			go_Blood2.SetActive (true);
			go_Blood3.SetActive (false);
			go_Blood4.SetActive (false);
		} else if (blood >= 1) {
			go_Blood1.SetActive (true);
			go_Blood2.SetActive (false);
			go_Blood3.SetActive (false);
			go_Blood4.SetActive (false);
		} else {
			go_Blood1.SetActive (false);
			go_Blood2.SetActive (false);
			go_Blood3.SetActive (false);
			go_Blood4.SetActive (false);
		}
	}

	public void setGem(int gem)
	{
		// Same pattern with five icons: 7 shows all five, 2 shows the first two.
		if (gem >= 5) {
			go_gem1.SetActive (true);
			go_gem2.SetActive (true);
			go_gem3.SetActive (true);
			go_gem4.SetActive (true);
			go_gem5.SetActive (true);
		} else if (gem >= 4) {
			go_gem1.SetActive (true);
			go_gem2.SetActive (true);
			go_gem3.SetActive (true);
			go_gem4.SetActive (true);
			go_gem5.SetActive (false);
		} else if (gem >= 3) {
			go_gem1.SetActive (true);
			go_gem2.SetActive (true);
			go_gem3.SetActive (true);
			go_gem4.SetActive (false);
			go_gem5.SetActive (false);
		} else if (gem >= 2) {
			go_gem1.SetActive (true);
			go_gem2.SetActive (true);
			go_gem3.SetActive (false);
			go_gem4.SetActive (false);
			go_gem5.SetActive (false);
		} else if (gem >= 1) {
			go_gem1.SetActive (true);
			go_gem2.SetActive (false);
			go_gem3.SetActive (false);
			go_gem4.SetActive (false);
			go_gem5.SetActive (false);
		} else {
			go_gem1.SetActive (false);
			go_gem2.SetActive (false);
			go_gem3.SetActive (false);
			go_gem4.SetActive (false);
			go_gem5.SetActive (false);
		}
	}


	public void setFloor(int floor)
	{
		// Only floor mode clamps: with mode_floor_max 50, floor 52 shows "50"; other modes show
		// the raw value.
		if (Vo_GData.gameMode == GameEnum.GameMode.LimitFloor && floor > Service.getInstance ().f_getConfig ().mode_floor_max) 
		{
			floor=Service.getInstance ().f_getConfig ().mode_floor_max;
		}
		lab_floor.text = floor.ToString ();
	}

	// get blood pos
	public Vector3 getBloodPos()
	{
		Service s = Service.getInstance();
		int blood_max = s.game_BloodMax ();
		
		GameObject go = null;
		// The icon set is chosen by comparing game_BloodMax with the config maxima for D_4 and
		// D_3; any other value uses two icons. The result is the first inactive icon, or the last
		// one when all are lit. For example, with the D_3 maximum and only Blood1 lit, Blood2's
		// position is returned.
		if(blood_max == s.f_getConfig().blood_max_d4)
		{
			if(!go_Blood1.activeSelf)
			{
				go = go_Blood1;
			}else if(!go_Blood2.activeSelf)
			{
				go = go_Blood2;
			}else if(!go_Blood3.activeSelf)
			{
				go = go_Blood3;
			}else{
				go = go_Blood4;
			}
		}else if(blood_max == s.f_getConfig().blood_max_d3)
		{
			if(!go_Blood1.activeSelf)
			{
				go = go_Blood1;
			}else if(!go_Blood2.activeSelf)
			{
				go = go_Blood2;
			}else{
				go = go_Blood3;
			}
		}else{
			if(!go_Blood1.activeSelf)
			{
				go = go_Blood1;
			}else{
				go = go_Blood2;
			}
		}
		return go.transform.position;
	}

	// get gem pos
	public Vector3 getGemPos()
	{
		GameObject go = null;
		// Picks the first inactive gem icon; when all five are lit, gem5's position is returned.
		if(!go_gem1.activeSelf)
		{
			go = go_gem1;
		}else if(!go_gem2.activeSelf)
		{
			go = go_gem2;
		}else if(!go_gem3.activeSelf)
		{
			go = go_gem3;
		}else if(!go_gem4.activeSelf)
		{
			go = go_gem4;
		}else
		{
			go = go_gem5;
		}
		return go.transform.position;
	}
}
