/*
 * Drives the player character. It walks back and forth between two x bounds on the current floor,
 * jumps straight up by one floor, rushes upward through floors, and sends obstacle hits to
 * Service, which decides damage, death or a rush. FixedUpdate passes the state in pState to the
 * animator. EventManager events connect the player to the game: OnGameStart applies the chosen
 * props and starts level counting, OnRush and OnStopRush start and end rushes, and OnFailed and
 * OnGameOver stop movement. Init must run first so that the bounds, speeds and lives are set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
	public string id;
	/// <summary>
	/// The base move speed.
	/// </summary>
	public float moveSpeed;
	/// <summary>
	/// The jump speed.
	/// </summary>
	public float jumpSpeed = 10f;
	public float rushSpeed = 10f;
	public float jumpForce;
	public float maxDistance;
	public float invinTime = 2f;
	public BoxCollider2D collider;
	public SpriteRenderer spRender;
	public Animator animator;
	public float moveSpeedLeft;
	public float moveSpeedRight;
	public GameObject rushEffect;
	public GameObject hitFireEffect;
	public GameObject jumpEffect;

	private bool canMove = false;
	public bool isJumping = false;
	private int direction;

	private float middleX;
	private Transform playerTrans;
	private bool isGrounded = false;
	private bool canJump = false;
	private bool canRush = false;
	private bool isStart = false;
	private float leftX;
	private float rightX;
	private float floorHeight;

	private PlayerState pState;

	private string floorType;

	[HideInInspector]
	public Game game;
	private int lifes;
	private int curLevel_;
	private Transform curFloor;
	private Shield shield;

	/// <summary>
	/// The level is stored in the form Cxor.SetVal returns and is read back through Cxor.GetVal, so
	/// curLevel_ must not be used directly.
	/// </summary>
	private int curLevel { 
		get{
			return (Cxor.GetVal(curLevel_));
		}
		set{
			this.curLevel_ = Cxor.SetVal(value);
		}
	}

	//--------------

	void Start ()
	{
		EventManager.OnGameStart += OnGameStart;
		EventManager.OnGameOver += OnGameOver;
		EventManager.OnFailed += OnFailed;
		EventManager.OnRush += OnRush;
		EventManager.OnStopRush += OnStopRush;
		direction = 1;
		this.playerTrans = transform;
		this.middleX = transform.position.x;
	}

	void OnDestroy(){
		EventManager.OnGameStart -= OnGameStart;
		EventManager.OnGameOver -= OnGameOver;
		EventManager.OnFailed -= OnFailed;
		EventManager.OnRush -= OnRush;
		EventManager.OnStopRush -= OnStopRush;
	}

	void FixedUpdate ()
	{
		// Once the player is dead or failed, it no longer moves, checks the screen edge or updates
		// the animator.
		if (pState == PlayerState.Die || pState == PlayerState.Failed) {
			return;
		}

		if (canMove && isGrounded) {

			// Direction flips only when the player is past a bound and still heading toward it, so
			// a player just past rightX who is moving left is not turned back.
			if (playerTrans.position.x >= rightX && direction == 1) {
				direction = -1;
			} else if (playerTrans.position.x <= leftX && direction == -1) {
				direction = 1;
			}
			if (direction == 1) {
				this.moveSpeed = moveSpeedRight;
			} else {
				this.moveSpeed = moveSpeedLeft;
			}
			float speed = moveSpeed * direction;
			playerTrans.Translate (new Vector3 (speed * Time.fixedDeltaTime, 0f, 0f));

			// The sprite is mirrored by setting the x scale to minus the direction: moving right
			// gives -1.
			Vector3 localScale = playerTrans.localScale;
			localScale.x = -direction;
			playerTrans.localScale = localScale;
		} else if (pState == PlayerState.Jump && pState != PlayerState.Hit) {
		
		}
		// Falling below the camera view kills the player and gives an upward pop of jumpForce/1.5.
		// DieCoroutine then sets the animator.
		if (Camera.main.WorldToScreenPoint(playerTrans.position).y<0) {
			OnDie();
			GetComponent<Rigidbody2D>().velocity = new Vector2(0f,jumpForce/1.5f);
			return;
		}
		animator.SetInteger("state", (int)pState);
	}

	private void AdjustGamePos(){
	}

	public void Init (float leftPoint, float rightPoint,Game game,float floorHeight)
	{
		moveSpeedLeft = moveSpeedRight = Service.getInstance().f_getConfig_C().speed_base_role;
		canJump = true;
		canMove = false;
		// Each bound is pulled in by half the collider's scaled width so the whole body stays
		// inside. A width of 1 at x scale 0.5 moves each bound in by 0.25.
		this.leftX = leftPoint + collider.size.x*transform.localScale.x/2;
		this.rightX = rightPoint - collider.size.x*transform.localScale.x/2;
		this.direction = 1;
		this.game = game;
		this.floorHeight = floorHeight;

		this.lifes = Service.getInstance().game_getDataStart().blood;
		curLevel = 0;
		isStart = false;
	}

	public void ApplyMove (bool blMove)
	{
		this.canMove = blMove;
	}

	public void ApplyJump (bool blJump)
	{
		this.canJump = blJump;
	}

	/// <summary>
	/// Jump this instance.
	/// </summary>
	public void Jump ()
	{
		// A jump requires the player to be grounded. Only a landing in OnCollisionEnter2D sets
		// isGrounded again, so a second jump in the air is refused.
		if (isGrounded && canJump) {
			SoundSource.Instance.PlayClip("roleJump");
			pState = PlayerState.Jump;
			this.isJumping = true;
			this.isGrounded = false;
			// The body becomes a kinematic trigger with no gravity, so the coroutine can move it
			// straight up through the floor above.
			collider2D.isTrigger = true;
			rigidbody2D.isKinematic = true;
			rigidbody2D.gravityScale = 0f;
			if(jumpEffect){
				GameObject effect=Instantiate(jumpEffect) as GameObject;
				effect.transform.parent=playerTrans;
				effect.transform.localPosition=Vector3.zero;
			}
			StartCoroutine (JumpCoroutine ());
			this.floorType = "F_Ordinary";
			game.moveSpeed = Service.getInstance().f_getConfig_C().speed_base_floor;
		}

	}

	// Player jump up soomth 
	IEnumerator JumpCoroutine ()
	{
		float startTime = Time.fixedTime;
		Vector3 curPos = playerTrans.position;
		// The player rises floorHeight + 0.1 at jumpSpeed. floorHeight 3 and jumpSpeed 10 give
		// 0.31 s.
		float jumpTime = (floorHeight+0.1f) / jumpSpeed;
		while (Time.fixedTime - startTime < jumpTime) {
			curPos = playerTrans.position;
			curPos.y += Time.fixedDeltaTime * jumpSpeed;
			playerTrans.position = curPos;
			yield return new WaitForFixedUpdate ();
		}
		// Physics is restored so that gravity brings the player down onto a floor, where
		// OnCollisionEnter2D records the landing.
		rigidbody2D.gravityScale = 3f;
		collider2D.isTrigger = false;
		rigidbody2D.isKinematic = false;	
		yield return new WaitForFixedUpdate ();
	}

	/// <summary>
	/// Rush this instance.
	/// </summary>
	public void Rush ()
	{
		// The rush goes out as the OnRush event with 5 s, and this player's OnRush handler
		// receives it.
		EventManager.NotifyOnRush (5f);
	}

	// Rush up soomth 
	IEnumerator RushCoroutine (float rushTime)
	{
		float startTime = Time.fixedTime;
		Vector3 curPos = playerTrans.position;
		float rushDistance = 0f;
		while (Time.fixedTime - startTime < rushTime && canRush) {
			// Each floorHeight climbed counts as one level. Speed 10 with a 0.02 s step climbs 0.2
			// per step, so with floorHeight 3 the level rises every 15 steps. The remainder
			// carries over.
			rushDistance += Time.fixedDeltaTime * rushSpeed;
			if (rushDistance >= floorHeight) {
				this.curLevel ++;
				GameManager.Instance.SetTopLevel(curLevel);
				rushDistance -= floorHeight;
			}
			curPos = playerTrans.position;
			curPos.y += Time.fixedDeltaTime * rushSpeed;
			playerTrans.position = curPos;
			yield return new WaitForFixedUpdate ();
		}
		rigidbody2D.gravityScale = 3f;
		collider2D.isTrigger = false;
		rigidbody2D.isKinematic = false;
		yield return new WaitForFixedUpdate ();
	}

	private void OnRush (float rushTime)
	{
		// Stopping coroutines cancels any jump, hit fade or earlier rush. The color reset covers a
		// fade that is cut off partway.
		StopAllCoroutines ();
		spRender.color = Color.white;
		pState = PlayerState.Rush;
		isGrounded = false;
		collider2D.isTrigger = true;
		rigidbody2D.isKinematic = true;
		rigidbody2D.gravityScale = 0f;
		canRush = true;
		PropsManager.Instance.UseRush (this, rushTime);
		StartCoroutine (RushCoroutine (rushTime));
	}

	private void OnStopRush(){
		canRush = false;
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.tag == "Wall" && canMove) {
			
		}
		// A landing counts only on ground below the player while it is airborne and not failed.
		if (coll.gameObject.tag == "Ground" && !isGrounded && pState != PlayerState.Failed) {
			
			if (coll.transform.position.y < playerTrans.position.y) {
				this.isGrounded = true;
				this.pState = PlayerState.Run;
				this.floorType = coll.transform.parent.tag;
				// Landing on the floor tagged Guide_F_Go before the start fires OnGameStart, which
				// sets isStart. Levels are counted only after that.
				if(!isStart&&floorType == "Guide_F_Go"){
					EventManager.NotifyOnGameStart();
				}
				if(this.isStart){
					this.curLevel ++;
				}
				GameManager.Instance.SetTopLevel(curLevel);
				// Service returns the speeds for this floor type: the walking speed in each
				// direction and the game's scroll speed.
				Vo_Speed vo= Service.getInstance().floor_jumpOnFloor(this.floorType);
				moveSpeedLeft=vo.role_l;
				moveSpeedRight= vo.role_r;
				game.moveSpeed=vo.floor_up;
			}
		}
	}

	void OnCollisionExit2D (Collision2D coll)
	{
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (pState == PlayerState.Die || pState == PlayerState.Failed) {
			return;
		}
		if (other.gameObject.tag == "Ground" && pState != PlayerState.Die) {

		}
		if (other.CompareTag ("Obstacle") && pState != PlayerState.Rush) {
			Obstacle obstacle = other.transform.parent.gameObject.GetComponent<Obstacle> ();
			if (obstacle) {
				obstacle.ShowEffect ();
			} else {
				game.obstacleSpawner.DestroyObstacle(other.transform.parent.gameObject);
			}

			string collTag = other.transform.parent.tag;
			// An active shield absorbs a DJ_2, DJ_3 or DJ_4 hit. It ends, and the method returns
			// before Service sees the collision.
			switch(collTag){
			case "DJ_2":
			case "DJ_3":
			case "DJ_4":
				if(shield!=null){
					shield.EndShield();
					shield=null;
					return;
				}
				break;
			default:
				break;
			}

			Vo_GData gameData= Service.getInstance().game_Collision(collTag);

			switch(gameData.roleState){
			case GameEnum.RoleState.alive:
				break;
			case GameEnum.RoleState.c_flame:
				CameraControl.Instance.CameraShake();
				OnHitFire ();
				/*Hit Fire*/
				break;
			case GameEnum.RoleState.death:
				CameraControl.Instance.CameraShake();
				OnDie ();
				GetComponent<Rigidbody2D>().velocity = new Vector2(0f,jumpForce/2f);
				break;
			case GameEnum.RoleState.strong:
				this.Rush();
				/*Rush*/	
				break;
			default:
				break;
			}
			// Only these tags pass their blood value to ManagerGame.
			if(collTag.Equals("DJ_2")||
			   collTag.Equals("DJ_3")||
			   collTag.Equals("DJ_4")||
			   collTag.Equals("DJ_5")){
				ManagerGame.updateBlood(gameData.blood);
			}

			// DJ_1 is a gem pickup scoring gameData.c_gemNum.
			if(other.transform.parent.tag.Equals("DJ_1") ){
				SoundSource.Instance.PlayClip("gem");
				ManagerGame.updateGem(gameData.c_gemNum);
			}
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
	}

	private void OnGameStart ()
	{
		UseProps ();
		isStart = true;
	}

	private void OnGameOver ()
	{
		canMove = false;
		isStart = false;
		// Clearing canRush ends a running rush loop.
		OnStopRush();
	}

	private void OnHitFire ()
	{	
		SoundSource.Instance.PlayClip("roleHit");
		pState = PlayerState.Hit;
		if(hitFireEffect!=null)
		{
			GameObject obj = Instantiate(hitFireEffect) as GameObject;
			if(obj){
				obj.transform.parent = playerTrans;
				obj.transform.localPosition = Vector3.zero;
			}
		}
		StartCoroutine (HitFireCoroutine ());
	}

	/// <summary>
	/// The color fades from red to white over one second; at 0.5 s it is halfway.
	/// </summary>
	IEnumerator HitFireCoroutine ()
	{
		if (spRender) {
			spRender.color = Color.red;
			float duration = 1;
			float startTime = Time.fixedTime;
			while (Time.fixedTime - startTime < duration) {
				float rate = (Time.fixedTime - startTime) / duration;
				spRender.color = Color.Lerp (Color.red, Color.white, rate);
				yield return new WaitForFixedUpdate ();
			}
			spRender.color = Color.white;
		}
	}

	private void OnDie ()
	{	
		SoundSource.Instance.PlayClip("roleDeath");
		StopAllCoroutines ();
		if (spRender) {
			spRender.color = Color.white;
		}
		rigidbody2D.gravityScale = 3f;
		rigidbody2D.isKinematic = false;
		collider.isTrigger = true;
		// pState is set to Die before OnFailed fires, so this player's OnFailed handler skips its
		// failed branch.
		pState = PlayerState.Die;

		StartCoroutine (DieCoroutine ());
		EventManager.NotifyOnFailed ();
	}

	private void OnFailed ()
	{
		// This branch runs only when the player fails without dying: it ends any rush, shows the
		// Failed pose and stops walking.
		if (pState != PlayerState.Die) {
			EventManager.NotifyOnStopRush();
			collider2D.isTrigger = false;
			pState = PlayerState.Failed;
			animator.SetInteger ("state", (int)pState);
			canMove = false;
		}
	}

	IEnumerator DieCoroutine ()
	{
		collider.isTrigger = true;
		animator.SetInteger ("state", (int)pState);
		// Waits for the top of the death pop, holds there 0.2 s, then lets it fall and ends the
		// game. The callers set the pop after OnDie, so the wait begins a frame later.
		yield return null;
		while (rigidbody2D.velocity.y > 0) {
			yield return null;
		}
		rigidbody2D.isKinematic = true;
		yield return new WaitForSeconds (0.2f);
		rigidbody2D.isKinematic = false;
		GameManager.Instance.GameOver ();
	}

	private void UseProps(){
		// Starting props: DJ_7 starts a 10 s rush, DJ_8 adds a shield and DJ_9 adds a magnet.
		// Other ids are ignored.
		Vo_GData vo= Service.getInstance().game_getDataStart();
			List<string> dj_useOnStart=vo.dj_useOnStart;
			foreach(string obj in dj_useOnStart)
			{
				switch(obj){
				case "DJ_7":
					OnRush(10);
					break;
				case "DJ_8":
					PropsManager.Instance.UseShield(this);
					break;
				case "DJ_9":
					PropsManager.Instance.UseMagnet(this);
					break;
				default:
					break;
				}
			}
	}


	public PlayerState GetState ()
	{
		return pState;
	}

	public void SetShield(Shield sh){
		this.shield = sh;
	}

}
