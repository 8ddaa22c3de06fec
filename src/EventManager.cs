/*
 * Central hub of static game events, each paired with a delegate type and a Notify method that
 * raises it. Any script subscribes with += and raises an event through its Notify method, which
 * passes any argument straight to every handler in subscription order. Because the events are
 * static they outlive scenes and objects, so subscribers such as Game and CameraControl remove
 * their handlers in OnDestroy.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {
	public delegate void OnGameReadyDelegate();
	/// <summary>
	/// Removing a handler works with a freshly built delegate of the same target and method, since
	/// delegate removal matches on those; this is how subscribers unsubscribe in OnDestroy.
	/// </summary>
	public static event OnGameReadyDelegate OnGameReady;
	public static void NotifyOnGameReady() {
		// A static event with no handlers is null, so this check turns raising it into a no-op
		// instead of a NullReferenceException. Every Notify method below follows the same pattern.
		if (OnGameReady != null) {
			OnGameReady();
		}
	}

	public delegate void OnGameStartDelegate();
	public static event OnGameStartDelegate OnGameStart;
	public static void NotifyOnGameStart() {
		if (OnGameStart != null) {
			// If one handler throws, the handlers after it are not called and the exception
			// reaches whoever called the Notify method.
			OnGameStart();
		}
	}

	public delegate void OnGameOverDelegate();
	public static event OnGameOverDelegate OnGameOver;
	public static void NotifyOnGameOver() {
		if (OnGameOver != null) {
			OnGameOver();
		}
	}

	public delegate void OnUpdateScoreDelegate(int score);
	public static event OnUpdateScoreDelegate OnUpdateScore;
	/// <summary>
	/// Score, combo, added score and added time are passed as int; rush passes a float rushTime,
	/// role unlocking passes a string id and the guide UI passes a bool.
	/// </summary>
	public static void NotifyOnUpdateScore(int score) {
		if (OnUpdateScore != null) {
			OnUpdateScore (score);
		}
	}

	public delegate void OnRestartDelegate();
	public static event OnRestartDelegate OnRestart;
	public static void NotifyOnRestart() {
		if (OnRestart != null) {
			OnRestart();
		}
	}

	public delegate void OnUpdateLifeDelegate();
	public static event OnUpdateLifeDelegate OnUpdateLife;
	public static void NotifyOnUpdateLife() {
		if (OnUpdateLife != null) {
			OnUpdateLife();
		}
	}

	public delegate void OnShowResultDelegate();
	public static event OnShowResultDelegate OnShowResult;
	public static void NotifyOnShowResult() {
		if (OnShowResult != null) {
			OnShowResult();
		}
	}

	public delegate void OnShowGuideDelegate();
	public static event OnShowGuideDelegate OnShowGuide;
	public static void NotifyOnShowGuide() {
		if (OnShowGuide != null) {
			OnShowGuide ();
		}
	}

	public delegate void OnSelectRoleDelegate();
	public static event OnSelectRoleDelegate OnSelectRole;
	public static void NotifyOnSelectRole() {
		if (OnSelectRole != null) {
			OnSelectRole ();
		}
	}

	public delegate void OnComboDelegate(int comboNum);
	public static event OnComboDelegate OnCombo;
	public static void NotifyOnCombo(int comboNum) {
		if (OnCombo != null) {
			OnCombo(comboNum);
		}
	}

	public delegate void OnUpdateAddScoreDelegate(int addScore);
	public static event OnUpdateAddScoreDelegate OnUpdateAddScore;
	public static void NotifyOnUpdateAddScore(int addScore) {
		if (OnUpdateAddScore != null) {
			OnUpdateAddScore(addScore);
		}
	}

	public delegate void OnAddTimeDelegate(int addTime);
	public static event OnAddTimeDelegate OnAddTime;
	public static void NotifyOnAddTime(int addTime) {
		if (OnAddTime != null) {
			OnAddTime(addTime);
		}
	}

	public delegate void OnModeStartEndDelegate();
	public static event OnModeStartEndDelegate OnModeStartEnd;
	public static void NotifyOnModeStartEnd() {
		if (OnModeStartEnd != null) {
			OnModeStartEnd();
		}
	}

	public delegate void OnFinishGameDelegate();
	public static event OnFinishGameDelegate OnFinishGame;
	public static void NotifyOnFinishGame() {
		if (OnFinishGame != null) {
			OnFinishGame();
		}
	}

	public delegate void OnUnlockRoleDelegate(string roleId);
	public static event OnUnlockRoleDelegate OnUnlockRole;
	public static void NotifyOnUnlockRole(string roleId) {
		if (OnUnlockRole != null) {
			OnUnlockRole(roleId);
		}
	}

	public delegate void OnShowGuideUIDelegate(bool isShow);
	public static event OnShowGuideUIDelegate OnShowGuideUI;
	public static void NotifyOnShowGuideUI(bool isShow) {
		if (OnShowGuideUI != null) {
			OnShowGuideUI(isShow);
		}
	}

	public delegate void OnFailedDelegate();
	public static event OnFailedDelegate OnFailed;
	public static void NotifyOnFailed() {
		if (OnFailed != null) {
			OnFailed();
		}
	}

	public delegate void OnRushDelegate(float rushTime);
	public static event OnRushDelegate OnRush;
	public static void NotifyOnRush(float rushTime) {
		if (OnRush != null) {
			OnRush(rushTime);
		}
	}

	public delegate void OnStopRushDelegate();
	public static event OnStopRushDelegate OnStopRush;
	public static void NotifyOnStopRush() {
		if (OnStopRush != null) {
			OnStopRush();
		}
	}
}
