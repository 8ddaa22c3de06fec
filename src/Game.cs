/*
 * Drives the run. On the ready event it sets the scroll threshold and base speed, resets its
 * position, has the building spawner lay out walls and floors, and spawns the player above the
 * first floor. Each physics step it shifts itself down and scrolls the backgrounds: at the
 * player's jump or rush speed while the player is above topY, otherwise at moveSpeed once the game
 * has started. Taps or clicks inside a horizontal zone centred on this object make the player
 * jump, and the start, game over and failure events switch movement on or off.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	public BuildingSpawner buildingSpwaner;

	public PlayerSpwaner playerSpwaner;

	public ObstacleSpawner obstacleSpawner;

	public float distanceToBtm;

	public float TopRate = 0.6f;

	private Player player;

	private Vector3 gameStartPoint;

	private Transform selfTransform;

	public float moveSpeed = 2f;

	public bool canMove; 

	private Vector3 bottomColliderPos;

	private float touchLeftX;
	private float touchRightX;
	private float topY;

	// Use this for initialization
	void Awake () {
		EventManager.OnGameReady += new EventManager.OnGameReadyDelegate (OnGameReady);
		EventManager.OnGameStart += new EventManager.OnGameStartDelegate (OnGameStart);
		EventManager.OnGameOver += new EventManager.OnGameOverDelegate (OnGameOver);
		EventManager.OnFailed += new EventManager.OnFailedDelegate (OnFailed);

		selfTransform = transform;
		gameStartPoint = transform.position;
	}

	void OnDestroy() {
		EventManager.OnGameReady -= new EventManager.OnGameReadyDelegate (OnGameReady);
		EventManager.OnGameStart -= new EventManager.OnGameStartDelegate (OnGameStart);
		EventManager.OnGameOver -= new EventManager.OnGameOverDelegate (OnGameOver);	
		EventManager.OnFailed -= new EventManager.OnFailedDelegate (OnFailed);	
	}
	// Update is called once per frame
	void Update () {

		if (player == null) {
			return;
		}

        // On devices only the first new touch inside the zone counts, so several taps in one frame
        // give a single jump; elsewhere the left mouse button is used.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (IsTouchInArea(Input.GetTouch(i).position)) {
						OnPlayerJump();
						break;
					}
                }
            }
        }else if (Input.GetMouseButtonDown(0))
		{
			if (IsTouchInArea(Input.mousePosition)) {
				OnPlayerJump();
			}
		}
        
	}

	void FixedUpdate() {
		if (player == null) {
			return;
		}

		// Backgrounds scroll at a twentieth of the speed and decorations at a tenth. Example:
		// moveSpeed 2 and jumpSpeed 8 in the Jump state give rates 0.5 and 1 and a shift of 8 per
		// second.
		float bgMoveRate = moveSpeed / 20f;
		float smallBgMoveRate = moveSpeed / 10f;
		float nowSpeed = moveSpeed;
		
		// This branch does not check canMove, so scrolling follows the player above topY even
		// before the start event.
		if (player.transform.position.y >= topY) {
			float moveTo = player.transform.position.y - topY;

			switch (player.GetState()) {
			case PlayerState.Jump:
				bgMoveRate = (moveSpeed + player.jumpSpeed) / 20f;
				smallBgMoveRate = (moveSpeed + player.jumpSpeed) / 10f;
				nowSpeed = player.jumpSpeed;
				break;
			case PlayerState.Rush:
				bgMoveRate = (moveSpeed + player.rushSpeed) / 20f;
				smallBgMoveRate = (moveSpeed + player.rushSpeed) / 10f;
				nowSpeed = player.rushSpeed;
				break;
			}

			selfTransform.Translate(new Vector3 (0, -nowSpeed * Time.fixedDeltaTime, 0));
			BgManager.Instance.MoveBg(bgMoveRate);
			BgManager.Instance.MoveSmallBg(smallBgMoveRate);

			// The player's height is read again after the shift, and any height still above topY
			// is taken off this object's y in one step.
			if (player.transform.position.y >= topY) {
				moveTo = player.transform.position.y - topY;
				Vector3 pos = selfTransform.position;
				pos.y -= moveTo;
				selfTransform.position = pos;
			}
		} else if (canMove) {
			selfTransform.Translate(new Vector3 (0, -moveSpeed * Time.fixedDeltaTime, 0));
			
			BgManager.Instance.MoveBg(bgMoveRate);
			BgManager.Instance.MoveSmallBg(smallBgMoveRate);
		}
	}

	private bool IsTouchInArea(Vector3 touchPoint) {
		bool isInArea = false;
		Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(touchPoint);
		// The bounds are strict, and before the zone is set both limits are 0, so no touch passes.
		if (touchWorldPos.x > touchLeftX && touchWorldPos.x < touchRightX) {
			isInArea = true;
		}

		return isInArea;
	}

	public void Reset() {
		transform.position = gameStartPoint;
	}

	public void DestroyAllObj() {
		buildingSpwaner.DestroyAllBuildings ();
		obstacleSpawner.DestroyAllObstacles ();
	}

	public void OnGameReady() {
		// topY is the world height at TopRate of the screen height, 60% by default.
		topY = Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height * TopRate, 0)).y;
		moveSpeed = Service.getInstance ().f_getConfig_C ().speed_base_floor;
		canMove = false;
		Reset ();
		buildingSpwaner.Init();
		buildingSpwaner.CheckWallSpawn ();
		buildingSpwaner.CheckFloorSpawn ();
		
		// The player starts 0.2 units above the first floor.
		player = playerSpwaner.SpawnPlayer (buildingSpwaner.GetFirstFloorHeight() + 0.2f);
		player.Init (buildingSpwaner.getXPoint (-1), buildingSpwaner.getXPoint (1), this, buildingSpwaner.heightBetweenFloor);
		player.ApplyMove (true);
		player.ApplyJump (true);

		SetTouchZone ();
	}

	public void OnGameStart() {
		canMove = true;
		player.ApplyMove (true);
	}

	public void OnGameOver() {
		canMove = false;
		player.ApplyMove (false);
		player.ApplyJump (false);
	}

	private void OnFailed() {
		canMove = false;
		player.ApplyMove (false);
		player.ApplyJump (false);
	}

	public void OnPlayerJump() {
		if (player) {
			player.Jump();
		}
	}

	void OnBottomTriggerEnter(Collider2D collider)
	{
		if (collider.CompareTag("Player"))
		{
			playerSpwaner.DestroyPlayer();
		}
	}

	void SetTouchZone() {
		float width = buildingSpwaner.GetTouchZoneWidth();

		touchLeftX = selfTransform.position.x - width / 2f;
		touchRightX = selfTransform.position.x + width / 2f;
	}

	public void SetBottom() {
		float bottomY = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).y;
		Vector3 pos = transform.position;
		pos.y = bottomY - distanceToBtm;
		bottomColliderPos = pos;
	}
}
