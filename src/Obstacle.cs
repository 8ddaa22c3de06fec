/*
 * Moves a spawned obstacle with a coroutine that steps once per fixed update: ping-pong between
 * bounds, rightward with wrap-around, or straight down. SetObstacleInfo must come first, because
 * it sets the bounds, speed and owning spawner. ShowEffect or a magnet pull replaces the movement
 * with a flight to a target, after which the obstacle is handed back to its ObstacleSpawner.
 */
using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour
{
	public float moveSpeed = 2.0f;
	public float moveToTargetSpeed = 10.0f;
	public BoxCollider2D collider;
	public OnTrigger2dObject colliderTrigger;
	public GameObject effectPrefab;
	public GameObject moveEndEffect;
	
	private string obstacleType;
	private float leftX;
	private float rightX;

	private int direction;
	private Transform selfTrans;

	private bool isDrawing;

	private ObstacleSpawner obSpawner;

	void Start()
	{
		colliderTrigger.OnEnter += OnColTriggerEnter;

		// Movement starts rightward.
		direction = 1;
		selfTrans = transform;
	}
	
	void OnDestroy()
	{
		colliderTrigger.OnEnter -= OnColTriggerEnter;
	}

	void OnEnable()
	{
		// Reset each time the object is enabled, so a re-enabled obstacle can be pulled by a
		// magnet again.
		isDrawing = false;
	}
	
	public void SetObstacleInfo(string obType, ObstacleSpawner obSpawner, float leftX = 0.0f, float rightX = 0.0f)
	{
		this.obstacleType = obType;
		this.leftX = leftX;
		this.rightX = rightX;
		this.obSpawner = obSpawner;

		// The configured speed replaces any value set in the inspector.
		moveSpeed = Service.getInstance ().f_getConfig ().speed_base_flame;
	}
	
	// move left and right
	public void MovePingPong()
	{
		StartCoroutine(MovePingPongCoroutine());
	}
	
	private IEnumerator MovePingPongCoroutine()
	{
		while (true)
		{
			// calc speed
			float speed = moveSpeed * direction;
			
			// move
			transform.Translate(new Vector3(speed * Time.fixedDeltaTime, 0.0f, 0.0f));
			
			// adjust direction
			if (transform.position.x >= rightX && direction == 1)
			{
				// The flip also checks the current heading, so an overshoot past a bound cannot
				// toggle direction back and forth.
				direction = -1;
			}
			else if (transform.position.x <= leftX && direction == -1)
			{
				direction = 1;
			}
		
			yield return new WaitForFixedUpdate();
		}
	}

	// move from the left to the right repeatedly
	public void MoveForward()
	{
		StartCoroutine(MoveForwardCoroutine());
	}
	
	private IEnumerator MoveForwardCoroutine()
	{
		while (true)
		{
			// calc speed
			float speed = moveSpeed * direction;
			
			// move
			transform.Translate(new Vector3(speed * Time.fixedDeltaTime, 0.0f, 0.0f));
			
			// adjust position
			if (transform.position.x >= rightX + collider.size.x / 2.0f * 3)
			{
				Vector3 pos = transform.position;
				// With a collider width of 1 and rightX 4, the obstacle leaves at x 5.5 and
				// reappears 1.5 units left of leftX, fully off-slot on both sides.
				pos.x = leftX - collider.size.x / 2.0f * 3;
				transform.position = pos;
			}
		
			yield return new WaitForFixedUpdate();
		}
	}

	// move down
	public void MoveDown()
	{
		StartCoroutine(MoveDownCoroutine());
	}
	
	private IEnumerator MoveDownCoroutine()
	{
		while (true)
		{
			// calc speed
			float speed = moveSpeed * -1.0f;
			
			// move
			transform.Translate(new Vector3(0.0f, speed * Time.fixedDeltaTime, 0.0f));
			
			// There is no stop condition; ObstacleSpawner releases the obstacle once it falls
			// below the screen.
			yield return new WaitForFixedUpdate();
		}
	}

	private void OnColTriggerEnter(Collider2D other)
	{
		if (other && other.CompareTag("Magnet"))
		{
			if (obstacleType == "DJ_5" && !isDrawing)
			{
				// The magnet collider's grandparent must carry the Player; the pull then follows
				// the collider's parent.
				Player player = other.transform.parent.parent.GetComponent<Player>();
				if (player && player.GetState() != PlayerState.Rush)
				{
					isDrawing = true;
					// Stops the movement coroutine so it does not fight the pull.
					StopAllCoroutines();
					StartCoroutine(DrawCoroutine(other.transform.parent));
				}
			}
		}
	}

	public void ShowEffect()
	{
		// Disabling the collider prevents further triggers while the effect flight runs.
		collider.enabled = false;

		if (effectPrefab != null)
		{
			Instantiate(effectPrefab, transform.position, Quaternion.identity);
		}

		switch (obstacleType)
		{
		case "DJ_1":
			MoveToTarget(ManagerGame.getGemPos());
			break;
		case "DJ_5":
			MoveToTarget(ManagerGame.getBloodPos());
			break;
		default:
			// Other types target their own position, so distance and duration are 0, the loop is
			// skipped, and the obstacle ends and is released at once.
			MoveToTarget(selfTrans.position);
			break;
		}
	}

	private IEnumerator DrawCoroutine(Transform target)
	{
		// Detaching keeps the spawner's transform from carrying the obstacle while it follows the
		// target.
		selfTrans.parent = null;
		float speed = 20f;
		
		// Keeps following until the target is destroyed, then goes back to the pool.
		while (target != null)
		{
			Vector3 direction = target.position - selfTrans.position;
			selfTrans.Translate(direction.normalized * Time.fixedDeltaTime * speed);

			yield return new WaitForFixedUpdate();
		}

		if (obSpawner)
		{
			obSpawner.DestroyObstacle(selfTrans.gameObject);
		}
	}

	// Call this function to move to target position
	public void MoveToTarget(Vector3 targetPos)
	{
		StopAllCoroutines();
		StartCoroutine(MoveToPosCoroutine(targetPos, moveToTargetSpeed));
	}
	
	private IEnumerator MoveToPosCoroutine(Vector3 pos, float speed)
	{
		// Matching z keeps the distance planar.
		pos.z = selfTrans.position.z;
		selfTrans.parent = null;
		float distance = Vector3.Distance(selfTrans.position, pos);
		// At distance 5 and speed 10 the flight lasts 0.5 s, about 25 steps with a 0.02 s fixed
		// step.
		float duration = distance / speed;
		Vector3 direction = pos - selfTrans.position;

		while (duration > 0.0f)
		{
			duration -= Time.fixedDeltaTime;
			selfTrans.Translate(direction.normalized * speed * Time.fixedDeltaTime);

			yield return new WaitForFixedUpdate();
		}

		if (moveEndEffect != null)
		{
			Instantiate(moveEndEffect, pos, Quaternion.identity);
		}

		if (obSpawner)
		{
			obSpawner.DestroyObstacle(selfTrans.gameObject);

			// The collider is re-enabled only when a spawner exists, so it is ready when the
			// obstacle is reused.
			collider.enabled = true;
		}
	}
}
