/*
 * Drives the victory screen. OnVictoryStart picks the title sprite from the game mode, and
 * onVictoryFinish waits two frames and then three seconds before enabling the finish window. Modes
 * outside the three listed leave the title unchanged.
 */
using UnityEngine;
using System.Collections;

public class VictoryFinish : MonoBehaviour {
	public UISprite titleSprite;
	private delegate void OnVFDelegate ();

    // 声明这个事件
    private static event OnVFDelegate OnVictoryFinish;

	void Awake () {
	}

	public void OnVictoryStart(){
		switch(Vo_GData.gameMode){
		case GameEnum.GameMode.LimitTime:
			titleSprite.spriteName="LimitTime";
			break;
		case GameEnum.GameMode.LimitFloor:
			titleSprite.spriteName="LimitFloor";
			break;
		case GameEnum.GameMode.Infinite:
			titleSprite.spriteName="Infinite";
			break;
		}
	}

	public void onVictoryFinish(){
		StartCoroutine(victoryFinish());
	}

	IEnumerator victoryFinish(){
		yield return null;
		yield return null;
		yield return new WaitForSeconds(3);
		
		WindowManager.EnableWindow(GameEnum.EnumWindow.W_Finish, true);
	}
}
