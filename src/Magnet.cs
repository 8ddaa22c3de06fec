/*
 * Sizes a trigger collider to span a floor at a given height and keeps it at the floor's middle x.
 * The magnet destroys itself when the game is failed.
 */
using UnityEngine;

public class Magnet : MonoBehaviour
{
	public OnTrigger2dObject OnTrigger2D;
	public BoxCollider2D collider;

	private float leftX;
	private float rightX;
	private float middleX;
	private float floorHeight;

	private Transform selfTrans;

	void Start ()
	{
		selfTrans = transform;
		EventManager.OnFailed += OnFailed;
	}

	void OnDestroy(){
		EventManager.OnFailed -= OnFailed;
	}

	void Update ()
	{
		// The collider is kept at middleX each frame while its parent moves.
		Vector3 pos = collider.transform.position;
		pos.x = middleX;
		collider.transform.position = pos;
	}

	public void Init (float leftX, float rightX, float floorHeight)
	{
		this.leftX = leftX;
		this.rightX = rightX;
		this.floorHeight = floorHeight;

		middleX = (rightX + leftX) / 2;
		Vector3 pos = collider.transform.localPosition;
		pos.y = floorHeight;
		collider.transform.localPosition = pos;

		// The width is divided by the x scale so the world width equals the span. For example,
		// left -2, right 2 and scale 2 give size 2 and a world width of 4.
		float width = (rightX - leftX) / collider.transform.localScale.x;
		collider.size = new Vector2 (width, collider.size.y);
	}

	private void OnTrigger2dEnter (Collider2D collider)
	{
		if (collider.transform.parent.CompareTag ("DJ_5")) {
		
		}
	}

	private void OnFailed ()
	{
		Destroy (gameObject);
	}
}
