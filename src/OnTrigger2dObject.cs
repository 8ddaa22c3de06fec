/*
 * Relays Unity's 2D trigger enter and exit callbacks to whatever delegates are subscribed, such as
 * Obstacle's OnEnter handler.
 */
using UnityEngine;

public class OnTrigger2dObject : MonoBehaviour
{
	public delegate void OnEnterDelegate(Collider2D collider);
	public delegate void OnExitDelegate(Collider2D collider);
	public OnEnterDelegate OnEnter;
	public OnExitDelegate OnExit;
	
	public void OnTriggerEnter2D(Collider2D collider2D)
	{
		// With no subscriber, the event is dropped.
		if (OnEnter != null) OnEnter(collider2D);
	}
	
	public void OnTriggerExit2D(Collider2D collider2D)
	{
		if (OnExit != null) OnExit(collider2D);
	}
}
