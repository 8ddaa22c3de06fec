/*
 * Singleton that owns the iTween camera fade overlay and screen shake, and marks the game as
 * playing, recording the start time, when the start event fires.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour 
{
	public Texture2D cameraTexure;

	private static CameraControl _instance;
	public static CameraControl Instance { get { return _instance; } }

	void Awake()
	{
		_instance = this;

		// Adds the fade overlay with this texture at depth 200; CameraFadeIn then takes it to half
		// opacity and CameraFadeOut to clear.
		iTween.CameraFadeAdd (cameraTexure, 200);

		EventManager.OnGameStart += new EventManager.OnGameStartDelegate(OnGameStart);
		EventManager.OnGameOver += new EventManager.OnGameOverDelegate(OnGameOver);
	}

	void OnDestroy() {
		EventManager.OnGameStart -= new EventManager.OnGameStartDelegate(OnGameStart);
		EventManager.OnGameOver -= new EventManager.OnGameOverDelegate(OnGameOver);
	}

	void OnGameStart() {
		GameManager.Instance.gameState = GameManager.GameState.Playing;
		Vo_GData.time_startGame = Time.time;
	}

	void OnGameOver() {
		
	}

	public void CameraFadeIn(float time)
	{
		iTween.CameraFadeTo (0.5f, time);
	}

	public void CameraFadeOut(float time)
	{
		iTween.CameraFadeTo (0f, time);
	}

	public void CameraShake()
	{
		iTween.ShakePosition(gameObject, new Vector3(0.08f, 0.08f, 0), 0.6f);
	}

	public void Init()
	{
	}
}
