/*
 * Applies the configured sorting layer and order to this object's renderer at start.
 */
using UnityEngine;

public class RenderSorting : MonoBehaviour {
	public Renderer render;
	public int sortingOrder;
	public string sortingLayerName = "Default";
	// Use this for initialization
	void Start () {
		renderer.sortingLayerName = sortingLayerName;
		renderer.sortingOrder = sortingOrder;
	}
}
