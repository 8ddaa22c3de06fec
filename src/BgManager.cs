/*
 * Builds and scrolls a vertical background of prefab copies parented to this object. SetBackground
 * clears old pieces, reads the camera's world bounds once for all later calls, and lays out either
 * one screen-wide piece or a row of screen-high pieces. MoveBg drifts the pieces down, drops one
 * that has left the bottom, and stacks the next prefab on top, cycling through backgrounds.
 * MoveSmallBg scrolls a separate decoration list and, after a random wait with none left, spawns a
 * side or random-x piece just above the top edge.
 */
using UnityEngine;
using System.Collections.Generic;

public class BgManager : MonoBehaviour {
	public Transform background;
	
	public Transform[] backgrounds;
		
	public Transform fires;

	public bool isPiece;

	public Transform[] sideBgs;

	public Transform[] randomXBgs;

	private List<Transform> smallBgList = new List<Transform>();

	private List<Transform> bgList = new List<Transform>();

	private float bgIntervalMax;

	private float startSpawnTime;
	
	private float spawnInterval;

	private int bgIndex;

	private float bottomY;

	private float topY;

	private float screenWidth;

	private float leftX;

	private float rightX;

	private static BgManager _instance;
	public static BgManager Instance {
		get {
			return _instance;
		}
	}

	void Awake () {
		_instance = this;
	}

	public void SetBackground () {
		Reset ();

		bgIndex = 0;

		// With no prefabs there is nothing to lay out; MoveBg returns on the same check.
		if (backgrounds.Length == 0) {
			return;
		}

		bottomY = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).y;
		topY = Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height, 0)).y;

		float screenHeight = topY - bottomY;

		leftX = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
		rightX = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;
		screenWidth = rightX - leftX;

		if (!isPiece) {
			Vector3 position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 1f);

			Transform bg = (Instantiate (backgrounds [bgIndex])) as Transform;
			if (bg) {

				Vector2 bgSize = bg.GetComponent<BoxCollider2D>().size;
				// The piece is scaled so its width fills the screen, and the y offset puts its
				// bottom edge on bottomY when the camera sits midway between bottomY and topY.
				// Example: a 6 by 10 screen and a 3 by 10 collider give ratio 2 and height 20, so
				// the centre sits 10 - 5 = 5 above the camera.
				float ratio = screenWidth / bgSize.x;
				Vector3 scale = bg.localScale;
				scale.x = ratio;
				scale.y = ratio;
				bg.localScale = scale;

				float bgHeight = bgSize.y * ratio;

				position.y += bgHeight / 2f - screenHeight / 2f;
				bg.transform.parent = transform;
				bg.position = position;
				bgList.Add (bg);
			}
		} else {
			// Screen-high pieces go centre to centre, one width apart, starting from a centre on
			// the left edge. xLength is the last piece's right edge, and the loop ends once it
			// reaches rightX or after 10 pieces. Example: leftX -3, rightX 3 and width 4 give
			// centres at -3 and 1.
			float x = leftX;
			float xLength = leftX;
			for (int i = 0; i < 10; i++) {
				if (xLength < rightX) {
					Vector3 position = new Vector3 (x, Camera.main.transform.position.y, 1f);
					Transform bg = (Instantiate (backgrounds [bgIndex])) as Transform;
					if (bg) {
						Vector2 bgSize = bg.GetComponent<BoxCollider2D>().size;
						float ratio = screenHeight / bgSize.y;
						Vector3 scale = bg.localScale;
						scale.x = ratio;
						scale.y = ratio;
						bg.localScale = scale;

						bg.transform.parent = transform;
						bg.position = position;
						bgList.Add (bg);

						xLength = x + bgSize.x * ratio / 2f;
						x += bgSize.x * ratio;
					}
				} else {
					break;
				}
			}
		}

		Vector3 firesPosition = new Vector3(Camera.main.transform.position.x, bottomY, -1f);
		fires.position = firesPosition;
	}

	public void MoveBg(float moveSpeed) {
		if (backgrounds.Length == 0) {
			return;
		}

		// The break right after Remove keeps the enumerator from running over the changed list. So
		// at most one piece goes per call, one whose top edge is below bottomY.
		foreach (Transform item in bgList) {
			Vector2 itemSize = item.GetComponent<BoxCollider2D>().size;
			Vector3 scale = item.localScale;
			float itemHeight = itemSize.y * scale.y;

			item.Translate(new Vector3 (0, -moveSpeed * Time.deltaTime, 0));

			if (item.position.y + itemHeight / 2f < bottomY) {
				bgList.Remove (item);
				Destroy (item.gameObject);
				break;
			}
		}

		Transform lastBg = bgList [bgList.Count - 1];
		Vector2 lastBgSize = lastBg.GetComponent<BoxCollider2D>().size;
		float lastBgHeight = lastBgSize.y * lastBg.localScale.y;
		// Once the top piece's upper edge is within one unit above topY, the index wraps after the
		// last prefab and a new piece is stacked.
		if (lastBg.position.y + lastBgHeight / 2f <= topY + 1) {
			bgIndex ++;
			if (bgIndex >= backgrounds.Length) {
				bgIndex = 0;
			}
			SpawnNewBg();
		}
	}

	private void SpawnNewBg() {
		Transform lastBg = bgList [bgList.Count - 1];

		Vector2 lastBgSize = lastBg.GetComponent<BoxCollider2D>().size;
		Vector3 lastScale = lastBg.localScale;
		float lastBgHeight = lastBgSize.y * lastScale.y;
		Vector3 position = lastBg.position;

		Transform bg = (Instantiate (backgrounds [bgIndex])) as Transform;
		if (bg) {
			
			Vector2 bgSize = bg.GetComponent<BoxCollider2D>().size;
			float ratio = screenWidth / bgSize.x;
			Vector3 scale = bg.localScale;
			scale.x = ratio;
			scale.y = ratio;
			bg.localScale = scale;
			
			float bgHeight = bgSize.y * ratio;
			
			// The new centre is the old centre plus half of each height, so the edges meet.
			// Example: old centre 5, old height 20 and new height 16 give 23.
			position.y += lastBgHeight / 2f + bgHeight / 2f;
			
			bg.transform.parent = transform;
			bg.position = position;

			bgList.Add (bg);
		}
	}

	private void Reset() {
		foreach (Transform item in bgList) {
			Destroy (item.gameObject);
		}
		bgList.Clear ();

		foreach (Transform item in smallBgList) {
			Destroy (item.gameObject);
		}
		smallBgList.Clear ();

		startSpawnTime = 0f;
		spawnInterval = Random.Range(0f, bgIntervalMax);
	}

	private void SpawnSideBg() {
		int randomStart = 1;
		float randomEnd = Random.Range (randomStart, 1);
		if (randomEnd == 2f) {
			//两边都随机生成
			int side = 1;
			for (int i = 0; i < 2; i ++) {
				if (sideBgs.Length == 0) {
					break;
				}

				Transform bg = (Instantiate (sideBgs[Random.Range(0, sideBgs.Length)])) as Transform;
				if (bg) {
					float bgWidth = bg.GetComponent<BoxCollider2D>().size.x * bg.localScale.x;
					float bgHeight = bg.GetComponent<BoxCollider2D>().size.y * bg.localScale.y;
					Vector3 position = bg.position;
					// The bottom edge is set on topY so the piece scrolls in from above.
					// Right-hand pieces sit flush with the right edge and are mirrored by negating
					// scale.x.
					position.y = topY + bgHeight / 2f;
					
					if (side == 1) {
						position.x = leftX + bgWidth / 2f;
					} else {
						position.x = rightX - bgWidth / 2f;

						Vector3 scale = bg.localScale;
						scale.x *= -1f;
						bg.localScale = scale;
					}
					
					bg.position = position;
					bg.parent = transform;
					smallBgList.Add(bg);
				}

				// The second pass therefore places the right-hand piece.
				side =-1;
			}
		} else {
			//一边随机
			float side = Random.Range (1, 3);
			
			if (sideBgs.Length == 0) {
				return;
			}

			Transform bg = (Instantiate (sideBgs[Random.Range(0, sideBgs.Length)])) as Transform;
			if (bg) {
				float bgWidth = bg.GetComponent<BoxCollider2D>().size.x * bg.localScale.x;
				float bgHeight = bg.GetComponent<BoxCollider2D>().size.y * bg.localScale.y;
				Vector3 position = bg.position;
				position.y = topY + bgHeight / 2f;
				
				if (side == 1) {
					position.x = leftX + bgWidth / 2f;
				} else {
					position.x = rightX - bgWidth / 2f;
					
					Vector3 scale = bg.localScale;
					scale.x *= -1f;
					bg.localScale = scale;
				}
				
				bg.position = position;
				bg.parent = transform;
				smallBgList.Add(bg);
			}
		}
	}

	private void SpawnRandomXBg() {
		if (randomXBgs.Length == 0) {
			return;
		}

		Transform bg = (Instantiate (randomXBgs[Random.Range(0, randomXBgs.Length)])) as Transform;
		if (bg) {
			float bgHeight = bg.GetComponent<BoxCollider2D>().size.y * bg.localScale.y;
			Vector3 position = bg.position;
			position.y = topY + bgHeight / 2f;

			position.x = Random.Range(leftX, rightX);

			bg.position = position;
			bg.parent = transform;
			smallBgList.Add(bg);
		}
	}

	public void MoveSmallBg(float speed) {
		foreach (Transform item in smallBgList) {
			// Pieces without a collider use a fixed limit 5 units below the bottom.
			float itemY = bottomY - 5f;
			BoxCollider2D col = item.GetComponent<BoxCollider2D>();
			if (col != null) {
				float itemHeight = col.size.y * item.localScale.y;
				itemY = bottomY - itemHeight / 2f;
			}

			item.Translate(new Vector3 (0, -speed * Time.deltaTime, 0));
			
			if (item.position.y < itemY) {
				smallBgList.Remove (item);
				Destroy (item.gameObject);

				if (smallBgList.Count == 0) {
					startSpawnTime = 0f;
					spawnInterval = Random.Range(0f, bgIntervalMax);
				}
				break;
			}
		}
		
		// Time builds up only while the list is empty. Once due, each call makes an even choice
		// between the two spawn kinds until one of them adds a piece.
		if (smallBgList.Count == 0) {
			startSpawnTime += Time.deltaTime;
			if (startSpawnTime >= spawnInterval) {
				int randomStart = 0;
				int randomEnd = Random.Range (randomStart, 2); 
				switch (randomEnd) {
				case 0:
					SpawnSideBg();
					break;
				case 1:
					SpawnRandomXBg();
					break;
				}
			}
		}
	}
}
