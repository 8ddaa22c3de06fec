/*
 * Holds a floor's type tag and stretches its collider's transform on x so the collider spans the
 * given width.
 */
using UnityEngine;

public class Floor : MonoBehaviour {
	public BoxCollider2D collider;

	private string floorType;

	void Start () {
	
	}

	public void SetFloorInfo(string fType, float width) {
		floorType = fType;

		Vector3 scale = collider.transform.localScale;
		scale.x = width / collider.size.x;
		collider.transform.localScale = scale;
	}

	public string GetFloorType() {
		return floorType;
	}
}
